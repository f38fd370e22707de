// Stand-in for the outside library's instrument folder panel (LANVOVIK.WAVERUNNER.UTILITY.CSFolderPanel):
// a tree of the instrument's storages (INTERNAL, USB) and their folders. Opening a folder asks the
// instrument for its sub-folders through OnQuery with ":FILE:LIST? <storage>,"<path/>",FOLDER"
// (reply: a comma list of quoted names). Choosing a folder sets SelectedPath ("INTERNAL/DATA") and
// raises PathChanged. OnCommand is there for owners that handle commands; browsing sends none.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace LANVOVIK.WAVERUNNER.UTILITY
{
    public class CSFolderPanel : UserControl
    {
        private readonly TextBox tbPath = new TextBox();
        private readonly TreeView tvFolders = new TreeView();
        private string selectedPath = string.Empty;

        public CSFolderPanel()
        {
            tbPath.Dock = DockStyle.Top;
            tbPath.ReadOnly = true;
            tvFolders.Dock = DockStyle.Fill;
            tvFolders.PathSeparator = "/";
            tvFolders.HideSelection = false;
            foreach (string storage in new string[] { "INTERNAL", "USB" })
            {
                tvFolders.Nodes.Add(storage, storage).Nodes.Add(string.Empty);
            }
            tvFolders.BeforeExpand += (s, e) => LoadFolders(e.Node);
            tvFolders.AfterSelect += (s, e) =>
            {
                SelectedPath = e.Node.FullPath;
                if (PathChanged != null)
                {
                    PathChanged(this, new PathChangedArgs(SelectedPath));
                }
            };
            Controls.Add(tvFolders);
            Controls.Add(tbPath);
        }

        public delegate void PathChangedHandler(object sender, PathChangedArgs pca);

        public event PathChangedHandler PathChanged;

        public event EventHandler SelectedPathChanged;

#pragma warning disable 67
        public event CommandHandler OnCommand;
#pragma warning restore 67

        public event CommandHandler OnQuery;

        [Bindable(true)]
        public string SelectedPath
        {
            get { return selectedPath; }
            set
            {
                value = value ?? string.Empty;
                if (value == selectedPath)
                {
                    return;
                }
                selectedPath = value;
                tbPath.Text = value;
                if (SelectedPathChanged != null)
                {
                    SelectedPathChanged(this, EventArgs.Empty);
                }
            }
        }

        private void LoadFolders(TreeNode node)
        {
            node.Nodes.Clear();
            string fullPath = node.FullPath;
            int slash = fullPath.IndexOf('/');
            string storage = slash < 0 ? fullPath : fullPath.Substring(0, slash);
            string path = (slash < 0 ? string.Empty : fullPath.Substring(slash)) + "/";
            string reply = string.Empty;
            if (OnQuery != null)
            {
                OnQuery(string.Format(":FILE:LIST? {0},\"{1}\",FOLDER", storage, path.Replace("\"", "\"\"")), ref reply);
            }
            foreach (string name in SplitNames(reply))
            {
                node.Nodes.Add(name, name).Nodes.Add(string.Empty);
            }
        }

        /// <summary>Reads a comma list of quoted names; doubled quotes stand for one.</summary>
        private static List<string> SplitNames(string reply)
        {
            List<string> names = new List<string>();
            StringBuilder name = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i <= reply.Length; ++i)
            {
                char c = i < reply.Length ? reply[i] : ',';
                if (c == '"')
                {
                    if (quoted && i + 1 < reply.Length && reply[i + 1] == '"')
                    {
                        name.Append(c);
                        ++i;
                    }
                    else
                    {
                        quoted = !quoted;
                    }
                }
                else if (c == ',' && !quoted)
                {
                    if (name.Length > 0)
                    {
                        names.Add(name.ToString());
                    }
                    name.Clear();
                }
                else
                {
                    name.Append(c);
                }
            }
            return names;
        }
    }
}
