using System.Windows.Forms;

#if SCOPEVIEWER
namespace ScopeViewer
#else
namespace MaskCreator
#endif
{
    /// <summary>
    /// Entry box for an IPv4 address. Only digits and dots can be typed, and Text returns the
    /// address without surrounding blanks, so a valid entry reads as a clean dotted quad.
    /// </summary>
    public class AddressBox : TextBox
    {
        public AddressBox()
        {
            this.MaxLength = 15;
        }

        public override string Text
        {
            get { return base.Text.Trim(); }
            set { base.Text = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control keys (backspace, copy, paste) pass; any other key but a digit or a dot is
            // dropped.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
