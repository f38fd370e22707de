/*
 * Edits the outlines of one mask document with the mouse and the Edit commands, and paints them
 * over the columns they produce. Each outline reports its recorded edits through
 * HistoryItemCreated. The constructor routes these into one shared History. Undo and Redo hand
 * each item back to the outline with the same MaskIndex, or to all outlines when the index is
 * below zero. MaskAreas rasterizes the outlines afresh on each read, so painting, Save and the
 * transfer always see the current shape. AddPoint and AddMask only arm a Mode that the next
 * OnMouseDown consumes. A drag moves vertices unrecorded until OnMouseUp records the whole move as
 * one step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace MaskCreator
{
    /// <summary>
    /// Drawing area of one mask document: 10 x 8 divisions of 50 x 64 pixels (x 0..500, y
    /// 0..512), drawn 4 pixels in from the panel's edge. It holds four masks, each an outline
    /// (VectorSource) that becomes one slot of every column (MaskArea).
    /// </summary>
    public class MaskCreatorPanel : MaskPanel
    {
        public const int MaskWidth = 500;
        public const int MaskHeight = 512;
        /// <summary>
        /// Offset of the mask area inside the panel. Both ToMask and OnPaint use it so that clicks
        /// and drawing line up.
        /// </summary>
        private const int Border = 4;

        /// <summary>
        /// Enabled state of the editing commands.
        /// </summary>
        public struct MenuInfo
        {
            public bool CanUndo, CanRedo, CanCut, CanCopy, CanPaste, CanDelete;
            public bool CanAddPoint, CanAddMask, CanFlip, CanSelectAll;
        }

        /// <summary>
        /// One undo and redo list for all outlines. Items come from the outlines' events and, for
        /// Flip, directly.
        /// </summary>
        private readonly History history = new History();
        /// <summary>
        /// SelectedIndex is the vertex anchoring the current drag, or -1 when a press started no
        /// drag. From is the press location in mask coordinates.
        /// </summary>
        private readonly MouseInfo mouseInfo = new MouseInfo();
        private readonly VectorSource[] vectorSources;
        /// <summary>
        /// Offset already applied to the dragged vertices during the current drag but not yet
        /// recorded. Point.Empty when no drag is pending.
        /// </summary>
        private Point moved;
        private bool changed;
        private Color gridColor = Color.Orange;
        private Color markerColor = Color.Green;
        private int markerSize = 8;
        private Color maskColor = Color.Blue;
        private Size minorGridSpacing = new Size(10, 16);
        private Mode mode = Mode.Normal;
        private Color selectedMarkerColor = Color.Red;
        /// <summary>
        /// -1 means no outline is selected. The SelectedMaskIndex setter keeps it in
        /// -1..vectorSources.Length-1.
        /// </summary>
        private int selectedMaskIndex = -1;
        private bool showMinorGrid;
        private bool snapToMinorGrid;
        private Color vectorColor = Color.Green;

        public MaskCreatorPanel()
        {
            // Each outline gets its array index as its mask index. Apply and SelectedMaskIndex
            // rely on the two matching.
            vectorSources = Enumerable.Range(0, Setup.Masks).Select(i => new VectorSource(i)).ToArray();
            foreach (var source in vectorSources)
            {
                // Every recorded edit of any outline lands in the shared history and marks the
                // document changed. The Changed setter also repaints.
                source.HistoryItemCreated += (s, e) =>
                {
                    history.Add(e.Item);
                    Changed = true;
                };
            }
        }

        public event EventHandler<EventArgs> SelectedMaskIndexChanged;
        public event EventHandler<StatusMessageChangedEventArgs> StatusMessageChanged;

        #region Properties

        [Browsable(false)]
        public VectorSource[] VectorSources
        {
            get { return vectorSources; }
        }

        /// <summary>
        /// The columns computed from the four outlines.
        /// </summary>
        [Browsable(false)]
        public MaskArea[] MaskAreas
        {
            get
            {
                // A new array is built on every read: one MaskArea per column. Each outline then
                // fills its own part of the same columns.
                var areas = Enumerable.Range(0, Setup.Columns).Select(x => new MaskArea(x)).ToArray();
                foreach (var source in vectorSources)
                {
                    source.Rasterize(areas);
                }
                return areas;
            }
        }

        public bool Changed
        {
            get { return changed; }
            set { changed = value; Invalidate(); }
        }

        public Color GridColor
        {
            get { return gridColor; }
            set { gridColor = value; Invalidate(); }
        }

        public Color MarkerColor
        {
            get { return markerColor; }
            set { markerColor = value; Invalidate(); }
        }

        public int MarkerSize
        {
            get { return markerSize; }
            set { markerSize = value; Invalidate(); }
        }

        public Color MaskColor
        {
            get { return maskColor; }
            set { maskColor = value; Invalidate(); }
        }

        public Size MinorGridSpacing
        {
            get { return minorGridSpacing; }
            set { minorGridSpacing = value; Invalidate(); }
        }

        public Mode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                // No repaint is needed because only the cursor changes. The cross shows that the
                // next click places a point or a mask.
                Cursor = mode == Mode.Normal ? Cursors.Default : Cursors.Cross;
            }
        }

        public Color SelectedMarkerColor
        {
            get { return selectedMarkerColor; }
            set { selectedMarkerColor = value; Invalidate(); }
        }

        /// <summary>
        /// Index of the selected mask, -1 when none is selected.
        /// </summary>
        public int SelectedMaskIndex
        {
            get { return selectedMaskIndex; }
            set
            {
                // Only -1 or a valid outline index is accepted.
                if (value < -1 || value >= vectorSources.Length)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (selectedMaskIndex != value)
                {
                    // Leaving an outline clears its vertex selection. The newly selected outline's
                    // vertices are left as they are, and assigning the current value does nothing
                    // and raises no event.
                    if (selectedMaskIndex >= 0)
                    {
                        vectorSources[selectedMaskIndex].Select(false);
                    }
                    selectedMaskIndex = value;
                    Invalidate();
                    SelectedMaskIndexChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool ShowMinorGrid
        {
            get { return showMinorGrid; }
            set { showMinorGrid = value; Invalidate(); }
        }

        public bool SnapToMinorGrid
        {
            get { return snapToMinorGrid; }
            // Snapping affects only later mouse input, not the picture, so there is no Invalidate.
            set { snapToMinorGrid = value; }
        }

        public Color VectorColor
        {
            get { return vectorColor; }
            set { vectorColor = value; Invalidate(); }
        }

        private VectorSource Selected
        {
            // Returns VectorSource.Empty when nothing is selected, so callers read Selected
            // without a null check.
            get { return selectedMaskIndex >= 0 ? vectorSources[selectedMaskIndex] : VectorSource.Empty; }
        }

        private VectorSource FirstEmpty
        {
            // Null once every outline has points. Paste and AddMask need a free outline.
            get { return vectorSources.FirstOrDefault(s => s.Count == 0); }
        }

        #endregion

        #region Commands

        public void GetMenuStatus(out MenuInfo info)
        {
            // selected: the selected outline has points. any: at least one outline has points.
            bool selected = Selected.Count > 0;
            bool any = vectorSources.Any(s => s.Count > 0);
            info = new MenuInfo
            {
                CanUndo = history.IsUndoItemsExist,
                CanRedo = history.IsRedoItemsExist,
                CanCut = selected,
                CanCopy = selected,
                CanPaste = FirstEmpty != null,
                CanDelete = selected,
                CanAddPoint = selected,
                CanAddMask = FirstEmpty != null,
                CanFlip = any,
                CanSelectAll = any,
            };
        }

        /// <summary>
        /// Writes the mask file (Setup). The file's exceptions reach the caller.
        /// </summary>
        public void Save(string fileName)
        {
            // The columns and each outline's points go to Setup in index order.
            Setup.Save(out byte[] data, MaskAreas, vectorSources.Select(s => s.Points).ToArray());
            File.WriteAllBytes(fileName, data);
            // Reached only when the write succeeded. If WriteAllBytes throws, Changed stays true.
            Changed = false;
        }

        /// <summary>
        /// The clipboard carries the selected outline as text, "x,y" pairs separated by blanks.
        /// </summary>
        public void Copy()
        {
            if (Selected.Count > 0)
            {
                // For example, vertices (0,0) and (10,16) give "0,0 10,16".
                Clipboard.SetText(string.Join(" ", Selected.Points.Select(p => p.X + "," + p.Y)));
            }
        }

        public void Cut()
        {
            if (Selected.Count > 0)
            {
                Copy();
                // Removes every vertex, not just the selected ones, so the outline becomes empty
                // and can be reused by Paste or AddMask.
                Selected.Remove(Selected.VectorPoints, true);
            }
        }

        /// <summary>
        /// Puts the outline on the clipboard into the first empty mask and selects it.
        /// </summary>
        public void Paste()
        {
            var source = FirstEmpty;
            if (source == null || !Clipboard.ContainsText())
            {
                return;
            }
            try
            {
                // Split with a null separator splits on any whitespace. Each pair is split on
                // commas, and only the first two parts are used, so "1,2,3" gives (1,2). Clamp
                // pulls points into the area, so "600,-5" becomes (500,0). Text that is not a
                // number, a number too large for int, or a pair without a comma throws before New
                // runs, and the outline stays untouched.
                var points = Clipboard.GetText().Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                    .Select(pair => pair.Split(','))
                    .Select(xy => Clamp(new Point(int.Parse(xy[0]), int.Parse(xy[1])))).ToArray();
                if (points.Length > 0)
                {
                    // The pasted outline is selected with all its vertices, ready to be dragged as
                    // a whole.
                    source.New(points, true);
                    SelectedMaskIndex = source.MaskIndex;
                    source.Select(true);
                }
            }
            catch (FormatException) { }
            catch (OverflowException) { }
            catch (IndexOutOfRangeException) { }
        }

        /// <summary>
        /// Removes the selected vertices, or the whole selected mask when none is selected.
        /// </summary>
        public void Delete()
        {
            // Nothing to remove when the selected outline has no points, or when no outline is
            // selected.
            if (Selected.Count == 0)
            {
                return;
            }
            var removed = Selected.SelectedPoints;
            Selected.Remove(removed.Length > 0 ? removed : Selected.VectorPoints, true);
        }

        /// <summary>
        /// The next click inserts a vertex into the selected mask.
        /// </summary>
        public void AddPoint()
        {
            if (Selected.Count > 0)
            {
                // Only arms the mode. OnMouseDown inserts the point and returns to Normal.
                Mode = Mode.AddPoint;
            }
        }

        /// <summary>
        /// The next click places a new mask, two minor grid steps wide and high.
        /// </summary>
        public void AddMask()
        {
            if (FirstEmpty != null)
            {
                Mode = Mode.AddMask;
            }
        }

        /// <summary>
        /// Turns all masks upside down; one undo step (its mask index is -1, for all).
        /// </summary>
        public void Flip()
        {
            foreach (var source in vectorSources)
            {
                // The single FlipHistoryItem below is recorded with index -1, so Apply hands it
                // back to every outline on undo and redo.
                source.Flip();
            }
            history.Add(new FlipHistoryItem(-1));
            Changed = true;
        }

        /// <summary>
        /// Selects every vertex of the selected mask, or of the first mask when none is selected.
        /// </summary>
        public void SelectAll()
        {
            if (Selected.Count == 0)
            {
                // Picks the first outline in index order that has points. If all are empty,
                // nothing is selected.
                var first = vectorSources.FirstOrDefault(s => s.Count > 0);
                if (first == null)
                {
                    return;
                }
                SelectedMaskIndex = first.MaskIndex;
            }
            Selected.Select(true);
            Invalidate();
        }

        public void Undo()
        {
            // GetUndoItem and GetRedoItem may return null when there is nothing to do, and Apply
            // then returns at once.
            Apply(history.GetUndoItem(), true);
        }

        public void Redo()
        {
            Apply(history.GetRedoItem(), false);
        }

        private void Apply(HistoryItem item, bool undo)
        {
            if (item == null)
            {
                return;
            }
            // An index below zero, as recorded by Flip, reaches all outlines. Otherwise only the
            // outline with the same index is changed.
            foreach (var source in vectorSources.Where(s => item.MaskIndex < 0 || s.MaskIndex == item.MaskIndex))
            {
                source.Apply(item, undo);
            }
            // Set after every undo or redo, even one that returns to the saved state.
            Changed = true;
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Converted to mask coordinates and clamped, so a press in the border lands on the
            // area's edge.
            Point location = ToMask(e.Location);
            switch (Mode)
            {
                case Mode.AddMask:
                    var source = FirstEmpty;
                    if (source != null)
                    {
                        // The new mask is a rectangle two steps wide and high around the snapped
                        // press point. Its corners are clamped one by one. With spacing 10 x 16
                        // and snapping on, a press at (3,5) snaps to (0,0), and the corners
                        // (-10,-16), (10,-16), (10,16), (-10,16) become (0,0), (10,0), (10,16),
                        // (0,16).
                        Point c = Snap(location);
                        int w = minorGridSpacing.Width, h = minorGridSpacing.Height;
                        source.New(new[] { new Point(c.X - w, c.Y - h), new Point(c.X + w, c.Y - h),
                            new Point(c.X + w, c.Y + h), new Point(c.X - w, c.Y + h) }.Select(Clamp).ToArray(), true);
                        SelectedMaskIndex = source.MaskIndex;
                    }
                    // The mode ends even when no free outline was left, so a single click always
                    // leaves AddMask.
                    Mode = Mode.Normal;
                    return;
                case Mode.AddPoint:
                    if (Selected.Count > 0)
                    {
                        Point p = Snap(location);
                        // InsertIndex picks the position in the outline for the snapped point.
                        Selected.Insert(Selected.InsertIndex(p), p, true);
                    }
                    Mode = Mode.Normal;
                    return;
            }

            // Normal: a vertex of the selected mask first, then of the others, then the inside of
            // a mask (which selects all of its vertices), else nothing.
            mouseInfo.SelectedIndex = -1;
            // OrderBy keeps equal keys in order, so the selected outline is tested first and then
            // the others by index. The hit radius is half the marker size: 4 pixels with the
            // default of 8.
            var hitSource = vectorSources.OrderBy(s => s == Selected ? 0 : 1)
                .FirstOrDefault(s => s.HitTest(location, markerSize / 2) >= 0);
            if (hitSource != null)
            {
                int hit = hitSource.HitTest(location, markerSize / 2);
                SelectedMaskIndex = hitSource.MaskIndex;
                var point = hitSource.VectorPoints[hit];
                // With Control held, the vertex is toggled. A plain click on an unselected vertex
                // makes it the only selected one. A plain click on a selected vertex keeps the
                // group, so the drag moves them all.
                if ((ModifierKeys & Keys.Control) != 0)
                {
                    point.Selected = !point.Selected;
                }
                else if (!point.Selected)
                {
                    hitSource.Select(false);
                    point.Selected = true;
                }
                // A vertex just taken out of the selection does not drag the others.
                mouseInfo.SelectedIndex = point.Selected ? hit : -1;
            }
            else
            {
                var inside = vectorSources.FirstOrDefault(s => s.Contains(location));
                // A click outside every outline selects none, which also clears the vertex
                // selection of the previously selected outline.
                SelectedMaskIndex = inside != null ? inside.MaskIndex : -1;
                if (inside != null)
                {
                    inside.Select(true);
                    // Vertex 0 anchors the drag of the whole outline, since all its vertices are
                    // selected.
                    mouseInfo.SelectedIndex = 0;
                }
            }
            mouseInfo.From = location;
            // Starts a fresh drag with nothing applied yet.
            moved = Point.Empty;
            Invalidate();
        }

        /// <summary>
        /// Drags the selected vertices; the vertex under the pointer snaps to the minor grid and
        /// no vertex leaves the area. The move is recorded once, when the button is released.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Point location = ToMask(e.Location);
            // The status bar shows X as is and Y after MaskYConv.
            StatusMessageChanged?.Invoke(this, new StatusMessageChangedEventArgs(
                string.Format("{0}, {1}", location.X, MaskPoint.MaskYConv(location.Y))));
            // A drag needs the left button, an anchor vertex from OnMouseDown, and Normal mode.
            if (e.Button != MouseButtons.Left || mouseInfo.SelectedIndex < 0 || Mode != Mode.Normal)
            {
                return;
            }
            var selected = Selected.SelectedPoints;
            if (selected.Length == 0)
            {
                return;
            }
            // start is the anchor's position before the drag: its current location minus the
            // offset already applied.
            Point start = Selected.VectorPoints[mouseInfo.SelectedIndex].Location;
            start.Offset(-moved.X, -moved.Y);
            Point target = Snap(new Point(start.X + location.X - mouseInfo.From.X, start.Y + location.Y - mouseInfo.From.Y));
            int dx = target.X - start.X, dy = target.Y - start.Y;
            // The offset is clamped so that every selected vertex, measured from its position
            // before the drag, stays within 0..MaskWidth and 0..MaskHeight. For example, with
            // snapping at 10, anchor (100,100) and pointer moved by 7 to the right, the snapped
            // target gives dx 10. If the rightmost selected vertex was at 495, dx is cut to 5.
            dx = Math.Max(dx, -selected.Min(p => p.Location.X - moved.X));
            dx = Math.Min(dx, MaskWidth - selected.Max(p => p.Location.X - moved.X));
            dy = Math.Max(dy, -selected.Min(p => p.Location.Y - moved.Y));
            dy = Math.Min(dy, MaskHeight - selected.Max(p => p.Location.Y - moved.Y));
            // Only the difference from the offset already applied is moved, unrecorded. A pointer
            // moving back to the press point returns the vertices there.
            Selected.Move(selected, new Point(dx - moved.X, dy - moved.Y), false);
            moved = new Point(dx, dy);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (moved != Point.Empty)
            {
                var selected = Selected.SelectedPoints;
                // The live offset is undone unrecorded and then applied again as one recorded
                // move. The history gets a single step for the whole drag, and undo restores the
                // positions from before it.
                Selected.Move(selected, new Point(-moved.X, -moved.Y), false);
                Selected.Move(selected, moved, true);
                moved = Point.Empty;
            }
            mouseInfo.SelectedIndex = -1;
        }

        private Point ToMask(Point location)
        {
            // Inverse of the Border translation in OnPaint.
            return Clamp(new Point(location.X - Border, location.Y - Border));
        }

        private static Point Clamp(Point p)
        {
            return new Point(Math.Max(0, Math.Min(MaskWidth, p.X)), Math.Max(0, Math.Min(MaskHeight, p.Y)));
        }

        private Point Snap(Point p)
        {
            // Off, or with a spacing that is not positive, the point passes through unchanged,
            // which also avoids dividing by zero.
            if (!snapToMinorGrid || minorGridSpacing.Width <= 0 || minorGridSpacing.Height <= 0)
            {
                return p;
            }
            int w = minorGridSpacing.Width, h = minorGridSpacing.Height;
            // Rounds to the nearest multiple, with halves rounding up: with width 10, x 14 gives
            // 10 and x 15 gives 20. Callers pass clamped, non-negative points. Rounding can pass
            // the edge, as y 512 with height 32 gives 528, so the result is clamped again.
            return Clamp(new Point((p.X + w / 2) / w * w, (p.Y + h / 2) / h * h));
        }

        #endregion

        #region Paint

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // From here on, drawing uses mask coordinates directly.
            g.TranslateTransform(Border, Border);

            using (var brush = new SolidBrush(maskColor))
            {
                // Each valid slot of a column becomes a one-pixel-wide bar from MaskYConv(Ymax) to
                // MaskYConv(Ymin), both ends included.
                foreach (var area in MaskAreas)
                {
                    for (int i = 0; i < area.Length; i++)
                    {
                        if (area[i].IsValidY)
                        {
                            int top = MaskPoint.MaskYConv(area[i].Ymax);
                            g.FillRectangle(brush, area.X, top, 1, MaskPoint.MaskYConv(area[i].Ymin) - top + 1);
                        }
                    }
                }
            }

            using (var pen = new Pen(gridColor))
            {
                if (showMinorGrid && minorGridSpacing.Width > 0 && minorGridSpacing.Height > 0)
                {
                    pen.DashStyle = DashStyle.Dot;
                    // Minor lines start one step in and stop before the edge. The major lines
                    // drawn next cover 0 and the far edges.
                    for (int x = minorGridSpacing.Width; x < MaskWidth; x += minorGridSpacing.Width)
                        g.DrawLine(pen, x, 0, x, MaskHeight);
                    for (int y = minorGridSpacing.Height; y < MaskHeight; y += minorGridSpacing.Height)
                        g.DrawLine(pen, 0, y, MaskWidth, y);
                    pen.DashStyle = DashStyle.Solid;
                }
                // Major lines every 50 pixels across and every 64 down, including 500 and 512, so
                // the area's frame is closed.
                for (int x = 0; x <= MaskWidth; x += MaskWidth / 10)
                    g.DrawLine(pen, x, 0, x, MaskHeight);
                for (int y = 0; y <= MaskHeight; y += MaskHeight / 8)
                    g.DrawLine(pen, 0, y, MaskWidth, y);
            }

            foreach (var source in vectorSources.Where(s => s.Count > 0))
            {
                // The selected outline is drawn two pixels wide. A polygon needs at least two
                // points, but single vertices still get markers below.
                using (var pen = new Pen(vectorColor, source == Selected ? 2 : 1))
                {
                    if (source.Count > 1)
                        g.DrawPolygon(pen, source.Points);
                }
                foreach (var point in source.VectorPoints)
                {
                    using (var brush = new SolidBrush(point.Selected ? selectedMarkerColor : markerColor))
                    {
                        // Markers are squares centred on their vertex, with selected vertices in
                        // their own colour.
                        g.FillRectangle(brush, point.Location.X - markerSize / 2, point.Location.Y - markerSize / 2,
                            markerSize, markerSize);
                    }
                }
            }
        }

        #endregion
    }
}
