using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace MaskCreator
{
    /// <summary>
    /// One mask drawn as a closed outline. Its index is the slot it fills in every MaskArea. Each
    /// edit made with history raises HistoryItemCreated with the item that undoes it.
    /// </summary>
    public class VectorSource
    {
        /// <summary>
        /// Stands for "no mask selected"; it has no points and fills no slot.
        /// </summary>
        public static readonly VectorSource Empty = new VectorSource(-1);

        private readonly List<VectorPoint> points = new List<VectorPoint>();

        public VectorSource(int maskIndex)
        {
            MaskIndex = maskIndex;
        }

        public event EventHandler<HistoryItemEventArgs> HistoryItemCreated;

        public int MaskIndex { get; private set; }

        public int Count
        {
            get { return points.Count; }
        }

        public VectorPoint[] VectorPoints
        {
            get { return points.ToArray(); }
        }

        public VectorPoint[] SelectedPoints
        {
            get { return points.Where(p => p.Selected).ToArray(); }
        }

        public Point[] Points
        {
            get { return points.Select(p => p.Location).ToArray(); }
        }

        /// <summary>
        /// Replaces the outline. With history false (a loaded file) nothing is recorded; with
        /// history the source is expected to be empty, as undo empties it again.
        /// </summary>
        public void New(Point[] locations, bool history)
        {
            points.Clear();
            points.AddRange(locations.Select(p => new VectorPoint(p)));
            Record(history, () => new NewHistoryItem(MaskIndex, VectorPoints));
        }

        public void Insert(int index, Point location, bool history)
        {
            var point = new VectorPoint(location);
            points.Insert(index, point);
            Record(history, () => new InsertHistoryItem(MaskIndex, index, point));
        }

        public void Move(VectorPoint[] moved, Point offset, bool history)
        {
            foreach (var point in moved)
            {
                point.Location = new Point(point.Location.X + offset.X, point.Location.Y + offset.Y);
            }
            Record(history, () => new MoveHistoryItem(MaskIndex, offset, moved));
        }

        public void Remove(VectorPoint[] removed, bool history)
        {
            int[] indices = removed.Select(p => points.IndexOf(p)).OrderBy(i => i).ToArray();
            VectorPoint[] ordered = indices.Select(i => points[i]).ToArray();
            points.RemoveAll(p => removed.Contains(p));
            Record(history, () => new RemoveHistoryItem(MaskIndex, indices, ordered));
        }

        /// <summary>
        /// Turns the outline upside down around the middle line (y = 256).
        /// </summary>
        public void Flip()
        {
            foreach (var point in points)
            {
                point.Location = new Point(point.Location.X, MaskCreatorPanel.MaskHeight - point.Location.Y);
            }
        }

        /// <summary>
        /// Reverts (undo) or repeats (redo) an item this source recorded.
        /// </summary>
        public void Apply(HistoryItem item, bool undo)
        {
            switch (item)
            {
                case NewHistoryItem n:
                    points.Clear();
                    if (!undo)
                        points.AddRange(n.VectorPoints);
                    break;
                case InsertHistoryItem i:
                    if (undo)
                        points.RemoveAt(i.Index);
                    else
                        points.Insert(i.Index, i.VectorPoint);
                    break;
                case MoveHistoryItem m:
                    Move(m.VectorPoints, undo ? new Point(-m.Location.X, -m.Location.Y) : m.Location, false);
                    break;
                case RemoveHistoryItem r:
                    if (undo)
                    {
                        for (int k = 0; k < r.Indices.Length; k++)
                            points.Insert(r.Indices[k], r.VectorPoints[k]);
                    }
                    else
                    {
                        Remove(r.VectorPoints, false);
                    }
                    break;
                case FlipHistoryItem _:
                    Flip();
                    break;
            }
        }

        public void Select(bool selected)
        {
            points.ForEach(p => p.Selected = selected);
        }

        /// <summary>
        /// Index of the vertex within distance of location, or -1.
        /// </summary>
        public int HitTest(Point location, int distance)
        {
            return points.FindIndex(p => Math.Abs(p.Location.X - location.X) <= distance &&
                Math.Abs(p.Location.Y - location.Y) <= distance);
        }

        public bool Contains(Point location)
        {
            if (points.Count < 3)
            {
                return false;
            }
            using (var path = new GraphicsPath())
            {
                path.AddPolygon(Points);
                return path.IsVisible(location);
            }
        }

        /// <summary>
        /// Index at which a vertex placed at location goes: after the nearer end of the edge
        /// closest to it.
        /// </summary>
        public int InsertIndex(Point location)
        {
            int best = points.Count;
            double bestDistance = double.MaxValue;
            for (int i = 0; i < points.Count; i++)
            {
                Point a = points[i].Location;
                Point b = points[(i + 1) % points.Count].Location;
                double distance = Distance(a, location) + Distance(location, b) - Distance(a, b);
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = i + 1;
                }
            }
            return best;
        }

        /// <summary>
        /// Writes this outline into slot MaskIndex of each column it covers: the highest and lowest
        /// point of the outline in that column, converted to instrument values.
        /// </summary>
        public void Rasterize(MaskArea[] areas)
        {
            int[] top = Enumerable.Repeat(int.MaxValue, areas.Length).ToArray();
            int[] bottom = Enumerable.Repeat(int.MinValue, areas.Length).ToArray();
            for (int i = 0; i < points.Count; i++)
            {
                Point a = points[i].Location;
                Point b = points[(i + 1) % points.Count].Location;
                int last = Math.Min(Math.Max(a.X, b.X), areas.Length - 1);
                for (int x = Math.Max(Math.Min(a.X, b.X), 0); x <= last; x++)
                {
                    int y1 = a.X == b.X ? a.Y : Interpolate(a, b, x);
                    int y2 = a.X == b.X ? b.Y : y1;
                    top[x] = Math.Min(top[x], Math.Min(y1, y2));
                    bottom[x] = Math.Max(bottom[x], Math.Max(y1, y2));
                }
            }
            for (int x = 0; x < areas.Length; x++)
            {
                if (top[x] <= bottom[x])
                {
                    areas[x][MaskIndex].Ymax = MaskPoint.MaskYConv(top[x]);
                    areas[x][MaskIndex].Ymin = MaskPoint.MaskYConv(bottom[x]);
                }
            }
        }

        /// <summary>
        /// y of the line a-b at column x, rounded half up. The result does not depend on the order
        /// of a and b, so an outline read back from columns rasterizes to the same columns.
        /// </summary>
        public static int Interpolate(Point a, Point b, int x)
        {
            if (a.X > b.X)
            {
                Point c = a; a = b; b = c;
            }
            long den = b.X - a.X;
            long num = (long)a.Y * den + (long)(b.Y - a.Y) * (x - a.X);
            return (int)Math.Floor((2.0 * num + den) / (2.0 * den));
        }

        private static double Distance(Point a, Point b)
        {
            return Math.Sqrt((double)(a.X - b.X) * (a.X - b.X) + (double)(a.Y - b.Y) * (a.Y - b.Y));
        }

        private void Record(bool history, Func<HistoryItem> item)
        {
            if (history)
            {
                HistoryItemCreated?.Invoke(this, new HistoryItemEventArgs(item()));
            }
        }
    }
}
