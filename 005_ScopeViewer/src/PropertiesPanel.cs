/*
 * Lists setups in a combo box and, for the selected one, builds a tree of its readable properties
 * by reflection, turning values that implement ISetup into named groups. Selecting an entry
 * rebuilds the tree and raises SelectedSetupChanged. RefreshMembers later re-reads each value by
 * its node Name, so that Name must hold the same path AddMembers built. The requestedSetup field
 * links SelectedSetup and Insert: a setup asked for before it exists is selected the moment its
 * entry is inserted. Dragging and GetSelectedItems both go through GetItems.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Controller;
using ScopeViewer.Properties;

namespace ScopeViewer
{
    /// <summary>
    /// Flags, so that combinations are tested with a bitwise AND, as AddMembers does.
    /// </summary>
    [Flags]
    public enum PropertyAttributes
    {
        None = 0,
        /// <summary>
        /// The instrument's editable methods are listed too. They become buttons when added to a
        /// readout panel.
        /// </summary>
        ControlChildren = 1,
    }

    /// <summary>
    /// The left pane of the main window and the list of the Add items dialog. A selector holds the
    /// setups that were added, each with its image; the tree below shows the selected setup's
    /// groups and values. Values are dragged from the tree onto a readout panel, or handed out by
    /// GetSelectedItems.
    /// </summary>
    public class PropertiesPanel : UserControl
    {
        /// <summary>
        /// Image indices: 0 group, 1 value, 2 method, 3 instrument, 4 hard copy, 5 document.
        /// </summary>
        private const int GroupImage = 0;
        private const int ValueImage = 1;
        private const int MethodImage = 2;
        private const int InstrumentImage = 3;

        /// <summary>
        /// One combo-box item. ToString gives the text the combo box shows for it.
        /// </summary>
        private class Entry
        {
            public ISetup Setup;
            public string Text;
            public int ImageIndex;
            public PropertyAttributes Attributes;

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Kept in step with refreshButton.Enabled. The button starts disabled in
        /// InitializeComponent, which matches the default false.
        /// </summary>
        private bool isOnline;
        private bool readOnly;
        /// <summary>
        /// The setup last asked for through SelectedSetup. A window is often activated before its
        /// setup is added, so the entry is selected when it arrives.
        /// </summary>
        private ISetup requestedSetup;

        public PropertiesPanel()
        {
            InitializeComponent();
        }

        public event EventHandler<SetupEventArgs> RefreshButtonClicked;

        public event EventHandler<StatusEventArgs> StatusMessageChanged;

        /// <summary>
        /// Raised whenever the selected setup changes, so that a data binding follows it.
        /// </summary>
        public event EventHandler SelectedSetupChanged;

        /// <summary>
        /// The refresh button can be used only while online.
        /// </summary>
        public bool IsOnline
        {
            get { return isOnline; }
            set
            {
                isOnline = value;
                refreshButton.Enabled = value;
            }
        }

        /// <summary>
        /// A read-only panel shows the setups it was given and offers neither the selector nor the
        /// refresh button.
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                // With the selector disabled, the user cannot switch setups, so the panel keeps
                // showing whatever was selected when it was given its setups.
                setupComboBox.Enabled = !value;
                refreshButton.Visible = !value;
            }
        }

        public int SplitterDistance
        {
            get { return splitContainer.SplitterDistance; }
            set { splitContainer.SplitterDistance = value; }
        }

        public Orientation SplitterOrientation
        {
            get { return splitContainer.Orientation; }
            set { splitContainer.Orientation = value; }
        }

        /// <summary>
        /// Null when nothing is selected. Setting a setup that has no entry clears the selection.
        /// </summary>
        public ISetup SelectedSetup
        {
            get
            {
                // The as cast yields null when SelectedIndex is -1, so no entry means a null
                // setup.
                Entry entry = setupComboBox.SelectedItem as Entry;
                return entry != null ? entry.Setup : null;
            }
            set
            {
                // Remembered even when the setup has no entry yet, so that a later Insert of the
                // same setup selects it.
                requestedSetup = value;
                int index = IndexOf(value);
                if (setupComboBox.SelectedIndex != index)
                {
                    // Assigning -1 for an unknown setup clears the selection, and through the
                    // change handler the tree.
                    setupComboBox.SelectedIndex = index;
                }
            }
        }

        public void Add(ISetup setup, string text, int imageIndex)
        {
            // Appends, because an index equal to Count is within the range the clamp allows.
            Insert(setup, text, imageIndex, setupComboBox.Items.Count);
        }

        public void Insert(ISetup setup, string text, int imageIndex, int index)
        {
            Insert(new Entry { Setup = setup, Text = text, ImageIndex = imageIndex, Attributes = PropertyAttributes.None }, index);
        }

        /// <summary>
        /// Puts the setup first and selects it.
        /// </summary>
        public void Insert(ISetup setup, string text, PropertyAttributes attributes)
        {
            // Setting requestedSetup before inserting is what makes the private Insert select the
            // new entry. The attributes stay on the entry so that AddMembers can list methods for
            // it.
            requestedSetup = setup;
            Insert(new Entry { Setup = setup, Text = text, ImageIndex = InstrumentImage, Attributes = attributes }, 0);
        }

        private void Insert(Entry entry, int index)
        {
            // Clamps the index to 0..Count. For example, with 3 items, 7 becomes 3 (append) and -2
            // becomes 0, so Items.Insert gets no out-of-range index.
            index = Math.Min(Math.Max(index, 0), setupComboBox.Items.Count);
            setupComboBox.Items.Insert(index, entry);
            // Compares by reference. While requestedSetup is null, an entry whose setup is null
            // also matches and is selected.
            if (entry.Setup == requestedSetup)
            {
                setupComboBox.SelectedIndex = index;
            }
        }

        public void Remove(ISetup setup)
        {
            int index = IndexOf(setup);
            if (index >= 0)
            {
                // Removing the selected item clears the selection, and the tree with it.
                setupComboBox.Items.RemoveAt(index);
            }
        }

        public void Rename(ISetup setup, string text)
        {
            int index = IndexOf(setup);
            if (index >= 0)
            {
                // The cast holds because the Insert methods are the only place items are added,
                // and they add only Entry objects.
                Entry entry = (Entry)setupComboBox.Items[index];
                entry.Text = text;
                // Assigning the item again makes the combo box redraw its text.
                setupComboBox.Items[index] = entry;
                // Only the root node shows the setup's text. Group and value nodes keep their own
                // names.
                if (setupComboBox.SelectedIndex == index && treeView.Nodes.Count > 0)
                {
                    treeView.Nodes[0].Text = text;
                }
            }
        }

        /// <summary>
        /// Reads every value in the tree again from the selected setup.
        /// </summary>
        public void RefreshMembers()
        {
            ISetup setup = SelectedSetup;
            if (setup == null)
                return;

            // BeginUpdate suppresses repainting while every node's text may change.
            treeView.BeginUpdate();
            foreach (TreeNode node in treeView.Nodes)
            {
                RefreshNode(setup, node);
            }
            treeView.EndUpdate();
        }

        private void RefreshNode(ISetup setup, TreeNode node)
        {
            // Root and group nodes carry no ItemInfo and are only walked. Value and method nodes
            // are looked up again from node.Name against the setup.
            if (node.Tag is ItemInfo)
            {
                ItemInfo info = ItemInfo.GetItemInfo(setup, node.Name);
                // When the path no longer resolves, the node keeps its old tag and text.
                if (info != null)
                {
                    // Replacing the tag means a later drag carries the newly read ItemInfo.
                    node.Tag = info;
                    node.Text = GetText(info);
                }
            }
            foreach (TreeNode child in node.Nodes)
            {
                RefreshNode(setup, child);
            }
        }

        /// <summary>
        /// A selected value gives itself, a selected group gives the values and methods directly
        /// under it. Nothing selected gives an empty array.
        /// </summary>
        public DragItemInfo[] GetSelectedItems()
        {
            TreeNode node = treeView.SelectedNode;
            if (node == null)
                return new DragItemInfo[0];
            return GetItems(node);
        }

        private DragItemInfo[] GetItems(TreeNode node)
        {
            List<DragItemInfo> items = new List<DragItemInfo>();
            // Every item is given the selected setup as its root, not the nested object that owns
            // the member.
            ISetup root = SelectedSetup;
            if (node.Tag is ItemInfo)
            {
                items.Add(new DragItemInfo((ItemInfo)node.Tag, root));
            }
            else
            {
                // Only one level deep. Selecting the root gives its direct values and methods, but
                // none of those inside its groups.
                foreach (TreeNode child in node.Nodes)
                {
                    if (child.Tag is ItemInfo)
                        items.Add(new DragItemInfo((ItemInfo)child.Tag, root));
                }
            }
            return items.ToArray();
        }

        private int IndexOf(ISetup setup)
        {
            // A linear search by reference. It returns -1 when the setup is absent.
            for (int i = 0; i < setupComboBox.Items.Count; i++)
            {
                if (((Entry)setupComboBox.Items[i]).Setup == setup)
                    return i;
            }
            return -1;
        }

        private void setupComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            treeView.BeginUpdate();
            // The tree is rebuilt from scratch on each change, so the previous expansion state is
            // lost.
            treeView.Nodes.Clear();
            Entry entry = setupComboBox.SelectedItem as Entry;
            if (entry != null)
            {
                TreeNode root = new TreeNode(entry.Text, entry.ImageIndex, entry.ImageIndex);
                // A fresh path list for the cycle check. The empty group makes top-level node
                // names bare property names.
                AddMembers(root, entry.Setup, string.Empty, entry.Attributes, new List<object>());
                treeView.Nodes.Add(root);
                root.Expand();
            }
            treeView.EndUpdate();

            if (SelectedSetupChanged != null)
                SelectedSetupChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Values that are setups themselves become groups, and their members are listed under
        /// them with the group path that ItemInfo.GetItemInfo walks. Hidden and unreadable
        /// members, null values and objects already listed above are left out.
        /// </summary>
        private void AddMembers(TreeNode parent, object obj, string group, PropertyAttributes attributes, List<object> path)
        {
            // The path acts as a stack of the objects from the root down to obj. It is pushed here
            // and popped at the end, so a value is skipped only when it is one of its own
            // ancestors.
            path.Add(obj);
            foreach (PropertyInfo pi in obj.GetType().GetProperties())
            {
                // Indexers are skipped, since GetValue with null arguments cannot read them.
                if (!pi.CanRead || pi.GetIndexParameters().Length > 0 || HiddenAttribute.IsHidden(pi))
                    continue;

                object value;
                try
                {
                    value = pi.GetValue(obj, null);
                }
                catch (TargetInvocationException ex)
                {
                    OnStatusMessageChanged(new StatusEventArgs(MessageBoxIcon.Warning, ex.InnerException.Message));
                    continue;
                }
                // Without the ancestor check, a setup that refers back to a parent would recurse
                // without end.
                if (value == null || path.Contains(value))
                    continue;

                // Matches by interface name only, so an interface named ISetup is taken as a group
                // whatever its namespace.
                if (value.GetType().GetInterface("ISetup") != null)
                {
                    // For example, property Channel1 of the group Channels is named Channels, the
                    // separator, then Channel1. At the top level the name is just Channel1.
                    string name = string.IsNullOrEmpty(group) ? pi.Name : group + ItemInfo.PathSeparator + pi.Name;
                    TreeNode node = new TreeNode(AttributeUtil.GetDisplayName(obj, pi), GroupImage, GroupImage);
                    node.Name = name;
                    // The attributes are passed down, so nested groups list their methods too.
                    AddMembers(node, value, name, attributes, path);
                    parent.Nodes.Add(node);
                }
                else
                {
                    // The node Name takes info.Path, which is the key that RefreshNode resolves
                    // later.
                    ItemInfo info = new ItemInfo(obj, pi, group);
                    TreeNode node = new TreeNode(GetText(info), ValueImage, ValueImage);
                    node.Name = info.Path;
                    node.Tag = info;
                    parent.Nodes.Add(node);
                }
            }

            // Methods are listed after the properties, so they come last in each group.
            if ((attributes & PropertyAttributes.ControlChildren) != 0)
            {
                foreach (MethodInfo mi in obj.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Skips property accessors (special names) and methods that need arguments,
                    // since those cannot be called without input.
                    if (mi.IsSpecialName || mi.GetParameters().Length > 0 || !EditableAttribute.GetEditable(mi))
                        continue;

                    ItemInfo info = new ItemInfo(obj, mi, group);
                    TreeNode node = new TreeNode(info.DisplayName, MethodImage, MethodImage);
                    node.Name = info.Path;
                    node.Tag = info;
                    parent.Nodes.Add(node);
                }
            }
            // The pop that matches the push at the start, which restores the path for the caller's
            // next sibling.
            path.RemoveAt(path.Count - 1);
        }

        private static string GetText(ItemInfo info)
        {
            // Methods show only their name. Properties show "Name = value", with the value coming
            // from ItemInfo's string form.
            if (info.Info.MemberType != MemberTypes.Property)
                return info.DisplayName;
            return string.Format("{0} = {1}", info.DisplayName, info);
        }

        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = e.Item as TreeNode;
            if (node != null)
            {
                DragItemInfo[] items = GetItems(node);
                // Dragging a group with no value children starts no drag.
                if (items.Length > 0)
                {
                    // The payload is the DragItemInfo array itself. A drop target must ask for
                    // that type.
                    DoDragDrop(items, DragDropEffects.Copy);
                }
            }
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            if (RefreshButtonClicked != null)
                RefreshButtonClicked(this, new SetupEventArgs(SelectedSetup));
        }

        protected void OnStatusMessageChanged(StatusEventArgs e)
        {
            if (StatusMessageChanged != null)
                StatusMessageChanged(this, e);
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private SplitContainer splitContainer;
        private ComboBox setupComboBox;
        private Button refreshButton;
        private TreeView treeView;
        private ImageList imageList;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposes the ImageList that was created with the container. The child controls
                // are disposed by the base class through Controls.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the images added to imageList must match the image index constants and the
        /// indices that callers pass to Add and Insert.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer = new SplitContainer();
            this.setupComboBox = new ComboBox();
            this.refreshButton = new Button();
            this.treeView = new TreeView();
            this.imageList = new ImageList(this.components);
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = ColorDepth.Depth32Bit;
            this.imageList.Images.Add(Resources.OpenFolder);
            this.imageList.Images.Add(Resources.SaveTable);
            this.imageList.Images.Add(Resources.AddItems);
            this.imageList.Images.Add(Resources.Dso);
            this.imageList.Images.Add(Resources.SaveBitmap);
            this.imageList.Images.Add(Resources.NewWindow);
            // 
            // setupComboBox
            // 
            this.setupComboBox.Dock = DockStyle.Fill;
            this.setupComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.setupComboBox.Name = "setupComboBox";
            this.setupComboBox.TabIndex = 0;
            this.setupComboBox.SelectedIndexChanged += new EventHandler(this.setupComboBox_SelectedIndexChanged);
            // 
            // refreshButton
            // 
            this.refreshButton.Dock = DockStyle.Right;
            this.refreshButton.Enabled = false;
            this.refreshButton.Image = Resources.Refresh;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(24, 24);
            this.refreshButton.TabIndex = 1;
            this.refreshButton.Click += new EventHandler(this.refreshButton_Click);
            // 
            // treeView
            // 
            this.treeView.Dock = DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.ImageList = this.imageList;
            this.treeView.Name = "treeView";
            this.treeView.TabIndex = 0;
            this.treeView.ItemDrag += new ItemDragEventHandler(this.treeView_ItemDrag);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.setupComboBox);
            this.splitContainer.Panel1.Controls.Add(this.refreshButton);
            this.splitContainer.Panel1MinSize = 24;
            this.splitContainer.Panel2.Controls.Add(this.treeView);
            this.splitContainer.TabIndex = 0;
            // 
            // PropertiesPanel
            // 
            this.Controls.Add(this.splitContainer);
            this.Name = "PropertiesPanel";
            this.Size = new System.Drawing.Size(210, 400);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
