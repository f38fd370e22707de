/*
 * Maps the oscilloscope's waveform measurement commands onto read-only properties, one per
 * measurement and input channel, plus a total-display switch and two channel-to-channel delays.
 * The constructor fills the inherited Properties table with keys. Each property getter later
 * passes one of those keys to GetValue, in most cases together with the channel text that fills
 * the {0} slot of the query. The CH1 and CH2 groups use the same keys and differ only in the
 * channel value they pass. The Parse, Unit and DisplayName attributes on each property are what
 * the rest of the program reads alongside the returned string.
 */
#pragma warning disable 1591
using System.ComponentModel;

namespace Controller.DS5100A
{
	/// <summary>
	/// 波形解析コマンドクラス
	/// </summary>
	public class Measure : PropertyContainer, IMeasure, ISetup
	{
		#region コンストラクタ
		/// <summary>
		/// Every entry shares the :MEASure header. The second argument is the text used for setting
		/// and the third the query text, and each is empty where this class defines no such
		/// command. All measurement keys except Dly_A and Dly_B have only a query, and their {0}
		/// slot expects a source argument. Clear has only a set string, so any read of it has no
		/// query here. Total is the only key with both directions.
		/// </summary>
		public Measure(TestInstrument instrument) : base(instrument)
		{
			//コマンドヘッダ
			string baseMarker = ":MEASure";

			//プロパティとコマンドの対応辞書にコマンドを追加
			Properties = new global::System.Collections.Generic.Dictionary<string, CommandInfo>
			{
				//CLEARは set-only。
				//getは現在の測定条件を照会しようとするので思い通りに
				//動かないかも
				{ "Clear", new CommandInfo( baseMarker, ":CLEar",							string.Empty ) },
				{ "Vpp",   new CommandInfo( baseMarker, string.Empty ,						":VPP? {0}"  ) },
				{ "Vmax",  new CommandInfo( baseMarker, string.Empty ,						":VMAX? {0}" ) },
				{ "Vmin",  new CommandInfo( baseMarker, string.Empty ,						":VMIN? {0}" ) },
				{ "Vamp",  new CommandInfo( baseMarker, string.Empty ,						":VAMPlitude? {0}"  ) },
				{ "Vtop",  new CommandInfo( baseMarker, string.Empty ,						":VTOP? {0}" ) },
				{ "Vbas",  new CommandInfo( baseMarker, string.Empty ,						":VBASe? {0}" ) },
				{ "Vavg",  new CommandInfo( baseMarker, string.Empty ,						":VAVerage? {0}" ) },
				{ "Vrms",  new CommandInfo( baseMarker, string.Empty ,						":VRMS? {0}" ) },
				{ "Vovr",  new CommandInfo( baseMarker, string.Empty ,						":OVERshoot? {0}"  ) },
				{ "Vpre",  new CommandInfo( baseMarker, string.Empty ,						":PREShoot? {0}"  ) },
				{ "Freq",  new CommandInfo( baseMarker, string.Empty ,						":FREQuency? {0}"  ) },
				{ "Rise",  new CommandInfo( baseMarker, string.Empty ,						":RISetime? {0}"  ) },
				{ "Fall",  new CommandInfo( baseMarker, string.Empty ,						":FALLtime? {0}" ) },
				{ "Prd",   new CommandInfo( baseMarker, string.Empty ,						":PERiod? {0}"  ) },
				{ "+Wid",  new CommandInfo( baseMarker, string.Empty ,						":PWIDth? {0}" ) },
				{ "-Wid",  new CommandInfo( baseMarker, string.Empty ,						":NWIDth? {0}" ) },
				{ "+Duty", new CommandInfo( baseMarker, string.Empty ,						":PDUTycycle? {0}"  ) },
				{ "-Duty", new CommandInfo( baseMarker, string.Empty ,						":NDUTycycle? {0}"  ) },
				{ "Dly_A", new CommandInfo( baseMarker, string.Empty ,						":PDELay?" ) },//:MEASure:PDELay / FALL
				{ "Dly_B", new CommandInfo( baseMarker, string.Empty ,						":NDELay?" ) },//:MEASure:NDELay / RISE
				{ "Total", new CommandInfo( baseMarker, ":TOTal {0}",									":TOTal?" ) },
			};
		}
		#endregion コンストラクタ

