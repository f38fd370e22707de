/*
 * Lays out property readouts and method buttons in wrapping columns. Properties go into a group
 * panel that is created the first time its group is seen and found again by name; methods become
 * buttons. Value refreshes are passed to every group panel. The mouse handlers let the user drag
 * the empty strip just right of a column to resize all items: mouse down records a scale factor
 * and captures the mouse, each move sets ItemWidth from it, and mouse up ends the drag.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ScopeViewer
{
    public class ReadoutContainerPanel : ReadoutPanelBase
    {
        private int paddingWidth = 2;
        private decimal factor = 1;
        private bool moving;

        public override void Add(ItemInfo item, ArgbSetup setup)
        {
            if (item.Info.MemberType == MemberTypes.Property)
            {
                ReadoutGroupPanel readoutPanel;

                // Group panels are found by control name, and the group panel's constructor sets
                // its name to the group string, so each group gets one panel.
                if (!Controls.ContainsKey(item.Group))
                {
                    readoutPanel = new ReadoutGroupPanel(item.Group, setup);
                    // Child events are relayed so listeners only need to subscribe to this
                    // container.
                    readoutPanel.StatusMessageChanged += new EventHandler<StatusEventArgs>(panel_StatusMessageChanged);
                    readoutPanel.RefreshPerformClick += new EventHandler(OnRefreshPerformClick);
                    readoutPanel.ContextMenuStrip = ContextMenuStrip;
                    readoutPanel.ItemWidth = ItemWidth;
                    Controls.Add(readoutPanel);
                }
                else
                {
                    // The as cast gives null when a control of another type has that name, and the
                    // null check below then drops the item.
                    readoutPanel = Controls[item.Group] as ReadoutGroupPanel;
                }

                if (readoutPanel != null)
                {
                    readoutPanel.Add(item, setup);
                }
            }
            else if (item.Info.MemberType == MemberTypes.Method)
            {
                if (!Controls.ContainsKey(item.Path))
                {
                    MethodButton button = new MethodButton(item);
                    button.ContextMenuStrip = ContextMenuStrip;
                    button.Width = ItemWidth;
                    Controls.Add(button);
                }
            }
        }

        private void panel_StatusMessageChanged(object sender, StatusEventArgs e)
        {
            OnStatusMessageChanged(e);
        }

        public override void UpdateValues()
        {
            foreach (var item in Controls)
            {
                var readoutPanel = item as ReadoutGroupPanel;

                if (readoutPanel != null)
                    readoutPanel.UpdateValues();
            }
        }

        public override void UpdateValues(ArgbSetup setup)
        {
            foreach (var item in Controls)
            {
                var readoutPanel = item as ReadoutGroupPanel;

                if (readoutPanel != null)
                    readoutPanel.UpdateValues(setup);
            }
        }

        /// <summary>
        /// True only when the pointer is over padding with no child under it, but a child lies
        /// paddingWidth pixels to the left, that is, just past a column's right side.
        /// </summary>
        private bool IsRightEdge(MouseEventArgs e)
        {
            if (e.X == 0)
                return false;

            if (GetChildAtPoint(new Point(e.X, e.Y)) != null)
                return false;

            return GetChildAtPoint(new Point(e.X - paddingWidth, e.Y)) != null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (IsRightEdge(e))
            {
                Cursor = Cursors.VSplit;
            }
            else if (moving)
            {
                // Clamps the pointer to the panel so dragging outside cannot grow items past the
                // panel width.
                int x = e.X > Width ? Width : e.X;
                // With factor 0.5 and padding 2, a pointer at x = 324 gives 0.5 * 324 - 2 = 160.
                ItemWidth = (int)(factor * x - paddingWidth);
            }
            else
            {
                Cursor = Cursors.Default;
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // During a drag the split cursor stays even when the pointer leaves the panel.
            if (!moving)
                Cursor = Cursors.Default;

            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (IsRightEdge(e))
            {
                // The factor turns the pointer position into a width for the column that was
                // grabbed. With ItemWidth 150 and padding 2, pressing at x = 304, the right edge
                // of the second column, gives 152 / 304 = 0.5.
                factor = (ItemWidth + paddingWidth) / (decimal)e.X;
                // Capturing the mouse keeps move and up events coming while the pointer is outside
                // the panel.
                Capture = true;
                moving = true;
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (moving)
            {
                Capture = false;
                moving = false;
            }

            base.OnMouseUp(e);
        }
    }
}
