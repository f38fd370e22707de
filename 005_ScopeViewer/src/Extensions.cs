/*
 * Small extension helpers: range clamping for decimal and int, an inclusive range test for int,
 * and arrow drawing on a Graphics. The four public arrow methods differ only in which
 * 16-pixel-wide column of one resource strip they pass to a shared private routine. That routine
 * recolors the strip's black pixels to the brush color and makes white transparent before drawing.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ScopeViewer
{
    static public class DecimalExtensions
    {
        /// <summary>
        /// The lower bound is tested first, so if min exceeds max, a value below min yields min and
        /// any other value above max yields max.
        /// </summary>
        static public decimal Clamp(this decimal value, decimal min, decimal max)
        {
            if (value < min)
            {
                return min;
            }
            if (value > max)
            {
                return max;
            }
            return value;
        }
    }

    static public class GraphicsExtensions
    {
        /// <summary>
        /// brush must be a SolidBrush, since its Color is read through an as-cast. srcX is the left
        /// edge of a 16-pixel column in the strip; that column is drawn into a 16x16 box at point,
        /// scaling the image's full height down to 16.
        /// </summary>
        static void DrawArrow(this Graphics g, Bitmap image, Brush brush, Point point, int srcX)
        {
            var color = (brush as SolidBrush).Color;
            var colorMap = new ColorMap { NewColor = color, OldColor = Color.Black };
            var colorMapArray = new[] {colorMap};

            image.MakeTransparent(Color.White);
            var imageAttributes = new ImageAttributes();
            imageAttributes.SetRemapTable(colorMapArray);

            Size size = new Size(16, 16);
            Rectangle rectangle = new Rectangle(point, size);
            g.DrawImage(image, rectangle, srcX, 0, 16, image.Height, GraphicsUnit.Pixel, imageAttributes);
        }

        static public void DrawArrow2(this Graphics g, Brush brush, Point point)
        {
            DrawArrow(g, Properties.Resources.Allow, brush, point, 16);
        }

        static public void DrawArrow4(this Graphics g, Brush brush, Point point)
        {
            DrawArrow(g, Properties.Resources.Allow, brush, point, 32);
        }

        static public void DrawArrow6(this Graphics g, Brush brush, Point point)
        {
            DrawArrow(g, Properties.Resources.Allow, brush, point, 0);
        }

        static public void DrawArrow8(this Graphics g, Brush brush, Point point)
        {
            DrawArrow(g, Properties.Resources.Allow, brush, point, 48);
        }
    }

    public static class Int32Extensions
    {
        /// <summary>
        /// True when value lies within one of center, e.g. center 5 accepts 4, 5 and 6.
        /// </summary>
        public static bool Contains(this int value, int center)
        {
            return Contains(value, center - 1, center + 1);
        }

        public static bool Contains(this int value, int min, int max)
        {
             return value >= min && value <= max;
        }

        public static int Clamp(this int value, int min, int max)
        {
            if (value < min)
            {
                return min;
            }
            if (value > max)
            {
                return max;
            }
            return value;
        }
    }
}
