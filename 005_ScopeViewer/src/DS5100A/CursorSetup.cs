/*
 * Converts the two cursor pixel positions into channel voltages and timebase times using the scope
 * setup passed to UpgradeSetup. Each computed property reads Setup again on every access, so
 * UpgradeSetup must run before any property is read. The deltas and the reciprocal are derived
 * from those readings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using Controller;
using System.ComponentModel;

namespace ScopeViewer.DS5100A
{
    /// <summary>
    /// The cursor positions are public fields. The decimal properties are read-only views,
    /// recomputed from the current Setup each time they are read.
    /// </summary>
    public class CursorSetup : ISetup
    {
        private SetupDS5100A Setup;

        /// <summary>
        /// With these defaults, X1 and X2 sit five divisions either side of the 300-pixel centre,
        /// and Y1 and Y2 sit three divisions above and below the 200-pixel centre. ΔX therefore
        /// starts at ten timebase Scale units.
        /// </summary>
        public int X1 = 50;

        public int Y1 = 50;

        public int X2 = 550;

        public int Y2 = 350;

        private decimal CalcX(int x, Controller.DS5100A.TimebaseSetup setup)
        {
            // Maps a pixel column to time, with column 300 as the centre and 50 pixels per
            // division. For example, x = 550 with Scale 0.001 and Offset 0 gives 250 / 50 × 0.001
            // = 0.005 s.
            return ((decimal)(x - 300) / 50 * setup.Scale) + setup.Offset;
        }
        private decimal CalcY(int y, Controller.DS5100A.ChannelSetup setup)
        {
            // Screen y grows downwards, so the scaled value is negated and the offset is
            // subtracted. For example, y = 50 with Scale 2 and Offset 0 gives -(-150 / 50 × 2) = 6
            // V.
            return -((decimal)(y - 200) / 50 * setup.Scale) - setup.Offset;
        }



        internal void UpgradeSetup(SetupDS5100A Setup)
        {
            this.Setup = Setup;
        }

        [DisplayName("Y1(CH1)")]
        [Unit("V")]
        public decimal Y1_CH1 { get { return CalcY(Y1, Setup.Channels.Channel1); } }
        [DisplayName("Y2(CH1)")]
        [Unit("V")]
        public decimal Y2_CH1 { get { return CalcY(Y2, Setup.Channels.Channel1); } }
        [DisplayName("ΔY(CH1)")]
        [Unit("V")]
        public decimal DeltaY_CH1 { get { return Math.Abs(Y1_CH1 - Y2_CH1); } }

        [DisplayName("Y1(CH2)")]
        [Unit("V")]
        public decimal Y1_CH2 { get { return CalcY(Y1, Setup.Channels.Channel2); } }
        [DisplayName("Y2(CH2)")]
        [Unit("V")]
        public decimal Y2_CH2 { get { return CalcY(Y2, Setup.Channels.Channel2); } }
        [DisplayName("ΔY(CH2)")]
        [Unit("V")]
        public decimal DeltaY_CH2 { get { return Math.Abs(Y1_CH2 - Y2_CH2); } }

        [DisplayName("X1")]
        [Unit("s")]
        public decimal X1_Horz { get { return CalcX(X1, Setup.Timebase); } }
        [DisplayName("X2")]
        [Unit("s")]
        public decimal X2_Horz { get { return CalcX(X2, Setup.Timebase); } }
        [DisplayName("ΔX")]
        [Unit("s")]
        public decimal DeltaX_Horz { get { return Math.Abs(X1_Horz - X2_Horz); } }
        [DisplayName("1/ΔX")]
        [Unit("Hz")]
        public decimal DeltaF_Horz { get { if (DeltaX_Horz == 0m) return 0m; else return 1m / DeltaX_Horz; } }


        public static Action<Point> Empty = point => { };
    }
}
