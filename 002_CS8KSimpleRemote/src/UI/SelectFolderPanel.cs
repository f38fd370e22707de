/*
 * Keeps a folder path in a text box and in a field, and turns each user edit (leaving the box,
 * pressing Enter, or choosing in the browse dialog) into one ChangePath call. ChangePath stores
 * the path through SelectedPath, which raises SelectedPathChanged, then logs the folder and raises
 * PathChanged with ActualSelectedPath. Setting SelectedPath from code raises only
 * SelectedPathChanged. A path that does not exist is kept as typed, but ActualSelectedPath then
 * falls back to the documents folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Talvolia
{
    /// <summary>
    /// Picks a PC folder, typed in or chosen with the browse button. A change made by the user
    /// raises PathChanged and reports the folder through OnPutLog.
    /// </summary>
    public class SelectFolderPanel : UserControl
    {
        private readonly TextBox tbPath = new TextBox();
        private readonly Button butBrowse = new Button();
        /// <summary>
        /// Never null, because the setter turns null into an empty string, so the comparisons in
        /// ChangePath and in the setter are plain string checks.
        /// </summary>
        private string selectedPath = string.Empty;

        public SelectFolderPanel()
        {
            butBrowse.Text = "...";
            butBrowse.Width = 30;
            butBrowse.Dock = DockStyle.Right;
            butBrowse.Click += butBrowse_Click;
            tbPath.Dock = DockStyle.Fill;
            // Leaving the box commits the typed text. If Enter already committed the same text,
            // ChangePath returns at once, so PathChanged is not raised twice.
            tbPath.Validated += (s, e) => ChangePath(tbPath.Text);
            tbPath.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                {
                    ChangePath(tbPath.Text);
                    // Stops the Enter keypress from going on to the text box once the path is
                    // committed.
                    e.SuppressKeyPress = true;
                }
            };
            Controls.Add(tbPath);
            Controls.Add(butBrowse);
            Height = tbPath.PreferredHeight;
        }

        public delegate void PathChangedHandler(object sender, PathChangedArgs pca);

        public event PathChangedHandler PathChanged;

        public event EventHandler SelectedPathChanged;

        public event PutLogHandler OnPutLog;

        [Bindable(true)]
        public string SelectedPath
        {
            get { return selectedPath; }
            set
            {
                value = value ?? string.Empty;
                // The box is rewritten even when the value is unchanged, so it always shows
                // exactly the stored path.
                tbPath.Text = value;
                if (value != selectedPath)
                {
                    selectedPath = value;
                    if (SelectedPathChanged != null)
                    {
                        SelectedPathChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// The folder in use, ending with a directory separator: SelectedPath when that folder
        /// exists, otherwise the user's documents folder.
        /// </summary>
        public string ActualSelectedPath
        {
            get
            {
                // Existence is checked on every read, so a folder removed after it was chosen
                // falls back here.
                string path = Directory.Exists(selectedPath) ? selectedPath : Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                return path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : path + Path.DirectorySeparatorChar;
            }
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = ActualSelectedPath;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    ChangePath(dialog.SelectedPath);
                }
            }
        }

        private void ChangePath(string path)
        {
            if (path == selectedPath)
            {
                return;
            }
            SelectedPath = path;
            if (OnPutLog != null)
            {
                OnPutLog(Directory.Exists(path) ? "Folder: " + path : "Folder not found: " + path + ", using " + ActualSelectedPath);
            }
            if (PathChanged != null)
            {
                PathChanged(this, new PathChangedArgs(ActualSelectedPath));
            }
        }
    }
}
