/*
 * Builds the main window; InitializeComponent sets its size and caption.
 */
using System.Windows.Forms;

namespace VOACSimpleRemote
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
