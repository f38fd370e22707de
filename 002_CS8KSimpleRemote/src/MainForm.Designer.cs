using System.ComponentModel;
using System.Windows.Forms;

namespace CS8KSimpleRemote
{
    public partial class MainForm
    {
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
    }
}