		#region プロパティ
		#region プロパティ / CH1
		/// <summary>
		/// Each measurement property is read-only and returns the instrument's reply as a string;
		/// any numeric conversion is left to whatever consumes the Parse and Unit attributes.
		/// </summary>
		[Parse]
		[Unit("V")]
		[DisplayName("Vpp(CH1)")]
		public string Vpp_CH1
		{ 
			// The channel enum is turned into its command text by MEASURESOURCE_Info and passed as
			// the extra argument, so the query becomes :MEASure:VPP? followed by that channel
			// text.
			get { return GetValue( "Vpp",  MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vmax(CH1)")]
		public string Vmax_CH1
		{ 
			get { return GetValue( "Vmax", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vmin(CH1)")]
		public string Vmin_CH1
		{ 
			get { return GetValue( "Vmin", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vamp(CH1)")]
		public string Vamp_CH1
		{ 
			get { return GetValue( "Vamp", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vtop(CH1)")]
		public string Vtop_CH1
		{ 
			get { return GetValue( "Vtop", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vbas(CH1)")]
		public string Vbas_CH1
		{ 
			get { return GetValue( "Vbas", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vavg(CH1)")]
		public string Vavg_CH1
		{ 
			get { return GetValue( "Vavg", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vrms(CH1)")]
		public string Vrms_CH1
		{ 
			get { return GetValue( "Vrms", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		/// <summary>
		/// Overshoot, preshoot and both duty readings are the only items that add
		/// Magnification(100) and NoPrefix to a percent unit; the voltage and time items carry
		/// neither.
		/// </summary>
		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("Vovr(CH1)")]
		public string Vovr_CH1
		{ 
			get { return GetValue( "Vovr", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("Vpre(CH1)")]
		public string Vpre_CH1
		{ 
			get { return GetValue( "Vpre", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("Hz")]
		[DisplayName("Freq(CH1)")]
		public string Freq_CH1
		{ 
			get { return GetValue( "Freq", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("s")]
		[DisplayName("Rise(CH1)")]
		public string Rise_CH1
		{ 
			get { return GetValue( "Rise", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("s")]
		[DisplayName("Fall(CH1)")]
		public string Fall_CH1
		{ 
			get { return GetValue( "Fall", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		[Parse]
		[Unit("s")]
		[DisplayName("Prd(CH1)")]
		public string Prd_CH1
		{ 
			get { return GetValue( "Prd",  MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}

		/// <summary>
		/// The keys "+Wid" and "-Wid" cannot be C# identifiers, so the properties use p and n
		/// prefixes while the key and DisplayName keep the sign.
		/// </summary>
		[Parse]
		[Unit("s")]
		[DisplayName("+Wid(CH1)")]
		public string pWid_CH1
		{ 
			get { return GetValue( "+Wid",  MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 ) ); } 
		}

		[Parse]
		[Unit("s")]
		[DisplayName("-Wid(CH1)")]
		public string nWid_CH1
		{ 
			get { return GetValue( "-Wid",  MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 ) ); } 
		}

		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("+Duty(CH1)")]
		public string pDuty_CH1
		{ 
			get { return GetValue( "+Duty", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 ) ); } 
		}

		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("-Duty(CH1)")]
		public string nDuty_CH1
		{ 
			get { return GetValue( "-Duty", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel1 )  ); } 
		}
		#endregion プロパティ / CH1

		#region プロパティ / CH2
		/// <summary>
		/// The CH2 group repeats the CH1 keys exactly; only MEASURESOURCE.Channel2 changes the {0}
		/// argument, so a new measurement needs a getter in both groups.
		/// </summary>
		[Parse]
		[Unit("V")]
		[DisplayName("Vpp(CH2)")]
		public string Vpp_CH2
		{ 
			get { return GetValue( "Vpp",  MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vmax(CH2)")]
		public string Vmax_CH2
		{ 
			get { return GetValue( "Vmax", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vmin(CH2)")]
		public string Vmin_CH2
		{ 
			get { return GetValue( "Vmin", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vamp(CH2)")]
		public string Vamp_CH2
		{ 
			get { return GetValue( "Vamp", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vtop(CH2)")]
		public string Vtop_CH2
		{ 
			get { return GetValue( "Vtop", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vbas(CH2)")]
		public string Vbas_CH2
		{ 
			get { return GetValue( "Vbas", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vavg(CH2)")]
		public string Vavg_CH2
		{ 
			get { return GetValue( "Vavg", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("V")]
		[DisplayName("Vrms(CH2)")]
		public string Vrms_CH2
		{ 
			get { return GetValue( "Vrms", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		/// <summary>
		/// Vovr maps to the :OVERshoot? query and Vpre to :PREShoot?, so the key names differ from
		/// the command words.
		/// </summary>
		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("Vovr(CH2)")]
		public string Vovr_CH2
		{ 
			get { return GetValue( "Vovr", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("Vpre(CH2)")]
		public string Vpre_CH2
		{ 
			get { return GetValue( "Vpre", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("Hz")]
		[DisplayName("Freq(CH2)")]
		public string Freq_CH2
		{ 
			get { return GetValue( "Freq", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("s")]
		[DisplayName("Rise(CH2)")]
		public string Rise_CH2
		{ 
			get { return GetValue( "Rise", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("s")]
		[DisplayName("Fall(CH2)")]
		public string Fall_CH2
		{ 
			get { return GetValue( "Fall", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("s")]
		[DisplayName("Prd(CH2)")]
		public string Prd_CH2
		{ 
			get { return GetValue( "Prd",  MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("s")]
		[DisplayName("+Wid(CH2)")]
		public string pWid_CH2
		{ 
			get { return GetValue( "+Wid",  MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 ) ); } 
		}

		[Parse]
		[Unit("s")]
		[DisplayName("-Wid(CH2)")]
		public string nWid_CH2
		{ 
			get { return GetValue( "-Wid",  MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 ) ); } 
		}

		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("+Duty(CH2)")]
		public string pDuty_CH2
		{ 
			get { return GetValue( "+Duty", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}

		[Parse]
		[Unit("%")]
		[Magnification(100)]
		[NoPrefix]
		[DisplayName("-Duty(CH2)")]
		public string nDuty_CH2
		{ 
			get { return GetValue( "-Duty", MEASURESOURCE_Info.ToString( MEASURESOURCE.Channel2 )  ); } 
		}
		#endregion プロパティ / CH2

		#region プロパティ / その他
		/// <summary>
		/// Dly_A and Dly_B call GetValue with no source argument because their query strings
		/// contain no {0} slot.
		/// </summary>
		[Parse]
		[Unit("s")]
		[DisplayName("Delay1→2↑")]
		public string Dly_A{ get { return GetValue( "Dly_A" ); } }

		/// <summary>
		/// The arrow in each display name is the only place that tells Dly_A and Dly_B apart to a
		/// user.
		/// </summary>
		[Parse]
		[Unit("s")]
		[DisplayName("Delay1→2↓")]
		public string Dly_B{ get { return GetValue( "Dly_B" ); } }

		/// <summary>
		/// Total is the only editable member of this class and is typed as ON_OFF rather than
		/// string.
		/// </summary>
		[Editable]
		public ON_OFF Total
		{
			// The reply to :TOTal? is converted back to the enum by ON_OFF_Info.FromString.
			get { return ON_OFF_Info.FromString( GetValue( "Total" ) ); }
			// The enum is rendered to its command text first, and that text fills the {0} in
			// ":TOTal {0}".
			set { SetValue( "Total", ON_OFF_Info.ToString( value ) ); }
		}
		#endregion プロパティ / その他
		#endregion
	}
}
#pragma warning restore 1591
