/*
 * Shared base for the readout panels. It flows children top-down and wraps them into columns, and
 * holds an item width that is kept at or above a minimum and pushed down to every child. Nested
 * panels receive the width through their own ItemWidth. It also relays status and refresh events
 * and offers helpers to remove or reorder children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ScopeViewer
{
    public abstract class ReadoutPanelBase : FlowLayoutPanel
    {
        private int itemWidth = 150;

        public ReadoutPanelBase()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = true;
            MinimumItemWidth = 100;
        }

        public abstract void Add(ItemInfo item, ArgbSetup setup);

        public abstract void UpdateValues();

        public abstract void UpdateValues(ArgbSetup setup);

        public int MinimumItemWidth { get; set; }

        public int ItemWidth
        {
            get
            {
                return itemWidth;
            }
            set
            {
                if (itemWidth != value)
                {
                    // The check against the old width runs before clamping. With minimum 100, a
                    // request of 50 becomes 100.
                    if (value < MinimumItemWidth)
                        value = MinimumItemWidth;

                    itemWidth = value;
                    // Layout is suspended so the flow panel lays out once after all widths change,
                    // not once per child.
                    SuspendLayout();

                    foreach (Control control in Controls)
                    {
                        if (control is ReadoutPanelBase)
                            ((ReadoutPanelBase)control).ItemWidth = itemWidth;
                        else
                            control.Width = itemWidth;
                    }

                    ResumeLayout();
                }
            }
        }

        public event EventHandler<StatusEventArgs> StatusMessageChanged;

        protected void OnStatusMessageChanged(StatusEventArgs e)
        {
            if (StatusMessageChanged != null)
                StatusMessageChanged(this, e);
        }

        public event EventHandler RefreshPerformClick;

        /// <summary>
        /// The original sender is passed on, not this panel, so handlers see which item asked for a
        /// refresh.
        /// </summary>
        protected void OnRefreshPerformClick(object sender, EventArgs e)
        {
            if (RefreshPerformClick != null)
                RefreshPerformClick(sender, e);
        }

        public virtual void Remove(Control control)
        {
            if (Controls.Contains(control))
            {
                // The shared context menu is detached before removal so the removed control no
                // longer references it.
                control.ContextMenuStrip = null;
                Controls.Remove(control);
            }
        }

        public virtual void MoveUp(Control control, int minIndex)
        {
            // minIndex keeps the leading controls in place. For a control at index 1 with minIndex
            // 1, newIndex is 0 and nothing moves.
            int newIndex = Controls.IndexOf(control) - 1;

            if (newIndex >= minIndex && newIndex < Controls.Count)
                Controls.SetChildIndex(control, newIndex);
        }

        public virtual void MoveDown(Control control, int minIndex)
        {
            int newIndex = Controls.IndexOf(control) + 1;

            if (newIndex >= minIndex && newIndex < Controls.Count)
                Controls.SetChildIndex(control, newIndex);
        }
    }
}
