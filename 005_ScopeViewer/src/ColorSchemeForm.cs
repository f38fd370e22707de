/*
 * Dialog around a ColorSchemePanel: Setup passes straight through to the panel, and Reset calls
 * the panel's own Reset. OK and Cancel only set the dialog result, so the caller decides whether
 * to read Setup back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ScopeViewer
{
    /// <summary>
    /// View > Color scheme: edits the colours of one waveform document in a ColorSchemePanel.
    /// Reset puts the panel back to the default colours; nothing changes until OK.
    /// </summary>
    public class ColorSchemeForm : Form
    {
        public ColorSchemeForm()
        {
            InitializeComponent();
        }

        public ArgbSetup Setup
        {
            // Returns whatever the panel holds now, edits and a reset included, however the dialog
            // was closed.
            get { return colorSchemePanel.Setup; }
            set { colorSchemePanel.Setup = value; }
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            colorSchemePanel.Reset();
        }

        #region Designer

        private ColorSchemePanel colorSchemePanel;
        private Button resetButton;
        private Button okButton;
        private Button cancelButton;

        private void InitializeComponent()
        {
            this.colorSchemePanel = new ColorSchemePanel();
            this.resetButton = new Button();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // colorSchemePanel
            // 
            this.colorSchemePanel.Location = new Point(0, 0);
            this.colorSchemePanel.Name = "colorSchemePanel";
            this.colorSchemePanel.TabIndex = 0;
            // 
            // resetButton
            // 
            this.resetButton.Location = new Point(12, 248);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new Size(80, 24);
            this.resetButton.TabIndex = 1;
            this.resetButton.Text = "Reset";
            this.resetButton.Click += new EventHandler(this.resetButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(196, 248);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(80, 24);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(282, 248);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(80, 24);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // ColorSchemeForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(374, 284);
            this.Controls.Add(this.colorSchemePanel);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorSchemeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Color scheme";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
