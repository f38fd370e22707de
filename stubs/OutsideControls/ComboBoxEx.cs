// Stand-in for the outside control library's extended combo box (Company.Windows.Forms.ComboBoxEx).
// The program only uses the members of a plain ComboBox, so this is a ComboBox under that name.
namespace Company.Windows.Forms
{
    public class ComboBoxEx : System.Windows.Forms.ComboBox
    {
    }
}
