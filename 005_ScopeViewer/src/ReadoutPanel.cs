/*
 * Hosts the readout list and turns item paths into rows. Each path is resolved against Setup with
 * ItemInfo.GetItemInfo and handed to the container panel with a color setup picked from the
 * setup's type. Paths arrive by drag and drop or AddRange and are filtered to those not already
 * shown and belonging to Setup. The context menu and EditSelectedControl move or remove the
 * focused row, group or method button, and every add, move or removal sets Changed. Status and
 * refresh events from the container are re-raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Controller;
using ScopeViewer.Properties;

namespace ScopeViewer
{
    public partial class ReadoutPanel : UserControl
    {
        public ReadoutPanel()
        {
            this.InitializeComponent();
            this.Setup = null;
            this.AllowDrop = true;

            this.readoutContainerPanel.StatusMessageChanged += readoutContainerPanel_StatusMessageChanged;
            this.readoutContainerPanel.RefreshPerformClick += readoutContainerPanel_RefreshPerformClick;
        }

        public int ItemWidth {
            get { return this.readoutContainerPanel.ItemWidth; }
            set { this.readoutContainerPanel.ItemWidth = value; }
        }

        private void readoutContainerPanel_RefreshPerformClick(object sender, EventArgs e) {
            // The original sender is passed on here, whereas status messages are re-raised with
            // this panel as sender.
            if (this.RefreshPerformClick != null) {
                this.RefreshPerformClick(sender, e);
            }
        }

        private void readoutContainerPanel_StatusMessageChanged(object sender, StatusEventArgs e) {
            this.OnStatusMessageChanged(e);
        }

        public void UpdateValues()
        {
            this.readoutContainerPanel.UpdateValues();
        }

        public void UpdateValues(ArgbSetup setup)
        {
            this.readoutContainerPanel.UpdateValues(setup);
        }

        #region handle drag and drop
        
        protected override void OnDragOver(DragEventArgs drgevent) {
            // Copy is offered only when the source allows copying, the data is a DragItemInfo[]
            // and at least one item passes the filter. Otherwise Effect is left as it was.
            if ((drgevent.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy && 
                drgevent.Data.GetDataPresent(typeof(DragItemInfo[])))
            {
                if (this.GetValidItems(drgevent).Count > 0) {
                    drgevent.Effect = DragDropEffects.Copy;
                }
            }

            base.OnDragOver(drgevent);
        }

        protected override void OnDragDrop(DragEventArgs drgevent) { 
            if (drgevent.Data.GetDataPresent(typeof(DragItemInfo[])) &&
                (drgevent.Effect & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                // Items are filtered again at drop time against the rows present now.
                List<DragItemInfo> dragItemInfoList = this.GetValidItems(drgevent);
                if (dragItemInfoList.Count > 0) {
                    foreach (DragItemInfo ditem in dragItemInfoList) {
                        this.Add(ditem.Path);
                    }
                }
            }

            base.OnDragDrop(drgevent);
        }

        private List<DragItemInfo> GetValidItems(DragEventArgs drgevent) 
        {
            DragItemInfo[] dragItemInfos = (DragItemInfo[])drgevent.Data.GetData(typeof(DragItemInfo[]));
            return this.GetValidItems(dragItemInfos);
        }

        private List<DragItemInfo> GetValidItems(DragItemInfo[] dragItemInfos)
        {
            return new List<DragItemInfo>(dragItemInfos).FindAll(delegate(DragItemInfo ditem) {
                // Kept are paths not already listed whose Root is this panel's Setup. All items
                // are filtered before any is added, so the same path twice in one array passes
                // twice.
                return (this.CanCopy(ditem.Path) && ditem.Root == this.Setup);
            });
        }

        public bool AddRange(DragItemInfo[] ditems) {
            List<DragItemInfo> dragItemInfoList = this.GetValidItems(ditems);
            if (dragItemInfoList.Count > 0) {
                foreach (DragItemInfo ditem in dragItemInfoList) {
                    this.Add(ditem.Path);
                }
                // Returns false after adding at least one item and true when nothing passed the
                // filter.
                return false;
            }

            return true;
        }

        #endregion

        public void Add(params String[] param) {
            foreach (String item in param) {
                // Paths that do not resolve against Setup are skipped without notice.
                ItemInfo info = ItemInfo.GetItemInfo(this.Setup, item); 
                if (info == null) {
                    continue;
                }

                ArgbSetup setup = null;
                // Scopes supply their own colors, and a TestInstrument gets default colors with
                // the four-channel table, which also wins if Setup is both. Any other setup passes
                // null, and the row uses default ArgbSetup colors.
                if (this.Setup is IScope) {
                    setup = (this.Setup as IScope).ArgbSetup;
                }
                if (this.Setup is TestInstrument) {
                    setup = new ArgbSetup();
                    setup.ChannelArgb = ArgbSetup.ChannelArgb4;
                }
                this.readoutContainerPanel.Add(info, setup);
                this.Changed = true;
            }
        }

        public void RemoveAll()
        {
            System.Windows.Forms.Control.ControlCollection ctrlCollection = this.readoutContainerPanel.Controls;
            // Walks backward because each removal shifts later indices. Only group panels are
            // removed, so method buttons remain.
            for (int i = ctrlCollection.Count - 1; i >= 0; i--) {
                Control ctrl = ctrlCollection[i];
                if (ctrl is ReadoutGroupPanel) {
                    this.readoutContainerPanel.Remove(ctrl);
                    this.Changed = true;
                }
            }
        }

        public List<String> Items
        {
            // Rebuilt on every read. It holds the paths of group rows that carry an ItemInfo,
            // which leaves out group titles, plus method button paths, in display order.
            get
            {
                List<String> paths = new List<String>();
                foreach (System.Windows.Forms.Control ctrl in this.readoutContainerPanel.Controls) {
                    if (ctrl is ReadoutGroupPanel) {
                        foreach (Control c in (ctrl as ReadoutGroupPanel).Controls) {
                            ReadoutItem ro = c as ReadoutItem;
                            if (ro != null && ro.ItemInfo != null) {
                                paths.Add(ro.ItemInfo.Path);
                            }
                        }
                    }
                    else if (ctrl is MethodButton) {
                        MethodButton mb = ctrl as MethodButton;
                        paths.Add(mb.ItemInfo.Path);
                    }
                }
                return paths;
            }
        }

        public ISetup Setup { get; set; }

        private bool CanCopy(String path) {
            // Each call rebuilds Items, so a path is copyable only when no current row or button
            // uses it.
            return !this.Items.Contains(path);
        }

        #region public methods to edit readout item

        public void EditSelectedControl(EditType type)
        {
            if (type == EditType.None) {
                return;
            }

            Control activeCtrl = this.ActiveItem;
            ReadoutItem readoutItem = activeCtrl as ReadoutItem;
            // Stage one handles a row inside a group. It moves or removes the row within the group
            // and clears activeCtrl so stage two does nothing, except after a removal that leaves
            // one control or fewer in the group.
            if (readoutItem != null) {
                Control parentCtrl = readoutItem.Parent;
                ReadoutGroupPanel groupPanel = parentCtrl as ReadoutGroupPanel;
                if (groupPanel != null) {
                    if (groupPanel.Controls.Count > 0) {
                        activeCtrl = null;
                        if (type == EditType.Remove) {
                            groupPanel.Remove(readoutItem);
                            // Example: a group holds a title and one row. Removing the row leaves
                            // a count of 1, so the group becomes activeCtrl and is removed in
                            // stage two.
                            if (groupPanel.Controls.Count <= 1) {
                                activeCtrl = groupPanel;
                            }
                        } else if (type == EditType.MoveUp) {
                            groupPanel.MoveUp(readoutItem, 1);
                        } else if (type == EditType.MoveDown) {
                            groupPanel.MoveDown(readoutItem, 1);
                        }
                        this.Changed = true;
                    }
                }
            }

            if (activeCtrl != null) {
                // Stage two moves or removes a whole group or method button within the container.
                // A plain row not inside a group reaches here but matches neither type and is left
                // alone.
                if (activeCtrl is ReadoutGroupPanel || activeCtrl is MethodButton) {
                    ReadoutContainerPanel parentCtrl = activeCtrl.Parent as ReadoutContainerPanel;
                    if (parentCtrl != null && parentCtrl.Controls.Count > 0) {
                        if (type == EditType.Remove) {
                            parentCtrl.Remove(activeCtrl);
                        } else if (type == EditType.MoveUp) {
                            parentCtrl.MoveUp(activeCtrl, 0);
                        } else if (type == EditType.MoveDown) {
                            parentCtrl.MoveDown(activeCtrl, 0);
                        }
                        this.Changed = true;
                    }
                }
            }
        }

        private Control ActiveItem {
            get { 
                // A focused group title stands for its whole group, so menu actions move or remove
                // the group rather than the title row.
                ReadoutItem item = this.ActiveControl as ReadoutItem;
                ReadoutGroupPanel groupPanel = null;
                if (item != null && item.IsGroupTitle) {
                    groupPanel = item.Parent as ReadoutGroupPanel;
                }
                if (groupPanel != null) return groupPanel;
                return this.ActiveControl;
            } 
        }

        #endregion

        #region handles contextMenuStrip

        private void toolStripMenuItem_Click(object sender, EventArgs e) {
            // An unknown sender leaves None, and EditSelectedControl then returns at once.
            EditType type = EditType.None;
            if (sender.Equals(this.removeToolStripMenuItem)) {
                type = EditType.Remove;
            }
            else if (sender.Equals(this.upToolStripMenuItem)) {
                type = EditType.MoveUp;
            }
            else if (sender.Equals(this.downToolStripMenuItem)) {
                type = EditType.MoveDown;
            }

            this.EditSelectedControl(type);
        }

        private void readoutContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            Control ctrl = this.ActiveItem;
            ReadoutItem readoutItem = ctrl as ReadoutItem;
            ReadoutGroupPanel groupPanel = ctrl as ReadoutGroupPanel;
            MethodButton methodButton = ctrl as MethodButton;

            // The menu always opens; its items are only disabled when nothing editable has focus.
            bool enabled = readoutItem != null || groupPanel != null || methodButton != null;
            this.removeToolStripMenuItem.Enabled = enabled;
            this.upToolStripMenuItem.Enabled = enabled;
            this.downToolStripMenuItem.Enabled = enabled;
        }

        #endregion

        #region Event

        public event EventHandler<StatusEventArgs> StatusMessageChanged;

        protected void OnStatusMessageChanged(StatusEventArgs e) {
            if (this.StatusMessageChanged != null) {
                this.StatusMessageChanged(this, e);
            }
        }

        /// <summary>
        /// Set by adds, removals and moves; nothing here clears it.
        /// </summary>
        public bool Changed { get; set; }

        public event System.EventHandler RefreshPerformClick;

        #endregion
    }
}
