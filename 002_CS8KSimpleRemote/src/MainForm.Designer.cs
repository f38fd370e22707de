using System.ComponentModel;
using System.Windows.Forms;

namespace CS8KSimpleRemote
{
    public partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private LogPanel pnlLog;
        private FileNamePanel pnlWaveformFilename;
        private ToolStripTextBox tbIPAddress;
        private SelectFolderPanel pnlCVWaveformFolder;
        private FileNamePanel pnlCVWaveformFilename;
        private Button btnCVWaveformSave;
    }
}
