namespace ScopeViewer
{
    partial class ReadoutPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadoutPanel));
            this.readoutContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.upToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readoutContainerPanel = new ScopeViewer.ReadoutContainerPanel();
            this.readoutContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // readoutContextMenuStrip
            // 
            this.readoutContextMenuStrip.AccessibleDescription = null;
            this.readoutContextMenuStrip.AccessibleName = null;
            resources.ApplyResources(this.readoutContextMenuStrip, "readoutContextMenuStrip");
            this.readoutContextMenuStrip.BackgroundImage = null;
            this.readoutContextMenuStrip.Font = null;
            this.readoutContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.upToolStripMenuItem,
            this.downToolStripMenuItem,
            this.removeToolStripMenuItem});
            this.readoutContextMenuStrip.Name = "readoutContextMenuStrip";
            this.readoutContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.readoutContextMenuStrip_Opening);
            // 
            // upToolStripMenuItem
            // 
            this.upToolStripMenuItem.AccessibleDescription = null;
            this.upToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.upToolStripMenuItem, "upToolStripMenuItem");
            this.upToolStripMenuItem.BackgroundImage = null;
            this.upToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.BuilderDialog_moveup;
            this.upToolStripMenuItem.Name = "upToolStripMenuItem";
            this.upToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.upToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_Click);
            // 
            // downToolStripMenuItem
            // 
            this.downToolStripMenuItem.AccessibleDescription = null;
            this.downToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.downToolStripMenuItem, "downToolStripMenuItem");
            this.downToolStripMenuItem.BackgroundImage = null;
            this.downToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.BuilderDialog_movedown;
            this.downToolStripMenuItem.Name = "downToolStripMenuItem";
            this.downToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.downToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.AccessibleDescription = null;
            this.removeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.BackgroundImage = null;
            this.removeToolStripMenuItem.Image = global::ScopeViewer.Properties.Resources.RemoveItem;
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuItem_Click);
            // 
            // readoutContainerPanel
            // 
            this.readoutContainerPanel.AccessibleDescription = null;
            this.readoutContainerPanel.AccessibleName = null;
            resources.ApplyResources(this.readoutContainerPanel, "readoutContainerPanel");
            this.readoutContainerPanel.BackgroundImage = null;
            this.readoutContainerPanel.ContextMenuStrip = this.readoutContextMenuStrip;
            this.readoutContainerPanel.Font = null;
            this.readoutContainerPanel.ItemWidth = 150;
            this.readoutContainerPanel.Name = "readoutContainerPanel";
            // 
            // ReadoutPanel
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.readoutContainerPanel);
            this.Font = null;
            this.Name = "ReadoutPanel";
            this.readoutContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private ReadoutContainerPanel readoutContainerPanel;
        private System.Windows.Forms.ContextMenuStrip readoutContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem upToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
    }
}
