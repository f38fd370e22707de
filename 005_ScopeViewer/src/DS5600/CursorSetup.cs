using Controller;
using System;
using System.ComponentModel;
using System.Drawing;

namespace ScopeViewer.DS5600
{

    /// <summary>
    /// Turns cursor pixel positions into time and voltage using the timebase and channel settings
    /// held in Setup.
    /// </summary>
    public class CursorSetup : ISetup
    {
        /// <summary>
        /// Stays null until UpgradeSetup is called, and the CH1, CH2 and horizontal values read it
        /// without a null check.
        /// </summary>
        SetupDS5600 Setup;

        /// <summary>
        /// The default cursors sit 2.5 divisions either side of the screen centre (250, 200).
        /// </summary>
        public int X1 = 125;
        public int Y1 = 75;
        public int X2 = 375;
        public int Y2 = 325;

        public CursorSetup()
        {
        }

        /// <summary>
        /// Pixel 250 is the horizontal centre and each division is 50 pixels wide. For example, x =
        /// 375 gives (125 / 50) = 2.5 divisions, times Scale, minus Offset.
        /// </summary>
        private decimal CalcX(int x, Controller.DS5600.TimebaseSetup setup)
        {
            return ((x - 250) / 50M * setup.Scale) - setup.Offset;
        }

        /// <summary>
        /// Pixel 200 is the vertical centre and each division is 50 pixels tall.
        /// </summary>
        private decimal CalcY(int y, Controller.DS5600.ChannelSetup setup)
        {
            // The sign is flipped because screen y grows downward while voltage grows upward. For
            // example, y = 75 gives -(-125 / 50) = +2.5 divisions, times Scale, minus Offset.
            return -((y - 200) / 50M * setup.Scale) - setup.Offset;
        }

        /// <summary>
        /// This must be called before any measured value is read. The values are computed on every
        /// read, so later settings changes show up without calling it again.
        /// </summary>
        internal void UpgradeSetup(SetupDS5600 Setup)
        {
            this.Setup = Setup;
        }

        public static Action<Point> Empty = new Action<Point>(point => { }); 

        #region チャンネル1のカーソルの情報を得る
        // チャンネル1のY1
        [DisplayName("Y1(CH1)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y1_CH1 => CalcY(this.Y1, this.Setup.Channels.Channel1);

        // チャンネル1のY2
        [DisplayName("Y2(CH1)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y2_CH1 => CalcY(this.Y2, this.Setup.Channels.Channel1);

        // チャンネル1のDeltaY
        [DisplayName("ΔY(CH1)")]
        [Unit("V")]
        [Digit(3)]
        public decimal DeltaY_CH1 => Math.Abs(Y1_CH1 - Y2_CH1);
        #endregion

        #region チャンネル2のカーソルの情報を得る
        // チャンネル2のY1
        [DisplayName("Y1(CH2)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y1_CH2 => CalcY(this.Y1, this.Setup.Channels.Channel2);

        // チャンネル2のY2
        [DisplayName("Y2(CH2)")]
        [Unit("V")]
        [Digit(3)]
        public decimal Y2_CH2 => CalcY(this.Y2, this.Setup.Channels.Channel2);

        // チャンネル2のDeltaY
        [DisplayName("ΔY(CH2)")]
        [Unit("V")]
        [Digit(3)]
        public decimal DeltaY_CH2 => Math.Abs(Y1_CH2 - Y2_CH2);
        #endregion

        #region チャンネル1,2共通から得られる値
        // チャンネル共通X1
        [DisplayName("X1")]
        [Unit("s")]
        [Digit(3)]
        public decimal X1_Horz => CalcX(this.X1, this.Setup.Timebase);

        // チャンネル共通X2
        [DisplayName("X2")]
        [Unit("s")]
        [Digit(3)]
        public decimal X2_Horz => CalcX(this.X2, this.Setup.Timebase);

        // チャンネル共通ΔX
        [DisplayName("ΔX")]
        [Unit("s")]
        [Digit(3)]
        public decimal DeltaX_Horz => Math.Abs(X1_Horz - X2_Horz);

        // チャンネル共通変化率
        [DisplayName("1/ΔX")]
        [Unit("Hz")]
        [Digit(3)]
        public decimal DeltaF_Horz => DeltaX_Horz == 0 ? 0 : 1 / DeltaX_Horz;
        #endregion

        #region チャンネル3のカーソルの情報を得る
        // チャンネル3のY1
        [DisplayName("Y1(CH3)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y1_CH3 => Setup?.Channels?.Channel3 == null ? default(decimal?) : CalcY(this.Y1, this.Setup.Channels.Channel3);

        // チャンネル3のY2
        [DisplayName("Y2(CH3)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y2_CH3 => Setup?.Channels?.Channel3 == null ? default(decimal?) : CalcY(this.Y2, this.Setup.Channels.Channel3);

        // チャンネル3のDeltaY
        [DisplayName("ΔY(CH3)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? DeltaY_CH3 => Y1_CH3.HasValue && Y2_CH3.HasValue ? Math.Abs(Y1_CH3.Value - Y2_CH3.Value) : default(decimal?);
        #endregion

        #region チャンネル4のカーソルの情報を得る
        // チャンネル4のY1
        [DisplayName("Y1(CH4)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y1_CH4 => Setup?.Channels?.Channel4 == null ? default(decimal?) : CalcY(this.Y1, this.Setup.Channels.Channel4);

        // チャンネル4のY2
        [DisplayName("Y2(CH4)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? Y2_CH4 => Setup?.Channels?.Channel4 == null ? default(decimal?) : CalcY(Y2, Setup.Channels.Channel4);

        // チャンネル4のDeltaY
        [DisplayName("ΔY(CH4)")]
        [Unit("V")]
        [Digit(3)]
        public decimal? DeltaY_CH4 => Y1_CH4.HasValue && Y2_CH4.HasValue ? Math.Abs(Y1_CH4.Value - Y2_CH4.Value) : default(decimal?);
        #endregion
    }
}
