/*
 * Represents one mask column: an X position with a lower and an upper Y bound, both clamped into
 * MinimumValue to MaximumValue (-256 to 255). NoData, equal to MaximumValue, marks an unset bound.
 * ClearY puts both bounds there, and IsValidY reports whether either bound has moved away from it.
 */
namespace MaskCreator
{
    public class MaskPoint
    {
        private int ymax;
        private int ymin;

        public static readonly int MaximumValue = 255;
        /// <summary>
        /// -MaximumValue - 1 gives -256, so the range holds 512 values.
        /// </summary>
        public static readonly int MinimumValue = -MaskPoint.MaximumValue - 1;
        public static readonly int NoData = 255;

        public int X;

        public MaskPoint(int x)
        {
            this.X = x;
            this.ClearY();
        }

        public int Ymax
        {
            get { return this.ymax; }
            set
            {
                // Out-of-range values are clamped, not rejected: 300 stores 255, which is the same
                // as NoData.
                if (value > MaskPoint.MaximumValue)
                    this.ymax = MaskPoint.MaximumValue;
                else if (value < MaskPoint.MinimumValue)
                    this.ymax = MaskPoint.MinimumValue;
                else
                    this.ymax = value;
            }
        }

        public int Ymin
        {
            get { return this.ymin; }
            set
            {
                if (value > MaskPoint.MaximumValue)
                    this.ymin = MaskPoint.MaximumValue;
                else if (value < MaskPoint.MinimumValue)
                    this.ymin = MaskPoint.MinimumValue;
                else
                    this.ymin = value;
            }
        }

        public void ClearY()
        {
            this.Ymin = MaskPoint.NoData;
            this.Ymax = MaskPoint.NoData;
        }

        public bool IsValidY
        {
            get
            {
                return MaskPoint.CheckY(this.Ymin, this.Ymax);
            }
        }

        /// <summary>
        /// True when at least one bound differs from NoData, so a point with only Ymin set still
        /// counts as valid.
        /// </summary>
        public static bool CheckY(int ymin, int ymax)
        {
            return (ymin != MaskPoint.NoData) ||
                   (ymax != MaskPoint.NoData);
        }

        public static int MaskYConv(int y)
        {
            // Flips Y around 256: y = 0 gives 256, y = 255 gives 1 and y = 256 gives 0.
            return MaskPoint.MaximumValue + 1 - y;
        }
    }

}
