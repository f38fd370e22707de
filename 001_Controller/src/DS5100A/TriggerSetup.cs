/*
 * Stores trigger settings as plain values for every trigger type at once. Settings picks which
 * subset is relevant from Mode. Slope, pulse and video fields are Hidden and reached through the
 * wrapper that Settings returns.
 */
using System.ComponentModel;

namespace Controller.DS5100A
{
	/// <summary>
	/// トリガに関する設定情報を格納するクラス
	/// </summary>
	[DisplayName("Trigger")]
	public class TriggerSetup
		: ITrigger, ISetup
	{
		#region コンストラクタ
		public TriggerSetup()
		{
			Mode	  = TRIGMODE.Edge;
			Source	  = TRIGSOURCE.Channel1;
			Level	  = 0.00m;
			Sweep     = TRIGSWEEP.Auto;
			Coupling  = TRIGCOUPLING.DC;
			// 1000e-10 s is 100 ns of holdoff.
			HoldOff   = 1000e-10m;
			Status	  = TRIGSTATUS.AUTO;
			Slope     = TRIGSLOPE.Positive;
			PulseMode = TRIGPULSEMODE.PGreaterThan;
			// 1000e-9 s makes the default pulse width 1 µs.
			Width     = 1000e-9m;
			VideoMode = TRIGVIDEOMODE.AllLines;
			Polarity  = TRIGVIDEOPOLARITY.Positive;
			Standard  = TRIGVIDEOSTANDARD.NTSC;
			Line      = 1;
		}
		#endregion

		#region プロパティ
#pragma warning disable 1591
		public TRIGMODE Mode{ get; set; }

		public TRIGSOURCE Source{ get; set; }

		[Unit("V")]
		public decimal Level{ get; set; }

		public TRIGSWEEP Sweep{ get; set; }

		public TRIGCOUPLING Coupling{ get; set; }

		[Unit("s")]
		public decimal HoldOff{ get; set; }

		public TRIGSTATUS Status{ get; set; }

		[Hidden]
		public TRIGSLOPE Slope{ get; set; }

		[Hidden]
		public TRIGPULSEMODE PulseMode{ get; set; }

		[Hidden]
		[Unit("s")]
		public decimal Width{ get; set; }

		[Hidden]
		public TRIGVIDEOMODE VideoMode{ get; set; }

		[Hidden]
		public TRIGVIDEOPOLARITY Polarity{ get; set; }

		[Hidden]
		public TRIGVIDEOSTANDARD Standard{ get; set; }

		[Hidden]
		public int Line{ get; set; }
#pragma warning restore 1591

		/// <summary>
		/// トリガ設定情報
		/// </summary>
		public TriggerSettings Settings
		{
			// A new wrapper is built on every read, and it holds this object, so values set
			// through the wrapper land in this object's own properties.
			get
			{
				switch( Mode )
				{
				case TRIGMODE.Pulse: return new PulseTriggerBase( this );
				case TRIGMODE.Video: return new VideoTriggerBase( this );
				case TRIGMODE.Edge:
				// Edge and any mode not listed fall back to the edge wrapper, which exposes only
				// Slope.
				default:             return new EdgeTriggerBase( this );
				}
			}
		}
		#endregion
	}
}
