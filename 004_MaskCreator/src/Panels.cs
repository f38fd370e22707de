/*
 * TransparentPanel is a user control that paints itself with a transparent background and double
 * buffering; MaskPanel inherits this and adds nothing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MaskCreator
{
    public class TransparentPanel : UserControl
    {
        public TransparentPanel()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = Color.Transparent;
        }
    }

    public class MaskPanel : TransparentPanel
    {
        public MaskPanel()
        {
        }
    }
}
