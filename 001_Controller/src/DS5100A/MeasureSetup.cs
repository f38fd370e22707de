/*
 * Holds every measurement reading as text: 18 per-channel values for each of the two channels, two
 * cross-channel delays and the Total switch. Every property has a public setter, unlike the
 * read-only IMeasure members. The constructor sets every string to String.Empty and Total to OFF,
 * so a fresh instance has no null values.
 */
using System;
using System.ComponentModel;
using Controller.TestInstruments;

namespace Controller.DS5100A
{
	public class MeasureSetup : IMeasure, ISetup
	{
		public MeasureSetup()
		{
			Vpp_CH1 = String.Empty;
			Vmax_CH1 = String.Empty;
			Vmin_CH1 = String.Empty;
			Vamp_CH1 = String.Empty;
			Vtop_CH1 = String.Empty;
			Vbas_CH1 = String.Empty;
			Vavg_CH1 = String.Empty;
			Vrms_CH1 = String.Empty;
			Vovr_CH1 = String.Empty;
			Vpre_CH1 = String.Empty;
			Freq_CH1 = String.Empty;
			Rise_CH1 = String.Empty;
			Fall_CH1 = String.Empty;
			Prd_CH1 = String.Empty;
			pWid_CH1 = String.Empty;
			nWid_CH1 = String.Empty;
			pDuty_CH1 = String.Empty;
			nDuty_CH1 = String.Empty;

			Vpp_CH2 = String.Empty;
			Vmax_CH2 = String.Empty;
			Vmin_CH2 = String.Empty;
			Vamp_CH2 = String.Empty;
			Vtop_CH2 = String.Empty;
			Vbas_CH2 = String.Empty;
			Vavg_CH2 = String.Empty;
			Vrms_CH2 = String.Empty;
			Vovr_CH2 = String.Empty;
			Vpre_CH2 = String.Empty;
			Freq_CH2 = String.Empty;
			Rise_CH2 = String.Empty;
			Fall_CH2 = String.Empty;
			Prd_CH2 = String.Empty;
			pWid_CH2 = String.Empty;
			nWid_CH2 = String.Empty;
			pDuty_CH2 = String.Empty;
			nDuty_CH2 = String.Empty;

			Dly_A = String.Empty;
			Dly_B = String.Empty;

			Total = ON_OFF.OFF;
		}

		#region Source 1
		/// <summary>
		/// Readings stay strings; the Parse and Unit attributes attach interpretation data, and the
		/// unit is volts for the first eight readings of each channel.
		/// </summary>
		[Parse]
		[Unit("V"), DisplayName("Vpp(CH1)")]
		public string Vpp_CH1 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vmax(CH1)")]
		public string Vmax_CH1 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vmin(CH1)")]
		public string Vmin_CH1 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vamp(CH1)")]
		public string Vamp_CH1 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vtop(CH1)")]
		public string Vtop_CH1 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vbas(CH1)")]
		public string Vbas_CH1 { get; set; }
		
		[Parse]
		[Unit("V"), DisplayName("Vavg(CH1)")]
		public string Vavg_CH1 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vrms(CH1)")]
		public string Vrms_CH1 { get; set; }

		/// <summary>
		/// Ratio readings combine the % unit with Magnification(100) and NoPrefix. The volt, hertz
		/// and second readings carry only a unit and a display name.
		/// </summary>
		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("Vovr(CH1)")]
		public string Vovr_CH1 { get; set; }

		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("Vpre(CH1)")]
		public string Vpre_CH1 { get; set; }

		/// <summary>
		/// Freq is the only reading in hertz; Rise through nWid are in seconds.
		/// </summary>
		[Parse]
		[Unit("Hz"), DisplayName("Freq(CH1)")]
		public string Freq_CH1 { get; set; }

		[Parse]
		[Unit("s"), DisplayName("Rise(CH1)")]
		public string Rise_CH1 { get; set; }
		
		[Parse]
		[Unit("s"), DisplayName("Fall(CH1)")]
		public string Fall_CH1 { get; set; }

		[Parse]
		[Unit("s"), DisplayName("Prd(CH1)")]
		public string Prd_CH1 { get; set; }

		[Parse]
		[Unit("s"), DisplayName("+Wid(CH1)")]
		public string pWid_CH1 { get; set; }

		[Parse]
		[Unit("s"), DisplayName("-Wid(CH1)")]
		public string nWid_CH1 { get; set; }

		/// <summary>
		/// Duty readings use the same percentage attribute set as Vovr and Vpre.
		/// </summary>
		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("+Duty(CH1)")]
		public string pDuty_CH1 { get; set; }
		
		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("-Duty(CH1)")]
		public string nDuty_CH1 { get; set; }
		#endregion

		#region Source 2
		/// <summary>
		/// The CH2 block repeats the CH1 attributes one for one. A change to a CH1 attribute needs
		/// the same change here to keep both channels consistent.
		/// </summary>
		[Parse]
		[Unit("V"), DisplayName("Vpp(CH2)")]
		public string Vpp_CH2 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vmax(CH2)")]
		public string Vmax_CH2 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vmin(CH2)")]
		public string Vmin_CH2 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vamp(CH2)")]
		public string Vamp_CH2 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vtop(CH2)")]
		public string Vtop_CH2 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vbas(CH2)")]
		public string Vbas_CH2 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vavg(CH2)")]
		public string Vavg_CH2 { get; set; }

		[Parse]
		[Unit("V"), DisplayName("Vrms(CH2)")]
		public string Vrms_CH2 { get; set; }

		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("Vovr(CH2)")]
		public string Vovr_CH2 { get; set; }

		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("Vpre(CH2)")]
		public string Vpre_CH2 { get; set; }

		[Parse]
		[Unit("Hz"), DisplayName("Freq(CH2)")]
		public string Freq_CH2 { get; set; }

		[Parse]
		[Unit("s"), DisplayName("Rise(CH2)")]
		public string Rise_CH2 { get; set; }
		
		[Parse]
		[Unit("s"), DisplayName("Fall(CH2)")]
		public string Fall_CH2 { get; set; }
		
		[Parse]
		[Unit("s"), DisplayName("Prd(CH2)")]
		public string Prd_CH2 { get; set; }

		[Parse]
		[Unit("s"), DisplayName("+Wid(CH2)")]
		public string pWid_CH2 { get; set; }
		
		[Parse]
		[Unit("s"), DisplayName("-Wid(CH2)")]
		public string nWid_CH2 { get; set; }

		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("+Duty(CH2)")]
		public string pDuty_CH2 { get; set; }

		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("-Duty(CH2)")]
		public string nDuty_CH2 { get; set; }
		#endregion

		#region Source 1&2
		/// <summary>
		/// These are the delays from channel 1 to channel 2 on rising and falling edges, as the
		/// display names show; both are in seconds.
		/// </summary>
		[Parse]
		[Unit("s"), DisplayName("Delay1→2↑")]
		public string Dly_A { get; set; }
		
		[Parse]
		[Unit("s"), DisplayName("Delay1→2↓")]
		public string Dly_B { get; set; }
		#endregion

		/// <summary>
		/// Total has no Parse or Unit attribute; it is an ON_OFF switch, not a reading.
		/// </summary>
		public ON_OFF Total { get; set; }
	}
}
