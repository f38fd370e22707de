using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ScopeViewer
{
    /// <summary>
    /// The picture of a DS-54xx, DS-54xxA, DS-55xx or DS-56xx document, drawn as SetupDS5300 draws
    /// its own: a 500 x 400 plot of 10 x 8 divisions of 50 px, with a 16 px marker strip on its
    /// left, the traces, the cursors, the trigger position arrow and one marker a channel.
    /// </summary>
    internal static class ScopeImage
    {
        internal const Int32 Height = 400;
        internal const Int32 Width = 500;
        internal const Int32 MarkerWidth = 16;

        /// <summary>
        /// One channel: whether it is shown, its colour, its points on the plot (null when it has
        /// no data) and its offset and scale for the marker.
        /// </summary>
        internal class Trace
        {
            public bool Visible;
            public Int32 Argb;
            public Point[] Points;
            public decimal Offset;
            public decimal Scale;
        }

        /// <summary>
        /// The traces are drawn only when available is true (a Yt display); everything else is
        /// drawn either way.
        /// </summary>
        internal static Image Draw(bool available, Trace[] traces, ArgbSetup argb, int x1, int y1, int x2, int y2, decimal timebaseOffset, decimal timebaseScale)
        {
            Image image = new Bitmap(Width + MarkerWidth, Height);
            using (var graphics = Graphics.FromImage(image))
            {
                graphics.TranslateTransform(MarkerWidth, 0);

                if (available)
                {
                    foreach (var trace in traces)
                    {
                        // DrawLines needs two points at least.
                        if (trace.Visible && trace.Points != null && trace.Points.Length > 1)
                        {
                            using (var pen = new Pen(Color.FromArgb(trace.Argb)))
                            {
                                graphics.DrawLines(pen, trace.Points);
                            }
                        }
                    }
                }

                // Cursors
                using (var pen = new Pen(Color.FromArgb(argb.CursorsArgb)))
                {
                    pen.DashStyle = DashStyle.DashDot;
                    graphics.DrawLine(pen, x1, 0, x1, image.Height);
                    graphics.DrawLine(pen, 0, y1, image.Width, y1);

                    pen.DashStyle = DashStyle.DashDotDot;
                    graphics.DrawLine(pen, x2, 0, x2, image.Height);
                    graphics.DrawLine(pen, 0, y2, image.Width, y2);
                }

                // Trigger position: 10 divisions over 500 px, the arrow at the delay from the
                // centre, or at an edge pointing out when the delay lies off the screen.
                using (var brush = new SolidBrush(Color.FromArgb(argb.ForeArgb)))
                {
                    var graphWidth = image.Width - MarkerWidth;
                    var delayPixels = -(timebaseOffset / timebaseScale) * graphWidth / 10;
                    var center = (graphWidth / 2) - (int)delayPixels;
                    var point = new Point(center - 7, 0);
                    if (center < 0)
                    {
                        point.X = 0;
                        graphics.DrawArrow4(brush, point);
                    }
                    else if (center > graphWidth - 1)
                    {
                        point.X = graphWidth - Properties.Resources.Allow.Height;
                        graphics.DrawArrow6(brush, point);
                    }
                    else
                    {
                        graphics.DrawArrow2(brush, point);
                    }
                }

                Grid(graphics, Color.FromArgb(argb.GridArgb));
            }

            // Channel markers: 8 divisions over 400 px, at the channel offset from the centre.
            using (var graphics = Graphics.FromImage(image))
            {
                foreach (var trace in traces)
                {
                    if (trace.Visible)
                    {
                        var offset = (193 - (int)((trace.Offset / trace.Scale) * Height / 8));
                        var point = new Point(0, offset);
                        using (var brush = new SolidBrush(Color.FromArgb(trace.Argb)))
                        {
                            if (offset < 0)
                            {
                                point.Y = 0;
                                graphics.DrawArrow8(brush, point);
                            }
                            else if (offset > Height - 1)
                            {
                                point.Y = Height - Properties.Resources.Allow.Height;
                                graphics.DrawArrow2(brush, point);
                            }
                            else
                            {
                                graphics.DrawArrow6(brush, point);
                            }
                        }
                    }
                }
            }

            return image;
        }

        private static void Grid(Graphics graphics, Color color)
        {
            using (var pen = new Pen(color))
            {
                // Frame
                graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);

                // Ticks of the divisions along the edges
                pen.DashPattern = new Single[] { 2, 396 };
                for (int j = 0; j <= Width - 1; j += 50)
                {
                    graphics.DrawLine(pen, j, 0, j, Height);
                }
                pen.DashPattern = new Single[] { 2, 496 };
                for (int j = 0; j <= Height - 1; j += 50)
                {
                    graphics.DrawLine(pen, 0, j, Width, j);
                }

                // Ticks beside the centre lines
                pen.DashPattern = new Single[] { 1.0f, 49 };
                foreach (var x in new int[] { 248, 249, 251, 252 })
                {
                    graphics.DrawLine(pen, x, 0, x, Height);
                }
                foreach (var y in new int[] { 198, 199, 201, 202 })
                {
                    graphics.DrawLine(pen, 0, y, Width, y);
                }

                // Centre lines and the dotted division lines
                pen.DashPattern = new Single[] { 1.0f, 9 };
                graphics.DrawLine(pen, 250, 0, 250, Height);
                graphics.DrawLine(pen, 0, 200, Width, 200);
                for (int j = 0; j <= Width - 1; j += 50)
                {
                    graphics.DrawLine(pen, j, 0, j, Height);
                }
                for (int j = 0; j <= Height - 1; j += 50)
                {
                    graphics.DrawLine(pen, 0, j, Width, j);
                }
            }
        }

        /// <summary>
        /// Which cursor lies within one pixel of a point on the picture: 1 for X1, 2 for X2, 3 for
        /// Y1, 4 for Y2, tested in that order, or 0 for none.
        /// </summary>
        internal static int HitCursor(Point e, int x1, int y1, int x2, int y2)
        {
            int x = e.X - MarkerWidth;
            if (x.Contains(x1))
                return 1;
            if (x.Contains(x2))
                return 2;
            if (e.Y.Contains(y1))
                return 3;
            if (e.Y.Contains(y2))
                return 4;
            return 0;
        }

        /// <summary>
        /// The drag of the cursor hit at e, kept within a surface of the given size and handed to
        /// that cursor's setter, or null when no cursor is hit.
        /// </summary>
        internal static Action<Point> ActionCursor(Point e, Size size, int x1, int y1, int x2, int y2, Action<int> setX1, Action<int> setX2, Action<int> setY1, Action<int> setY2)
        {
            switch (HitCursor(e, x1, y1, x2, y2))
            {
                case 1:
                    return (location) => { setX1((location.X - MarkerWidth).Clamp(0, size.Width)); };
                case 2:
                    return (location) => { setX2((location.X - MarkerWidth).Clamp(0, size.Width)); };
                case 3:
                    return (location) => { setY1(location.Y.Clamp(0, size.Height)); };
                case 4:
                    return (location) => { setY2(location.Y.Clamp(0, size.Height)); };
            }
            return null;
        }

        internal static System.Windows.Forms.Cursor SetCursor(Point e, int x1, int y1, int x2, int y2)
        {
            switch (HitCursor(e, x1, y1, x2, y2))
            {
                case 1:
                case 2:
                    return System.Windows.Forms.Cursors.VSplit;
                case 3:
                case 4:
                    return System.Windows.Forms.Cursors.HSplit;
            }
            return System.Windows.Forms.Cursors.Default;
        }
    }
}
