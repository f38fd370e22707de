using Controller;
using System;
using System.ComponentModel;

namespace ScopeViewer.DS5300
{

    public class CursorSetup : ISetup
    {
        /// <summary>
        /// Default cursor positions, in screen pixels.
        /// </summary>
        public int X1 = 125, Y1 = 75;
        public int X2 = 375, Y2 = 325;

        public CursorSetup()
        {
        }

        private decimal CalcX(int x, Controller.DS5300.TimebaseSetup setup)
        {
            // Pixel 250 is the horizontal centre and 50 pixels make one division; e.g. x=375 with
            // Scale 0.001 and Offset 0 gives (125/50)*0.001 = 0.0025 s.
            return ((x - 250) / 50m) * setup.Scale - setup.Offset;
        }

        private decimal CalcY(int y, Controller.DS5300.ChannelSetup setup)
        {
            // Screen y grows downward, so the sign is flipped to make higher cursors read higher
            // voltages; 200 is the vertical centre, so y=75 at Scale 1 gives +2.5 V before Offset.
            return -((y - 200) / 50m) * setup.Scale - setup.Offset;
        }

        [DisplayName("Y1(CH1)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y1_CH1 => CalcY(Y1, Setup.Channels.Channel1);

        [DisplayName("Y2(CH1)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y2_CH1 => CalcY(Y2, Setup.Channels.Channel1);

        [DisplayName("ΔY(CH1)")]
        [Unit("V")]
        [Digit(3)]
        public decimal DeltaY_CH1 => Math.Abs(Y1_CH1 - Y2_CH1);

        [DisplayName("Y1(CH2)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y1_CH2 => CalcY(Y1, Setup.Channels.Channel2);

        [DisplayName("Y2(CH2)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y2_CH2 => CalcY(Y2, Setup.Channels.Channel2);

        [DisplayName("ΔY(CH2)")]
        [Unit("V")]
        [Digit(3)]
        public decimal DeltaY_CH2 => Math.Abs(Y1_CH2 - Y2_CH2);

        [DisplayName("X1")]
        [Unit("s")]
        [Digit(3)]
        public decimal X1_Horz => CalcX(X1, Setup.Timebase);

        [DisplayName("X2")]
        [Unit("s")]
        [Digit(3)]
        public decimal X2_Horz => CalcX(X2, Setup.Timebase);

        [DisplayName("ΔX")]
        [Unit("s")]
        [Digit(3)]
        public decimal DeltaX_Horz => Math.Abs(X1_Horz - X2_Horz);

        [DisplayName("1/ΔX")]
        [Unit("Hz")]
        [Digit(3)]
        public decimal DeltaF_Horz => DeltaX_Horz == 0m ? 0m : 1m / DeltaX_Horz;

        public static Action<System.Drawing.Point> Empty = point => { };

        SetupDS5300 Setup;

        internal void UpgradeSetup(SetupDS5300 Setup)
        {
            this.Setup = Setup;
        }

        [DisplayName("Y1(CH3)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y1_CH3 => Setup?.Channels?.Channel3 != null ? CalcY(Y1, Setup.Channels.Channel3) : (decimal?)null;

        [DisplayName("Y2(CH3)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y2_CH3 => Setup?.Channels?.Channel3 != null ? CalcY(Y2, Setup.Channels.Channel3) : (decimal?)null;

        [DisplayName("ΔY(CH3)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? DeltaY_CH3 => Y1_CH3.HasValue && Y2_CH3.HasValue ? Math.Abs(Y1_CH3.Value - Y2_CH3.Value) : (decimal?)null;

        [DisplayName("Y1(CH4)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y1_CH4 => Setup?.Channels?.Channel4 != null ? CalcY(Y1, Setup.Channels.Channel4) : (decimal?)null;

        [DisplayName("Y2(CH4)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y2_CH4 => Setup?.Channels?.Channel4 != null ? CalcY(Y2, Setup.Channels.Channel4) : (decimal?)null;

        [DisplayName("ΔY(CH4)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? DeltaY_CH4 => Y1_CH4.HasValue && Y2_CH4.HasValue ? Math.Abs(Y1_CH4.Value - Y2_CH4.Value) : (decimal?)null;
    }
}
