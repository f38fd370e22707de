using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Talvolia
{
    /// <summary>
    /// Lists the files of a PC folder whose names match MatchPattern, a regular expression
    /// compared ignoring case (all files when it is empty), with their sizes and times.
    /// </summary>
    public class FileListView : ListView
    {
        public FileListView()
        {
            View = View.Details;
            Columns.Add("Name", 200);
            Columns.Add("Size", 80, HorizontalAlignment.Right);
            Columns.Add("Date", 130);
        }

        public FileListView(IContainer container) : this()
        {
            container.Add(this);
        }

        public string CurrentPath { get; set; }

        public string MatchPattern { get; set; }

        /// <summary>The name of the first selected file, or an empty string.</summary>
        public string SelectedFile
        {
            get { return SelectedItems.Count > 0 ? SelectedItems[0].Text : string.Empty; }
        }

        public string[] SelectedFiles
        {
            get { return SelectedItems.Cast<ListViewItem>().Select(item => item.Text).ToArray(); }
        }

        public void UpdateFileList(string folder)
        {
            CurrentPath = folder;
            BeginUpdate();
            Items.Clear();
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                foreach (FileInfo file in new DirectoryInfo(folder).GetFiles().OrderBy(f => f.Name))
                {
                    if (string.IsNullOrEmpty(MatchPattern) || Regex.IsMatch(file.Name, MatchPattern, RegexOptions.IgnoreCase))
                    {
                        Items.Add(new ListViewItem(new string[] { file.Name, file.Length.ToString(), file.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss") }));
                    }
                }
            }
            EndUpdate();
        }

        /// <summary>A list that comes into view lists its folder again, with the files saved meanwhile.</summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && CurrentPath != null)
            {
                UpdateFileList(CurrentPath);
            }
        }
    }
}
