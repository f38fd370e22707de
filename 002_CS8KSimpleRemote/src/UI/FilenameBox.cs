using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Talvolia
{
    /// <summary>
    /// A text box for a file name (IsFile) or a path. With BlockInvalidChars, keys that type a
    /// character not allowed there are refused; with TestEachTextChange, such characters are also
    /// removed from every text change (pasted text), otherwise when the box is left.
    /// </summary>
    public class FilenameBox : TextBox
    {
        public FilenameBox()
        {
        }

        public FilenameBox(IContainer container) : this()
        {
            container.Add(this);
        }

        public bool BlockInvalidChars { get; set; }

        public bool IsFile { get; set; }

        public bool TestEachTextChange { get; set; }

        private char[] InvalidChars
        {
            get { return IsFile ? Path.GetInvalidFileNameChars() : Path.GetInvalidPathChars(); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (BlockInvalidChars && !char.IsControl(e.KeyChar) && System.Array.IndexOf(InvalidChars, e.KeyChar) >= 0)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            if (BlockInvalidChars && TestEachTextChange)
            {
                RemoveInvalidChars();
            }
            base.OnTextChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (BlockInvalidChars)
            {
                RemoveInvalidChars();
            }
            base.OnValidating(e);
        }

        private void RemoveInvalidChars()
        {
            string text = string.Join(string.Empty, Text.Split(InvalidChars));
            if (text != Text)
            {
                Text = text;
            }
        }
    }
}
