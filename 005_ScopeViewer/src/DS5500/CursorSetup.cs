/*
 * Converts two pairs of cursor pixel positions into voltages, times and a frequency for a DS5500
 * setup, exposing each as a labelled, unit-tagged property. UpgradeSetup must supply the setup
 * first, because every reading is computed on demand from its channel and timebase scale and
 * offset. The CH1, CH2 and timebase readings do not check for a missing setup, while the CH3 and
 * CH4 readings return null instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Controller.DS5500;
using Controller;

namespace ScopeViewer.DS5500 {
	public class CursorSetup: ISetup {

		/// <summary>
		/// Assigned only by UpgradeSetup; it stays null until then.
		/// </summary>
		private SetupDS5500 Setup;

		/// <summary>
		/// Cursor positions in pixels; the defaults lie symmetrically around the centre point (250,
		/// 200).
		/// </summary>
		public int X1 = 125;
		public int Y1 = 75;
		public int X2 = 375;
		public int Y2 = 325;

		public CursorSetup() {
		}

		/// <summary>
		/// Divides the offset from x = 250 by 50 to get divisions, then scales. Example: X1 = 125
		/// with scale 0.001 and offset 0 gives -2.5 × 0.001 = -0.0025.
		/// </summary>
		private decimal CalcX(int x, TimebaseSetup setup) {
			return ((decimal)x - 250) / 50 * setup.Scale - setup.Offset;
		}

		/// <summary>
		/// Same as CalcX around y = 200, but negated so that a smaller pixel y gives a larger
		/// value.
		/// </summary>
		private decimal CalcY(int y, ChannelSetup setup) {
			return -((decimal)y - 200) / 50 * setup.Scale - setup.Offset;
		}

		internal void UpgradeSetup(SetupDS5500 Setup) {
			this.Setup = Setup;
		}

		[DisplayName("Y1(CH1)")]
		[Unit("V")]
		[Digit(3)]
		public decimal Y1_CH1 {
			get { return CalcY(Y1, Setup.Channels.Channel1); }
		}

		[DisplayName("Y2(CH1)")]
		[Unit("V")]
		[Digit(3)]
		public decimal Y2_CH1 {
			get { return CalcY(Y2, Setup.Channels.Channel1); }
		}

		[DisplayName("ΔY(CH1)")]
		[Unit("V")]
		[Digit(3)]
		public decimal DeltaY_CH1 {
			get { return Math.Abs(Y1_CH1 - Y2_CH1); }
		}

		[DisplayName("Y1(CH2)")]
		[Unit("V")]
		[Digit(3)]
		public decimal Y1_CH2 {
			get { return CalcY(Y1, Setup.Channels.Channel2); }
		}

		[DisplayName("Y2(CH2)")]
		[Unit("V")]
		[Digit(3)]
		public decimal Y2_CH2 {
			get { return CalcY(Y2, Setup.Channels.Channel2); }
		}

		[DisplayName("ΔY(CH2)")]
		[Unit("V")]
		[Digit(3)]
		public decimal DeltaY_CH2 {
			get { return Math.Abs(Y1_CH2 - Y2_CH2); }
		}

		[DisplayName("X1")]
		[Unit("s")]
		[Digit(3)]
		public decimal X1_Horz {
			get { return CalcX(X1, Setup.Timebase); }
		}

		[DisplayName("X2")]
		[Unit("s")]
		[Digit(3)]
		public decimal X2_Horz {
			get { return CalcX(X2, Setup.Timebase); }
		}

		[DisplayName("ΔX")]
		[Unit("s")]
		[Digit(3)]
		public decimal DeltaX_Horz {
			get { return Math.Abs(X1_Horz - X2_Horz); }
		}

		[DisplayName("1/ΔX")]
		[Unit("Hz")]
		[Digit(3)]
		public decimal DeltaF_Horz {
			// Returns 0 when the cursors coincide, rather than dividing by zero.
			get { return DeltaX_Horz == 0 ? 0 : 1 / DeltaX_Horz; }
		}

		[DisplayName("Y1(CH3)")]
		[Unit("V")]
		[Digit(3)]
		public decimal? Y1_CH3 {
			// Null when the setup, channel list or third channel is absent.
			get { return Setup == null || Setup.Channels == null || Setup.Channels.Channel3 == null ? null: (decimal?)CalcY(Y1, Setup.Channels.Channel3); }
		}

		[DisplayName("Y2(CH3)")]
		[Unit("V")]
		[Digit(3)]
		public decimal? Y2_CH3 {
			get { return Setup == null || Setup.Channels == null || Setup.Channels.Channel3 == null ? null : (decimal?)CalcY(Y2, Setup.Channels.Channel3); }
		}

		[DisplayName("ΔY(CH3)")]
		[Unit("V")]
		[Digit(3)]
		public decimal? DeltaY_CH3 {
			// Propagates null if either cursor reading is unavailable.
			get { return (Y1_CH3 == null || Y2_CH3 == null) ? null : (decimal?)Math.Abs(Y1_CH3.Value - Y2_CH3.Value); }
		}

		[DisplayName("Y1(CH4)")]
		[Unit("V")]
		[Digit(3)]
		public decimal? Y1_CH4 {
			get { return Setup == null || Setup.Channels == null || Setup.Channels.Channel4 == null ? null : (decimal?)CalcY(Y1, Setup.Channels.Channel4); }
		}

		[DisplayName("Y2(CH4)")]
		[Unit("V")]
		[Digit(3)]
		public decimal? Y2_CH4 {
			get { return Setup == null || Setup.Channels == null || Setup.Channels.Channel4 == null ? null : (decimal?)CalcY(Y2, Setup.Channels.Channel4); }
		}

		[DisplayName("ΔY(CH4)")]
		[Unit("V")]
		[Digit(3)]
		public decimal? DeltaY_CH4 {
			get { return (Y1_CH4 == null || Y2_CH4 == null) ? null : (decimal?)Math.Abs(Y1_CH4.Value - Y2_CH4.Value); }
		}

		/// <summary>
		/// Shared no-op point handler.
		/// </summary>
		public static Action<Point> Empty = point => { };
	}
}
