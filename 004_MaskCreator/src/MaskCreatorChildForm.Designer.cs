using Talvolia;

namespace MaskCreator
{
    partial class MaskCreatorChildForm
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaskCreatorChildForm));
            this.maskCreatorPanel = new MaskCreatorPanel();
            this.SuspendLayout();
            // 
            // maskCreatorPanel
            // 
            this.maskCreatorPanel.BackColor = System.Drawing.Color.White;
            this.maskCreatorPanel.Changed = false;
            this.maskCreatorPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.maskCreatorPanel.GridColor = System.Drawing.Color.Orange;
            this.maskCreatorPanel.Location = new System.Drawing.Point(13, 6);
            this.maskCreatorPanel.MarkerColor = System.Drawing.Color.Green;
            this.maskCreatorPanel.MarkerSize = 8;
            this.maskCreatorPanel.MaskColor = System.Drawing.Color.Blue;
            this.maskCreatorPanel.MinorGridSpacing = new System.Drawing.Size(10, 16);
            this.maskCreatorPanel.Mode = Mode.Normal;
            this.maskCreatorPanel.Name = "maskCreatorPanel";
            this.maskCreatorPanel.SelectedMarkerColor = System.Drawing.Color.Red;
            this.maskCreatorPanel.SelectedMaskIndex = -1;
            this.maskCreatorPanel.ShowMinorGrid = false;
            this.maskCreatorPanel.Size = new System.Drawing.Size(509, 521);
            this.maskCreatorPanel.SnapToMinorGrid = false;
            this.maskCreatorPanel.TabIndex = 0;
            this.maskCreatorPanel.VectorColor = System.Drawing.Color.Green;
            // 
            // MaskCreatorChildForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(535, 532);
            this.Controls.Add(this.maskCreatorPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(551, 569);
            this.Name = "MaskCreatorChildForm";
            this.ShowInTaskbar = false;
            this.Text = "MaskCreatorChildForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MaskCreatorChildForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private MaskCreatorPanel maskCreatorPanel;
    }
}
