/*
 * Turns the pixel positions of two cursors into voltages for each channel and times on the
 * timebase, using the scale and offset of a SetupDS5400A attached through UpgradeSetup. Each
 * reading property is recomputed on every access from the current X1..Y2 fields and setup, so
 * nothing is cached. UpgradeSetup must run before the CH1, CH2 and horizontal readings are used,
 * because they dereference Setup with no null check. Channels 3 and 4 yield null when they are
 * absent.
 */
using Controller.DS5400A;
using System;
using System.ComponentModel;

namespace ScopeViewer.DS5400A
{
    public class CursorSetup : Controller.ISetup
    {
        private SetupDS5400A Setup;
        /// <summary>
        /// Pixel coordinates of the two cursors: X maps to time and Y to voltage.
        /// </summary>
        public int X1 = 125;
        public int Y1 = 75;
        public int X2 = 375;
        public int Y2 = 325;

        public CursorSetup()
        {
        }

        /// <summary>
        /// Pixel 250 is the horizontal center and 50 pixels make one division, so X2=375 gives
        /// (375-250)/50 = 2.5 divisions, times Scale, minus Offset.
        /// </summary>
        private decimal CalcX(int x, Controller.DS5400A.TimebaseSetup setup)
        {
            return ((decimal)x - 250m) / (5.0m * 10.0m) * setup.Scale - setup.Offset;
        }

        /// <summary>
        /// Pixel 200 is the vertical center. The sign is flipped because screen y grows downward,
        /// so Y1=75 gives -(75-200)/50 = +2.5 divisions before scale and offset are applied.
        /// </summary>
        private decimal CalcY(int y, Controller.DS5400A.ChannelSetup setup)
        {
            return (-(((decimal)y - 200m) / (5.0m * 10.0m)) * setup.Scale) - setup.Offset;
        }

        internal void UpgradeSetup(SetupDS5400A Setup)
        {
            this.Setup = Setup;
        }

        [DisplayName("Y1(CH1)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal Y1_CH1 => CalcY(Y1, Setup.Channels.Channel1);

        [DisplayName("Y2(CH1)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal Y2_CH1 => CalcY(Y2, Setup.Channels.Channel1);

        [DisplayName("ΔY(CH1)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal DeltaY_CH1 => Math.Abs(Y1_CH1 - Y2_CH1);

        [DisplayName("Y1(CH2)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal Y1_CH2 => CalcY(Y1, Setup.Channels.Channel2);

        [DisplayName("Y2(CH2)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal Y2_CH2 => CalcY(Y2, Setup.Channels.Channel2);

        [DisplayName("ΔY(CH2)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal DeltaY_CH2 => Math.Abs(Y1_CH2 - Y2_CH2);

        [DisplayName("X1")]
        [Controller.Unit("s")]
        [Controller.Digit(3)]
        public decimal X1_Horz => CalcX(X1, Setup.Timebase);

        [DisplayName("X2")]
        [Controller.Unit("s")]
        [Controller.Digit(3)]
        public decimal X2_Horz => CalcX(X2, Setup.Timebase);

        [DisplayName("ΔX")]
        [Controller.Unit("s")]
        [Controller.Digit(3)]
        public decimal DeltaX_Horz => Math.Abs(X1_Horz - X2_Horz);

        [DisplayName("1/ΔX")]
        [Controller.Unit("Hz")]
        [Controller.Digit(3)]
        public decimal DeltaF_Horz => DeltaX_Horz == 0 ? 0 : 1 / DeltaX_Horz;

        [DisplayName("Y1(CH3)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal? Y1_CH3 => Setup?.Channels?.Channel3 == null ? (decimal?)null : CalcY(Y1, Setup.Channels.Channel3);

        [DisplayName("Y2(CH3)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal? Y2_CH3 => Setup?.Channels?.Channel3 == null ? (decimal?)null : CalcY(Y2, Setup.Channels.Channel3);

        [DisplayName("ΔY(CH3)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal? DeltaY_CH3 => Y1_CH3 == null || Y2_CH3 == null ? (decimal?)null : Math.Abs(Y1_CH3.Value - Y2_CH3.Value);

        [DisplayName("Y1(CH4)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal? Y1_CH4 => Setup?.Channels?.Channel4 == null ? (decimal?)null : CalcY(Y1, Setup.Channels.Channel4);

        [DisplayName("Y2(CH4)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal? Y2_CH4 => Setup?.Channels?.Channel4 == null ? (decimal?)null : CalcY(Y2, Setup.Channels.Channel4);

        [DisplayName("ΔY(CH4)")]
        [Controller.Unit("V")]
        [Controller.Digit(3)]
        public decimal? DeltaY_CH4 => Y1_CH4 == null || Y2_CH4 == null ? (decimal?)null : Math.Abs(Y1_CH4.Value - Y2_CH4.Value);

        /// <summary>
        /// Shared no-op handler for Action&lt;Point&gt;, for places where a callback is required
        /// but nothing should happen.
        /// </summary>
        public static Action<System.Drawing.Point> Empty = delegate { };
    }
}
