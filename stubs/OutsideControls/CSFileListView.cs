// Stand-in for the outside library's instrument file list (LANVOVIK.WAVERUNNER.UTILITY.CSFileListView):
// a ListView that asks its owner for the files of an instrument folder through OnGetFileInfoList and
// shows their names, sizes and times. MatchPattern, when set, is a regular expression that a name
// must match (ignoring case).
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace LANVOVIK.WAVERUNNER.UTILITY
{
    public class CSFileListView : ListView
    {
        public CSFileListView()
        {
            View = View.Details;
            Columns.Add("Name", 200);
            Columns.Add("Size", 80, HorizontalAlignment.Right);
            Columns.Add("Date", 130);
        }

        public CSFileListView(IContainer container) : this()
        {
            container.Add(this);
        }

        public event GetFileInfoListHandler OnGetFileInfoList;

        public string CurrentPath { get; set; }

        public string FileFilter { get; set; }

        public string MatchPattern { get; set; }

        public string[] SelectedFiles
        {
            get { return SelectedItems.Cast<ListViewItem>().Select(item => item.Text).ToArray(); }
        }

        public void UpdateFileList(string folderPath)
        {
            CurrentPath = folderPath;
            UpdateFileList();
        }

        public void UpdateFileList()
        {
            Items.Clear();
            if (OnGetFileInfoList == null || string.IsNullOrEmpty(CurrentPath))
            {
                return;
            }
            foreach (CSFileInfo info in OnGetFileInfoList(CurrentPath, FileFilter ?? string.Empty))
            {
                if (string.IsNullOrEmpty(MatchPattern) || Regex.IsMatch(info.Name, MatchPattern, RegexOptions.IgnoreCase))
                {
                    Items.Add(new ListViewItem(new string[] { info.Name, info.Size.ToString(), info.Time.ToString("yyyy-MM-dd HH:mm:ss") }));
                }
            }
        }
    }
}
