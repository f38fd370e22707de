/*
 * Shows a configurable list of readout items for an instrument setup in its own window, loaded
 * from and saved back to application settings. The constructor fills the readout panel from the
 * stored item names and width. It also forwards the panel's status messages and refresh requests
 * through this form. On close, the current items, the item width and the last normal-state
 * location and client size are written back to Settings.Default. Toolbar buttons and menu items
 * share click handlers: refresh raises RefreshButtonClicked, open and save go through the setup's
 * save/recall interface, and add opens one read-only PropertiesForm whose add button inserts items
 * into the panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Controller;
using ScopeViewer.Properties;

namespace ScopeViewer
{
    /// <summary>
    /// Instrument control form
    /// </summary>
    public class ControlForm : SetupForm
    {
        /// <summary>
        /// Last client size seen while the window was in the normal state, so a maximized or
        /// minimized size is never saved on close.
        /// </summary>
        private Size clientSize;
        /// <summary>
        /// Last normal-state location, tracked for the same reason as clientSize and saved on
        /// close.
        /// </summary>
        private Point location;
        /// <summary>
        /// The item picker window; null until first opened, and replaced with a new one if the user
        /// has closed (disposed) it.
        /// </summary>
        private PropertiesForm propertiesForm;

        /// <summary>
        /// Construct a control form.
        /// </summary>
        public ControlForm(ISetup setup, bool fileAccess)
            : base(setup)
        {
            // Must run before the lines below, which all use the designer-created controls.
            InitializeComponent();

            readoutPanel.BackColor = Color.Black;
            readoutPanel.ForeColor = Color.White;

            // set save/recall enabled
            openSetupToolStripMenuItem.Enabled = fileAccess;
            openToolStripButton.Enabled = fileAccess;
            saveToolStripButton.Enabled = fileAccess;
            savToolStripMenuItem.Enabled = fileAccess;

            // read setting of panel item. Since Settings.Default.ControlItems is
            // not string[], create items as a string[] that can be passed to Add method.
            string[] items = new string[Settings.Default.ControlItems.Count];
            // The array is sized to Count, so copying from index 0 fills it exactly.
            Settings.Default.ControlItems.CopyTo(items, 0);
            readoutPanel.ItemWidth = Settings.Default.ControlItemWidth;
            readoutPanel.Setup = Setup;
            readoutPanel.Add(items);
            // Panel status messages are re-raised through this form's own StatusMessageChanged
            // event.
            readoutPanel.StatusMessageChanged
                += new EventHandler<StatusEventArgs>(readoutPanel_StatusMessageChanged);
            readoutPanel.RefreshPerformClick
                += new EventHandler(readoutPanel_RefreshPerformClick);
        }

        /// <summary>
        /// Execute PerformClick of Refresh button of ToolStrip
        /// (Refresh button on Tag cell is double clicked.)
        /// </summary>
        private void readoutPanel_RefreshPerformClick(object sender, EventArgs e)
        {
            // PerformClick goes through refreshToolStripButton_Click, so the button is disabled
            // during the refresh and RefreshButtonClicked is raised just as for a user click.
            refreshToolStripButton.PerformClick();
        }

        protected override void OnLoad(EventArgs e)
        {
            // This local shadows the clientSize field. A stored size of 0 x 0 is taken as no saved
            // layout, so the form is centred on its owner instead.
            Size clientSize = Settings.Default.ControlFormClientSize;
            if (clientSize.Height == 0 && clientSize.Width == 0)
                ResetLayout();
            else
                ScopeViewerForm.SetBounds(this, Settings.Default.ControlFormLocation, clientSize);
            
			// The base load runs only after the bounds have been set.
			base.OnLoad(e);
	    }

        private void readoutPanel_StatusMessageChanged(object sender, StatusEventArgs e)
        {
            OnStatusMessageChanged(e);
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            // A resize while maximized is ignored, so closing in that state saves the last
            // restored size.
            if (WindowState == FormWindowState.Normal)
                clientSize = ClientSize;
            base.OnClientSizeChanged(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
                location = Location;
            base.OnLocationChanged(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Clearing before AddRange replaces the stored list with the panel's current items in
            // their current order.
            Settings.Default.ControlItems.Clear();
            Settings.Default.ControlItems.AddRange(readoutPanel.Items.ToArray());
            Settings.Default.ControlItemWidth = readoutPanel.ItemWidth;
            // A zero size saved here makes the next OnLoad fall back to ResetLayout.
            Settings.Default.ControlFormLocation = location;
            Settings.Default.ControlFormClientSize = clientSize;
            
            base.OnClosed(e);
        }

        public override void RefreshMembers(DrawType drawWaveform)
        {
            // The panel is updated first, then the open properties window, and the base call comes
            // last.
            readoutPanel.UpdateValues();

            // propertiesForm must be updated if it is opened
            if (propertiesForm != null && !propertiesForm.IsDisposed)
                propertiesForm.Panel.RefreshMembers();

            // base.RefreshMembers() is call at the end due to refresh properties is called in base class
            base.RefreshMembers(drawWaveform);
        }

        #region Status event

        public event EventHandler<StatusEventArgs> StatusMessageChanged;

        protected void OnStatusMessageChanged(StatusEventArgs e)
        {
            if (StatusMessageChanged != null)
                StatusMessageChanged(this, e);
        }

        #endregion

        #region EventHandler
        private void refreshToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The sender is disabled while subscribers run and re-enabled in the finally block
                // even if a handler throws; the menu item sends the same handler its own item.
                ToolStripItemUtils.EnableToolStripButton(sender, false);
                OnRefreshButtonClicked(new SetupEventArgs(Setup));
            }
            finally
            {
                ToolStripItemUtils.EnableToolStripButton(sender, true);
            }
        }

        public event EventHandler<SetupEventArgs> RefreshButtonClicked;

        private void OnRefreshButtonClicked(SetupEventArgs e)
        {
            if (RefreshButtonClicked != null)
                RefreshButtonClicked(this, e);
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripItemUtils.EnableToolStripButton(sender, false);

                // If the setup does not implement ISaveRecallSetup, the click does nothing beyond
                // toggling the button.
                ISaveRecallSetup save = Setup as ISaveRecallSetup;
                if (save != null)
                {
                    using (OpenFileDialog dlg = new OpenFileDialog())
                    {
                        // The dialog filter is built from a resource format string and the display
                        // name of the configured model.
                        dlg.Filter = String.Format(Resources.FILTER_SETUP,
                            EnumAttribute.GetDisplayName(Settings.Default.Model));
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            save.RecallSetup(dlg.FileName);
                            // After a recall, subscribers get the same RefreshButtonClicked event
                            // as a refresh click.
                            OnRefreshButtonClicked(new SetupEventArgs(Setup));
                        }
                    }
                }
            }
            finally
            {
                ToolStripItemUtils.EnableToolStripButton(sender, true);
            }
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripItemUtils.EnableToolStripButton(sender, false);

                ISaveRecallSetup save = Setup as ISaveRecallSetup;
                if (save != null)
                {
                    using (SaveFileDialog dlg = new SaveFileDialog())
                    {
                        dlg.Filter = String.Format(Resources.FILTER_SET,
                            EnumAttribute.GetDisplayName(Settings.Default.Model));
                        if (dlg.ShowDialog() == DialogResult.OK)
                            save.SaveSetup(dlg.FileName);
                    }
                }
            }
            finally
            {
                ToolStripItemUtils.EnableToolStripButton(sender, true);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void showAddItemFormToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripItemUtils.EnableToolStripButton(sender, false);

                // Only one properties window exists at a time; clicking while it is open does
                // nothing.
                if (propertiesForm == null || propertiesForm.IsDisposed)
                {
                    propertiesForm = new PropertiesForm();
                    PropertiesPanel panel = propertiesForm.Panel;
                    // The panel is read-only and lists the setup's members carrying
                    // PropertyAttributes.ControlChildren; Show(this) makes this form its owner.
                    panel.ReadOnly = true;
                    panel.Insert(Setup, Setup.ToString(), PropertyAttributes.ControlChildren);
                    propertiesForm.AddButtonClicked += new EventHandler<DragItemInfosArgs>(AddButtonClicked);
                    propertiesForm.Show(this);
                }
            }
            finally
            {
                ToolStripItemUtils.EnableToolStripButton(sender, true);
            }
        }

        /// <summary>
        /// event handler for properties form
        /// </summary>
        private void AddButtonClicked(object sender, DragItemInfosArgs e)
        {
            // The result of the panel's AddRange is handed back to the properties form through
            // e.Canceled.
            e.Canceled = readoutPanel.AddRange(e.Items);
        }

        private void editItemToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripItemUtils.EnableToolStripButton(sender, false);

                EditType type = EditType.None;
                // Each action is matched against both its toolbar button and its menu item; a
                // sender that matches none leaves EditType.None, which is still passed to the
                // panel.
                if (sender.Equals(deleteItemToolStripButton) || sender.Equals(removeItemToolStripMenuItem))
                    type = EditType.Remove;
                else if (sender.Equals(upItemToolStripButton) || sender.Equals(moveUpItemToolStripMenuItem))
                    type = EditType.MoveUp;
                else if (sender.Equals(downItemToolStripButton) || sender.Equals(moveDownItemToolStripMenuItem))
                    type = EditType.MoveDown;
                
                readoutPanel.EditSelectedControl(type);
            }
            finally
            {
                ToolStripItemUtils.EnableToolStripButton(sender, true);
            }
        }
        #endregion

        #region For size and location

        /// <summary>
        /// Gets Client size
        /// </summary>
        public static Size DefaultClientSize
        {
            get
            {
                // Default client area of 300 x 340 pixels, applied by ResetLayout and whenever no
                // saved size exists.
                return new Size(300, 340);
            }
        }

        /// <summary>
        /// Sets the layout to the default state.
        /// </summary>
        public void ResetLayout()
        {
            ClientSize = DefaultClientSize;
            // Width and Height include the borders, so they are read after ClientSize is set.
            // Example: owner at X=100 and 800 wide, form 316 wide, gives left = 100 + (800 - 316)
            // / 2 = 342. Owner must already be set when this runs.
            int left = Owner.Location.X + (Owner.Width - Width) / 2;
            int top = Owner.Location.Y + (Owner.Height - Height) / 2;
            Location = new Point(left, top);
        }
        #endregion

        #region Designer

        private IContainer components;
        private ReadoutPanel readoutPanel;
        private ToolStrip toolStrip;
        private ToolStripButton refreshToolStripButton;
        private ToolStripButton openToolStripButton;
        private ToolStripButton saveToolStripButton;
        private MenuStrip menuStrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openSetupToolStripMenuItem;
        private ToolStripMenuItem savToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripButton addItemsToolStripButton;
        private ToolStripButton deleteItemToolStripButton;
        private ToolStripButton upItemToolStripButton;
        private ToolStripButton downItemToolStripButton;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem addItemsToolStripMenuItem;
        private ToolStripMenuItem moveUpItemToolStripMenuItem;
        private ToolStripMenuItem moveDownItemToolStripMenuItem;
        private ToolStripMenuItem removeItemToolStripMenuItem;

        /// <summary>
        /// Releases the designer component container before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies localized resources and wires the click events. Menu items
        /// reuse the toolbar handlers, and the delete, up and down items all share
        /// editItemToolStripButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ControlForm));
            this.readoutPanel = new ReadoutPanel();
            this.toolStrip = new ToolStrip();
            this.openToolStripButton = new ToolStripButton();
            this.saveToolStripButton = new ToolStripButton();
            this.refreshToolStripButton = new ToolStripButton();
            this.addItemsToolStripButton = new ToolStripButton();
            this.deleteItemToolStripButton = new ToolStripButton();
            this.upItemToolStripButton = new ToolStripButton();
            this.downItemToolStripButton = new ToolStripButton();
            this.menuStrip = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.openSetupToolStripMenuItem = new ToolStripMenuItem();
            this.savToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.addItemsToolStripMenuItem = new ToolStripMenuItem();
            this.moveUpItemToolStripMenuItem = new ToolStripMenuItem();
            this.moveDownItemToolStripMenuItem = new ToolStripMenuItem();
            this.removeItemToolStripMenuItem = new ToolStripMenuItem();
            this.viewToolStripMenuItem = new ToolStripMenuItem();
            this.refreshToolStripMenuItem = new ToolStripMenuItem();
            this.toolStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // readoutPanel
            // 
            this.readoutPanel.AllowDrop = true;
            this.readoutPanel.Changed = false;
            resources.ApplyResources(this.readoutPanel, "readoutPanel");
            this.readoutPanel.Name = "readoutPanel";
            this.readoutPanel.Setup = null;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
                this.openToolStripButton,
                this.saveToolStripButton,
                this.refreshToolStripButton,
                this.addItemsToolStripButton,
                this.deleteItemToolStripButton,
                this.upItemToolStripButton,
                this.downItemToolStripButton});
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = ToolStripRenderMode.System;
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = Resources.Recall;
            resources.ApplyResources(this.openToolStripButton, "openToolStripButton");
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Click += new EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = Resources.Save;
            resources.ApplyResources(this.saveToolStripButton, "saveToolStripButton");
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Click += new EventHandler(this.saveToolStripButton_Click);
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.refreshToolStripButton.Image = Resources.Refresh;
            resources.ApplyResources(this.refreshToolStripButton, "refreshToolStripButton");
            this.refreshToolStripButton.Name = "refreshToolStripButton";
            this.refreshToolStripButton.Click += new EventHandler(this.refreshToolStripButton_Click);
            // 
            // addItemsToolStripButton
            // 
            this.addItemsToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.addItemsToolStripButton.Image = Resources.AddItems;
            resources.ApplyResources(this.addItemsToolStripButton, "addItemsToolStripButton");
            this.addItemsToolStripButton.Name = "addItemsToolStripButton";
            this.addItemsToolStripButton.Click += new EventHandler(this.showAddItemFormToolStripButton_Click);
            // 
            // deleteItemToolStripButton
            // 
            this.deleteItemToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.deleteItemToolStripButton.Image = Resources.RemoveItem;
            resources.ApplyResources(this.deleteItemToolStripButton, "deleteItemToolStripButton");
            this.deleteItemToolStripButton.Name = "deleteItemToolStripButton";
            this.deleteItemToolStripButton.Click += new EventHandler(this.editItemToolStripButton_Click);
            // 
            // upItemToolStripButton
            // 
            this.upItemToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.upItemToolStripButton.Image = Resources.BuilderDialog_moveup;
            resources.ApplyResources(this.upItemToolStripButton, "upItemToolStripButton");
            this.upItemToolStripButton.Name = "upItemToolStripButton";
            this.upItemToolStripButton.Click += new EventHandler(this.editItemToolStripButton_Click);
            // 
            // downItemToolStripButton
            // 
            this.downItemToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.downItemToolStripButton.Image = Resources.BuilderDialog_movedown;
            resources.ApplyResources(this.downItemToolStripButton, "downItemToolStripButton");
            this.downItemToolStripButton.Name = "downItemToolStripButton";
            this.downItemToolStripButton.Click += new EventHandler(this.editItemToolStripButton_Click);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.editToolStripMenuItem,
                this.viewToolStripMenuItem});
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = ToolStripRenderMode.System;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.openSetupToolStripMenuItem,
                this.savToolStripMenuItem,
                this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // openSetupToolStripMenuItem
            // 
            this.openSetupToolStripMenuItem.Image = Resources.Recall;
            resources.ApplyResources(this.openSetupToolStripMenuItem, "openSetupToolStripMenuItem");
            this.openSetupToolStripMenuItem.Name = "openSetupToolStripMenuItem";
            this.openSetupToolStripMenuItem.Click += new EventHandler(this.openToolStripButton_Click);
            // 
            // savToolStripMenuItem
            // 
            this.savToolStripMenuItem.Image = Resources.Save;
            resources.ApplyResources(this.savToolStripMenuItem, "savToolStripMenuItem");
            this.savToolStripMenuItem.Name = "savToolStripMenuItem";
            this.savToolStripMenuItem.Click += new EventHandler(this.saveToolStripButton_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = Resources.Disconnect;
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.addItemsToolStripMenuItem,
                this.moveUpItemToolStripMenuItem,
                this.moveDownItemToolStripMenuItem,
                this.removeItemToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            // 
            // addItemsToolStripMenuItem
            // 
            this.addItemsToolStripMenuItem.Image = Resources.AddItems;
            resources.ApplyResources(this.addItemsToolStripMenuItem, "addItemsToolStripMenuItem");
            this.addItemsToolStripMenuItem.Name = "addItemsToolStripMenuItem";
            this.addItemsToolStripMenuItem.Click += new EventHandler(this.showAddItemFormToolStripButton_Click);
            // 
            // moveUpItemToolStripMenuItem
            // 
            this.moveUpItemToolStripMenuItem.Image = Resources.BuilderDialog_moveup;
            resources.ApplyResources(this.moveUpItemToolStripMenuItem, "moveUpItemToolStripMenuItem");
            this.moveUpItemToolStripMenuItem.Name = "moveUpItemToolStripMenuItem";
            this.moveUpItemToolStripMenuItem.Click += new EventHandler(this.editItemToolStripButton_Click);
            // 
            // moveDownItemToolStripMenuItem
            // 
            this.moveDownItemToolStripMenuItem.Image = Resources.BuilderDialog_movedown;
            resources.ApplyResources(this.moveDownItemToolStripMenuItem, "moveDownItemToolStripMenuItem");
            this.moveDownItemToolStripMenuItem.Name = "moveDownItemToolStripMenuItem";
            this.moveDownItemToolStripMenuItem.Click += new EventHandler(this.editItemToolStripButton_Click);
            // 
            // removeItemToolStripMenuItem
            // 
            this.removeItemToolStripMenuItem.Image = Resources.RemoveItem;
            resources.ApplyResources(this.removeItemToolStripMenuItem, "removeItemToolStripMenuItem");
            this.removeItemToolStripMenuItem.Name = "removeItemToolStripMenuItem";
            this.removeItemToolStripMenuItem.Click += new EventHandler(this.editItemToolStripButton_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.refreshToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = Resources.Refresh;
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Click += new EventHandler(this.refreshToolStripButton_Click);
            // 
            // ControlForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.readoutPanel);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "ControlForm";
            this.ShowInTaskbar = false;
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
