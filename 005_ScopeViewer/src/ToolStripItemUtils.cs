using System.Windows.Forms;

namespace ScopeViewer
{
    public static class ToolStripItemUtils
    {
        /// <summary>
        /// Enables or disables the button or menu item that raised an event. Any other sender is
        /// left alone.
        /// </summary>
        public static void EnableToolStripButton(object sender, bool enabled)
        {
            ToolStripItem item = sender as ToolStripItem;
            if (item != null)
            {
                item.Enabled = enabled;
            }
        }
    }
}
