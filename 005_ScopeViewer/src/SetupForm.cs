using System.Windows.Forms;
using Controller;

namespace ScopeViewer
{
    /// <summary>
    /// Base of the windows that show one setup: the control form, the hard copy and the waveform
    /// documents. The main window finds a window by comparing Setup by reference.
    /// </summary>
    public class SetupForm : Form
    {
        public SetupForm()
        {
        }

        public SetupForm(ISetup setup)
        {
            Setup = setup;
        }

        public ISetup Setup { get; protected set; }

        /// <summary>
        /// Shows the current values of Setup. Derived forms update their own views first and call
        /// this last, which repaints the window.
        /// </summary>
        public virtual void RefreshMembers(DrawType drawType)
        {
            Refresh();
        }
    }
}
