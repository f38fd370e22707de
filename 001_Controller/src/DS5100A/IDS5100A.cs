/*
 * Declares the instrument-specific interface for each subsystem. Most extend a general interface
 * from Controller.TestInstruments and also Controller.ISetup. Several use new to hide a base
 * member with one typed by this instrument's enums or by a different type. The local ISetup is an
 * empty marker that lets classes here be recognised as this instrument's setups.
 */
using System;
using Controller.TestInstruments;

namespace Controller.DS5100A
{
	public interface ISetup : Controller.ISetup
	{
	}


	/// <summary>
	/// Type, Order and Mode hide the base declarations; ACQTYPE and ACQMODE are the enums covered
	/// by ACQTYPE_Info and ACQMODE_Info.
	/// </summary>
	public interface IAcquire : Controller.TestInstruments.IAcquire, Controller.ISetup
	{
		bool Average(int count);
		new ACQTYPE Type { get; set; }
		new int Order { get; set; }
		new ACQMODE Mode { get; set; }
	}

	public interface IDisplay : Controller.TestInstruments.IDisplay, Controller.ISetup
	{
		IFFT FFT { get; }
		IMath Math { get; }
	}

	/// <summary>
	/// Only two channels are exposed, matching the two channel entries in TRIGSOURCE_Info and
	/// MEASURESOURCE_Info.
	/// </summary>
	public interface IChannels : Controller.TestInstruments.IChannels, Controller.ISetup
	{
		IChannel Channel1 { get; }
		IChannel Channel2 { get; }
	}

	public interface IChannel : Controller.TestInstruments.IChannel, Controller.ISetup
	{
		ON_OFF Display { get; set; }
		COUPLING Coupling { get; set; }
		VERNIER Vernier { get; set; }
	}

	/// <summary>
	/// IFFT and IMath add only Display and, unlike most interfaces here, do not extend
	/// Controller.ISetup; FFTSetup and MathSetup add ISetup themselves.
	/// </summary>
	public interface IFFT : Controller.TestInstruments.IFFT
	{
		ON_OFF Display { get; set; }
	}

	public interface IMath : Controller.TestInstruments.IMath
	{
		ON_OFF Display { get; set; }
	}

	public interface ITimebase : Controller.TestInstruments.ITimebase, Controller.ISetup
	{
		new double Offset { get; set; }
		new double Position { get; set; }
		IMainTimebase Main { get; }
		IDelayedTimebase Delayed { get; }
		/// <summary>
		/// Because this is redeclared with new, a call through ITimebase and a call through the
		/// base interface can bind to different implementations.
		/// </summary>
		new void SetWindowPosition(long offset, double scale);
	}

	public interface IMainTimebase : Controller.TestInstruments.IMainTimebase, Controller.ISetup
	{
	}

	public interface IDelayedTimebase : Controller.TestInstruments.IDelayedTimebase, Controller.ISetup
	{
	}

	/// <summary>
	/// Mode picks which of Edge, Pulse or Video applies. Each of those sub-interfaces declares its
	/// own Sweep, so the sweep setting is held per mode.
	/// </summary>
	public interface ITrigger : Controller.TestInstruments.ITrigger, Controller.ISetup
	{
		TRIGMODE Mode { get; set; }
		ITriggerEdge Edge { get; }
		ITriggerPulse Pulse { get; }
		ITriggerVideo Video { get; }
	}

	public interface ITriggerEdge : Controller.TestInstruments.ITriggerEdge
	{
		TRIGSOURCE Source { get; set; }
		COUPLING Coupling { get; set; }
		TRIGSLOPE Slope { get; set; }
		TRIGSWEEP Sweep { get; set; }
	}

	public interface ITriggerPulse : Controller.TestInstruments.ITriggerPulse
	{
		TRIGSOURCE Source { get; set; }
		COUPLING Coupling { get; set; }
		TRIGSLOPE Slope { get; set; }
		TRIGPULSEMODE Pulse { get; set; }
		double Width1 { get; set; }
		double Width2 { get; set; }
		TRIGSWEEP Sweep { get; set; }
	}

	public interface ITriggerVideo : Controller.TestInstruments.ITriggerVideo
	{
		int GlitchWidth { get; set; }

		TRIGVIDEOPOLARITY VSynOn { get; set; }

		TRIGVIDEOSTANDARD VideoStandard { get; set; }

		TRIGVIDEOMODE Mode { get; set; }

		double Line { get; set; }

		TRIGSWEEP Sweep { get; set; }

		TRIGVIDEOPOLARITY Polarity { get; set; }
	}

	public interface IStorage : Controller.TestInstruments.IStorage, Controller.ISetup
	{
		new string Folder { get; set; }
	}

	public interface IWaveform : Controller.TestInstruments.IWaveform, Controller.ISetup
	{
	}

	/// <summary>
	/// Measurement results are read-only strings here and hide the base members. Only Total can be
	/// set through this interface, though MeasureSetup gives all of them setters.
	/// </summary>
	public interface IMeasure : Controller.TestInstruments.IMeasure, Controller.ISetup
	{
		new string Vpp_CH1 { get; }
		new string Vmax_CH1 { get; }
		new string Vmin_CH1 { get; }
		new string Vamp_CH1 { get; }
		new string Vtop_CH1 { get; }
		new string Vbas_CH1 { get; }
		new string Vavg_CH1 { get; }
		new string Vrms_CH1 { get; }
		new string Vovr_CH1 { get; }
		new string Vpre_CH1 { get; }
		new string Freq_CH1 { get; }
		new string Rise_CH1 { get; }
		new string Fall_CH1 { get; }
		new string Prd_CH1 { get; }
		new string pWid_CH1 { get; }
		new string nWid_CH1 { get; }
		new string pDuty_CH1 { get; }
		new string nDuty_CH1 { get; }
		new string Vpp_CH2 { get; }
		new string Vmax_CH2 { get; }
		new string Vmin_CH2 { get; }
		new string Vamp_CH2 { get; }
		new string Vtop_CH2 { get; }
		new string Vbas_CH2 { get; }
		new string Vavg_CH2 { get; }
		new string Vrms_CH2 { get; }
		new string Vovr_CH2 { get; }
		new string Vpre_CH2 { get; }
		new string Freq_CH2 { get; }
		new string Rise_CH2 { get; }
		new string Fall_CH2 { get; }
		new string Prd_CH2 { get; }
		new string pWid_CH2 { get; }
		new string nWid_CH2 { get; }
		new string pDuty_CH2 { get; }
		new string nDuty_CH2 { get; }
		new string Dly_A { get; }	// 1→2↑
		new string Dly_B { get; }	// 1→2↓
		new ON_OFF Total { get; set; }
	}
}
