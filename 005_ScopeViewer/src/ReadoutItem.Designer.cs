namespace ScopeViewer
{
    partial class ReadoutItem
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
            this.nameLabel = new System.Windows.Forms.LinkLabel();
            this.valueLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.nameLabel.AutoEllipsis = true;
            this.nameLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.nameLabel.LinkColor = System.Drawing.SystemColors.ControlText;
            this.nameLabel.Location = new System.Drawing.Point(3, 1);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(72, 12);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.TabStop = true;
            this.nameLabel.Text = "linkLabel1";
            this.nameLabel.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.nameLabel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.nameLabel_PreviewKeyDown);
            this.nameLabel.DoubleClick += new System.EventHandler(this.nameLabel_DoubleClicked);
            // 
            // valueLabel
            // 
            this.valueLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.valueLabel.AutoEllipsis = true;
            this.valueLabel.Location = new System.Drawing.Point(75, 1);
            this.valueLabel.Name = "valueLabel";
            this.valueLabel.Size = new System.Drawing.Size(72, 12);
            this.valueLabel.TabIndex = 1;
            this.valueLabel.Text = "label1";
            this.valueLabel.UseMnemonic = false;
            // 
            // ReadoutItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.valueLabel);
            this.Controls.Add(this.nameLabel);
            this.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.Name = "ReadoutItem";
            this.Size = new System.Drawing.Size(148, 15);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.LinkLabel nameLabel;
        private System.Windows.Forms.Label valueLabel;
    }
}
