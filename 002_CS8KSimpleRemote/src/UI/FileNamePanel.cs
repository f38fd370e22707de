/*
 * Keeps the parts of a file name in child controls and joins them into Filename only when
 * updateFilename runs, so callers set the parts and then call it before reading Filename. The
 * header and suffix boxes raise FileHeaderChanged and FileSuffixChanged on each text change, and
 * the number box raises FileNumberChanged, all with the panel as sender. IncreaseNumber steps the
 * number and rebuilds the name at once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Talvolia
{
    /// <summary>
    /// Builds a file name from a header, a four-digit number, a suffix and an extension, e.g.
    /// "WAVE0012_a.CTW". With IsNumIncrement, the caller steps the number after each saved file;
    /// after 9999 it starts again at 0.
    /// </summary>
    public class FileNamePanel : UserControl
    {
        private const int MaxNumber = 9999;
        private readonly FilenameBox tbHeader = new FilenameBox();
        private readonly NumericUpDown nudNumber = new NumericUpDown();
        private readonly FilenameBox tbSuffix = new FilenameBox();
        private readonly Label lblExt = new Label();
        private readonly CheckBox cbIncrement = new CheckBox();
        private string ext = string.Empty;

        public FileNamePanel()
        {
            tbHeader.IsFile = tbSuffix.IsFile = true;
            tbHeader.BlockInvalidChars = tbSuffix.BlockInvalidChars = true;
            tbHeader.SetBounds(0, 2, 110, 20);
            // A maximum of 9999 keeps the number to at most four digits. The minimum stays at
            // NumericUpDown's default of 0.
            nudNumber.Maximum = MaxNumber;
            nudNumber.SetBounds(113, 2, 60, 20);
            tbSuffix.SetBounds(176, 2, 80, 20);
            lblExt.SetBounds(259, 5, 45, 17);
            cbIncrement.Text = "Auto +1";
            cbIncrement.Checked = true;
            cbIncrement.SetBounds(307, 2, 80, 22);
            tbHeader.TextChanged += (s, e) => Raise(FileHeaderChanged);
            nudNumber.ValueChanged += (s, e) => Raise(FileNumberChanged);
            tbSuffix.TextChanged += (s, e) => Raise(FileSuffixChanged);
            Controls.AddRange(new Control[] { tbHeader, nudNumber, tbSuffix, lblExt, cbIncrement });
            // Filename starts as an empty string rather than null and stays that way until the
            // first updateFilename.
            Filename = string.Empty;
        }

        public event EventHandler FileHeaderChanged;

        public event EventHandler FileNumberChanged;

        public event EventHandler FileSuffixChanged;

        [Bindable(true)]
        public string FileHeader
        {
            get { return tbHeader.Text; }
            set { tbHeader.Text = value; }
        }

        [Bindable(true)]
        public int FileNumber
        {
            get { return (int)nudNumber.Value; }
            // Out-of-range values are clamped rather than passed to NumericUpDown, which would
            // throw: -5 becomes 0 and 12000 becomes 9999.
            set { nudNumber.Value = Math.Min(Math.Max(value, 0), MaxNumber); }
        }

        [Bindable(true)]
        public string FileSuffix
        {
            get { return tbSuffix.Text; }
            set { tbSuffix.Text = value; }
        }

        /// <summary>The extension, with its dot.</summary>
        public string strExt
        {
            get { return ext; }
            set
            {
                // A null extension is stored as empty, so both the label and the built name show
                // nothing for it.
                ext = value ?? string.Empty;
                lblExt.Text = ext;
            }
        }

        /// <summary>The name built by the last updateFilename.</summary>
        public string Filename { get; private set; }

        public bool IsNumIncrement
        {
            get { return cbIncrement.Checked; }
        }

        public void updateFilename()
        {
            // For example, header WAVE, number 12, suffix _a and extension .CTW give
            // WAVE0012_a.CTW, because D4 pads the number with leading zeros.
            Filename = string.Format("{0}{1:D4}{2}{3}", FileHeader, FileNumber, FileSuffix, strExt);
        }

        public void IncreaseNumber()
        {
            // 9999 wraps to 0, and any other value goes up by one. Setting the number raises
            // FileNumberChanged before the name is rebuilt.
            FileNumber = FileNumber >= MaxNumber ? 0 : FileNumber + 1;
            updateFilename();
        }

        private void Raise(EventHandler handler)
        {
            // The event's handler list is passed in as a value read when the child event fires, so
            // it is null when nothing is subscribed.
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
