using System.Drawing;
using System.Windows.Forms;

namespace ScopeViewer
{
    /// <summary>
    /// Export > Exportation setup: whether an exported image includes the readout panels and
    /// whether a CSV file starts with its header lines.
    /// </summary>
    public class ExportationSetup : Form
    {
        /// <summary>
        /// The boxes start from the caller's current choices.
        /// </summary>
        public ExportationSetup(bool imageWithReadoutPanels, bool csvWithHeader)
        {
            InitializeComponent();
            readoutPanelsCheckBox.Checked = imageWithReadoutPanels;
            headerCheckBox.Checked = csvWithHeader;
        }

        /// <summary>
        /// Both properties report the boxes as the user left them, even after Cancel, so check
        /// DialogResult first.
        /// </summary>
        public bool ExportReadoutPanels
        {
            get { return readoutPanelsCheckBox.Checked; }
        }

        public bool ExportHeader
        {
            get { return headerCheckBox.Checked; }
        }

        #region Designer

        private CheckBox readoutPanelsCheckBox;
        private CheckBox headerCheckBox;
        private Button okButton;
        private Button cancelButton;

        private void InitializeComponent()
        {
            this.readoutPanelsCheckBox = new CheckBox();
            this.headerCheckBox = new CheckBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // readoutPanelsCheckBox
            // 
            this.readoutPanelsCheckBox.AutoSize = true;
            this.readoutPanelsCheckBox.Location = new Point(12, 12);
            this.readoutPanelsCheckBox.Name = "readoutPanelsCheckBox";
            this.readoutPanelsCheckBox.TabIndex = 0;
            this.readoutPanelsCheckBox.Text = "Include the readout panels in exported images";
            // 
            // headerCheckBox
            // 
            this.headerCheckBox.AutoSize = true;
            this.headerCheckBox.Location = new Point(12, 40);
            this.headerCheckBox.Name = "headerCheckBox";
            this.headerCheckBox.TabIndex = 1;
            this.headerCheckBox.Text = "Write a header in CSV files";
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(176, 76);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(80, 24);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(262, 76);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(80, 24);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            // 
            // ExportationSetup
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(354, 112);
            this.Controls.Add(this.readoutPanelsCheckBox);
            this.Controls.Add(this.headerCheckBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportationSetup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Exportation setup";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
