/*
 * Builds one group column. The constructor names the panel after the group, which lets the
 * container find it, and puts a header readout for the group first. Add then appends one readout
 * per property. Status and refresh events from every child are re-raised by this panel.
 */
using System;
using System.Windows.Forms;

namespace ScopeViewer
{
    public class ReadoutGroupPanel : ReadoutPanelBase
    {
        public ReadoutGroupPanel(string group, ArgbSetup setup)
        {
            Name = group;
            ReadoutItem readout = new ReadoutItem(group, setup);
            readout.StatusMessageChanged += new EventHandler<StatusEventArgs>(panel_StatusMessageChanged);
            readout.RefreshPerformClick += new EventHandler(OnRefreshPerformClick);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Margin = new Padding(0);
            // This is the base default width; the container sets ItemWidth afterwards, and that
            // value is passed down to each child.
            readout.Width = ItemWidth;
            Controls.Add(readout);
            Margin = new Padding(1, 0, 1, 0);
        }

        private void panel_StatusMessageChanged(object sender, StatusEventArgs e)
        {
            OnStatusMessageChanged(e);
        }

        public override void Add(ItemInfo item, ArgbSetup setup)
        {
            var control = new ReadoutItemEx(item, setup);
            control.StatusMessageChanged += new EventHandler<StatusEventArgs>(panel_StatusMessageChanged);
            control.RefreshPerformClick += new EventHandler(OnRefreshPerformClick);
            control.ContextMenuStrip = ContextMenuStrip;
            control.Width = ItemWidth;
            Controls.Add(control);
        }

        public override void UpdateValues()
        {
            foreach (var item in Controls)
            {
                // Controls that are not ReadoutItem are skipped.
                var control = item as ReadoutItem;

                if (control != null)
                    control.UpdateValue();
            }
        }

        public override void UpdateValues(ArgbSetup setup)
        {
            foreach (var item in Controls)
            {
                var readoutItem = item as ReadoutItem;

                if (readoutItem != null)
                    readoutItem.UpdateValues(setup);
            }
        }
    }
}
