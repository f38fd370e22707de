/*
 * Converts two pairs of on-screen cursor positions, held in pixels, into measured values: volts
 * for the horizontal lines on each channel and seconds for the vertical lines, using the scope's
 * current timebase and channel settings. UpgradeSetup must supply those settings before any value
 * is read, since the CH1, CH2 and time properties dereference Setup directly. The CH3 and CH4
 * properties instead return null when the setup, its channels or that channel is absent. Each
 * delta property is the absolute difference of its pair, and 1/ΔX turns the time span into a
 * frequency.
 */
using Controller;
using Controller.DS5400;
using System;
using System.ComponentModel;
using System.Drawing;

namespace ScopeViewer.DS5400
{
    public class CursorSetup : ISetup
    {
        /// <summary>
        /// Settings that every value property reads on each access, so the results follow whatever
        /// this object holds at read time.
        /// </summary>
        private SetupDS5400 Setup = null;
        /// <summary>
        /// Cursor positions in pixels, set directly by callers; with a centre of 250, 200 and 50
        /// pixels per division, the default X1 of 125 sits 2.5 divisions left of centre.
        /// </summary>
        public int X1 = 125, Y1 = 75;
        public int X2 = 375, Y2 = 325;
        public CursorSetup()
        {
        }

        /// <summary>
        /// Pixels become divisions from the centre (x of 250, 50 pixels each), then time via Scale
        /// minus Offset; for example x 375, Scale 0.001 and Offset 0 give (125 / 50) * 0.001 =
        /// 0.0025 s.
        /// </summary>
        private decimal CalcX(int x, TimebaseSetup setup)
        {
            return (((decimal)x - 250M) / 50M)
                * setup.Scale - setup.Offset;
        }
        /// <summary>
        /// The sign is flipped because screen y grows downward while voltage grows upward; for
        /// example y 75, Scale 1 and Offset 0 give -((75 - 200) / 50) * 1 = 2.5 V.
        /// </summary>
        private decimal CalcY(int y, ChannelSetup setup)
        {
            return -(((decimal)y - 200M) / 50M) * setup.Scale - setup.Offset;
        }

        internal void UpgradeSetup(SetupDS5400 Setup)
        {
            this.Setup = Setup;
        }

        /// <summary>
        /// 横線 - CH1
        /// </summary>
        [DisplayName("Y1(CH1)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y1_CH1
        {
            // Reads Setup without a null check, so UpgradeSetup must already have run.
            get { return CalcY(Y1, Setup.Channels.Channel1); }
        }
        /// <summary>
        /// 横線 - CH1
        /// </summary>
        [DisplayName("Y2(CH1)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y2_CH1
        {
            get { return CalcY(Y2, Setup.Channels.Channel1); }
        }
        /// <summary>
        /// 横線 - CH1
        /// </summary>
        [DisplayName("ΔY(CH1)")]
        [Unit("V")]
        [Digit(3)]
        public decimal DeltaY_CH1
        {
            // Absolute value makes the result independent of which cursor is higher.
            get { return Math.Abs(Y1_CH1 - Y2_CH1); }
        }
        /// <summary>
        /// 横線 - CH2
        /// </summary>
        [DisplayName("Y1(CH2)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y1_CH2
        {
            get { return CalcY(Y1, Setup.Channels.Channel2); }
        }
        /// <summary>
        /// 横線 - CH2
        /// </summary>
        [DisplayName("Y2(CH2)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y2_CH2
        {
            get { return CalcY(Y2, Setup.Channels.Channel2); }
        }
        /// <summary>
        /// 横線 - CH2
        /// </summary>
        [DisplayName("ΔY(CH2)")]
        [Unit("V")]
        [Digit(3)]
        public decimal DeltaY_CH2
        {
            get { return Math.Abs(Y1_CH2 - Y2_CH2); }
        }

        /// <summary>
        /// 縦線
        /// </summary>
        [DisplayName("X1")]
        [Unit("s")]
        [Digit(3)]
        public decimal X1_Horz
        {
            get { return CalcX(X1, Setup.Timebase); }
        }
        /// <summary>
        /// 縦線
        /// </summary>
        [DisplayName("X2")]
        [Unit("s")]
        [Digit(3)]
        public decimal X2_Horz
        {
            get { return CalcX(X2, Setup.Timebase); }
        }
        /// <summary>
        /// 縦線
        /// </summary>
        [DisplayName("ΔX")]
        [Unit("s")]
        [Digit(3)]
        public decimal DeltaX_Horz
        {
            get { return Math.Abs(X1_Horz - X2_Horz); }
        }
        /// <summary>
        /// 縦線
        /// </summary>
        [DisplayName("1/ΔX")]
        [Unit("Hz")]
        [Digit(3)]
        public decimal DeltaF_Horz
        {
            // Coinciding cursors give a zero span, which returns 0 instead of throwing on
            // division; a span of 0.002 s gives 500 Hz.
            get { return DeltaX_Horz == 0 ? 0 : 1 / DeltaX_Horz; }
        }


        /// <summary>
        /// 横線 - CH3
        /// </summary>
        [DisplayName("Y1(CH3)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y1_CH3
        {
            get 
            {
                // Each missing link in the chain yields null, so a scope without a third channel
                // shows no value instead of failing.
                if (Setup == null) return null;
                if (Setup.Channels == null) return null;
                if (Setup.Channels.Channel3 == null) return null;
                return CalcY(Y1, Setup.Channels.Channel3);
            }
        }
        /// <summary>
        /// 横線 - CH3
        /// </summary>
        [DisplayName("Y2(CH3)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y2_CH3
        {
            get 
            {
                if (Setup == null) return null;
                if (Setup.Channels == null) return null;
                if (Setup.Channels.Channel3 == null) return null;
                return CalcY(Y2, Setup.Channels.Channel3);
            }
        }
        /// <summary>
        /// 横線 - CH3
        /// </summary>
        [DisplayName("ΔY(CH3)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? DeltaY_CH3
        {
            get
            {
                // Null from either cursor propagates, so the delta is shown only when both values
                // exist.
                if (Y1_CH3 == null) return null;
                if (Y2_CH3 == null) return null;
                return Math.Abs(Y1_CH3.Value - Y2_CH3.Value);
            }
        }

        /// <summary>
        /// 横線 - CH4
        /// </summary>
        [DisplayName("Y1(CH4)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y1_CH4
        {
            get
            {
                // Same null chain as CH3, checked against the fourth channel.
                if (Setup == null) return null;
                if (Setup.Channels == null) return null;
                if (Setup.Channels.Channel4 == null) return null;
                return CalcY(Y1, Setup.Channels.Channel4);
            }
        }
        /// <summary>
        /// 横線 - CH4
        /// </summary>
        [DisplayName("Y2(CH4)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y2_CH4
        {
            get
            {
                if (Setup == null) return null;
                if (Setup.Channels == null) return null;
                if (Setup.Channels.Channel4 == null) return null;
                return CalcY(Y2, Setup.Channels.Channel4);
            }
        }
        /// <summary>
        /// 横線 - CH4
        /// </summary>
        [DisplayName("ΔY(CH4)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? DeltaY_CH4
        {
            get
            {
                if (Y1_CH4 == null) return null;
                if (Y2_CH4 == null) return null;
                return Math.Abs(Y1_CH4.Value - Y2_CH4.Value); 
            }
        }

        /// <summary>
        /// Shared do-nothing handler for a Point, usable wherever an Action&lt;Point&gt; is
        /// required but no work is wanted.
        /// </summary>
        public static Action<Point> Empty = delegate { };
    }
}
