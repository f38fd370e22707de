/*
 * A one-row readout with a link-styled name label and a value label, showing one reflected member
 * of an object, or a group title when built from a group string. Colors come from an ArgbSetup,
 * and channel names found in the display name select channel colors. Pressing Return on the name
 * or double-clicking it opens InputForm for editable, writable properties. It then raises
 * RefreshPerformClick and reports a failed confirmation through StatusMessageChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Controller;
using ScopeViewer.Properties;

namespace ScopeViewer
{
    public partial class ReadoutItem : UserControl {
        private ItemInfo itemInfo = null;
        private int IndentWidth = 10;
        private String namestr = String.Empty;
        private String valuestr = String.Empty;

        public ReadoutItem()
        {
            InitializeComponent();
            this.IsGroupTitle = false;
            DoubleBuffered = true;
        }

        public ReadoutItem(ItemInfo info, ArgbSetup setup, Indent indent)
            : this()
        {
            InitItem(info, setup);
            this.Indent = indent;
            if (this.Indent != Indent.None) {
                // Example: the name label starts at X=3 and 72 wide. Level1 moves it to X=13 and
                // shrinks it to 62, and Level2 to X=23 and 52, so the value label keeps its place.
                int indentw = this.Indent == Indent.Level2 ? this.IndentWidth * 2 : this.IndentWidth;
                this.nameLabel.Location = new Point(this.nameLabel.Location.X + indentw, this.nameLabel.Location.Y);
                this.nameLabel.Width -= indentw;
            }
        }

        public Indent Indent { get; private set; }

        /// <summary>
        /// itemInfo must be stored before UpdateValues, because UpdateValues ends in UpdateValue,
        /// which reads it to fill the value text. Derived classes call this after building their
        /// own controls.
        /// </summary>
        protected void InitItem(ItemInfo info, ArgbSetup setup)
        {
            this.Name = info.Info.Name;
            this.DispName = info.DisplayName;
            itemInfo = info;
            this.ArgbSetup = setup;

            this.UpdateValues(setup);
        }

        public void UpdateValues(ArgbSetup setup)
        {
            // A null setup falls back to a default ArgbSetup; ChannelArgb needs at least two
            // entries.
            if (setup == null) {
                setup = new ArgbSetup();
            }
            Color foreColor = Color.FromArgb(setup.ForeArgb);
            Color backColor = Color.FromArgb(setup.BackArgb);
            Color channelColor1 = Color.FromArgb(setup.ChannelArgb[0]);
            Color channelColor2 = Color.FromArgb(setup.ChannelArgb[1]);
            Dictionary<String, Color> colorTable = null;
            // Exactly four channel colors add the CH3 and CH4 keys; any other length maps only
            // channels 1 and 2.
            if (setup.ChannelArgb.Length == 4) {
                Color channelColor3 = Color.FromArgb(setup.ChannelArgb[2]);
                Color channelColor4 = Color.FromArgb(setup.ChannelArgb[3]);
                colorTable = new Dictionary<String, Color>()
                {
                    {"Channel1", channelColor1}, {"CH1", channelColor1},
                    {"Channel2", channelColor2}, {"CH2", channelColor2},
                    {"Channel3", channelColor3}, {"CH3", channelColor3},
                    {"Channel4", channelColor4}, {"CH4", channelColor4},
                };
            }
            else {
                colorTable = new Dictionary<String, Color>()
                {
                    {"Channel1", channelColor1}, {"CH1", channelColor1},
                    {"Channel2", channelColor2}, {"CH2", channelColor2},
                };
            }

            // Group title rows take this branch, since their Name and Value are set empty. Their
            // text takes the background color and the control's fill takes the channel or
            // foreground color, inverting the normal scheme.
            if (String.IsNullOrEmpty(this.Name) && String.IsNullOrEmpty(this.Value)) {
                this.NameColor = backColor;
                this.BackColor = GetItemColor(this.DispName, foreColor, colorTable);
            }
            else {
                this.ForeColor = foreColor;
                this.NameColor = GetItemColor(this.DispName, this.ForeColor, colorTable);
            }

            this.UpdateValue();
        }

        public Color NameColor {
            get { return nameLabel.ForeColor; }
            // All four LinkLabel color states get the same value, so the name does not change
            // color when clicked or visited.
            set {
                this.nameLabel.ForeColor = value;
                this.nameLabel.ActiveLinkColor = value;
                this.nameLabel.LinkColor = value;
                this.nameLabel.VisitedLinkColor = value;
            }
        }

        public ReadoutItem(String group, ArgbSetup setup)
            : this()
        {
            // Group titles keep itemInfo null, so UpdateValue leaves Value empty and double-click
            // editing does nothing.
            this.IsGroupTitle = true;
            this.Name = String.Empty;
            this.DispName = group;
            this.Value = String.Empty;
            UpdateValues(setup);
        }

        public bool IsGroupTitle { get; private set; }

        /// <summary>
        /// Virtual so ReadoutItemEx can rebuild its child rows after the base sets the value text
        /// from itemInfo.ToString().
        /// </summary>
        public virtual void UpdateValue() {
            if (this.itemInfo != null) {
                this.Value = this.itemInfo.ToString();
            }
        }

        private Color GetItemColor(String item, Color defaultColor, Dictionary<String, Color> colorTable)
        {
            // Substring match: the first table key found in the name wins, so "CH2 Offset" gets
            // channel 2's color. Names with no key get defaultColor.
            foreach (String key in colorTable.Keys) {
                if (item.Contains(key)) {
                    return colorTable[key];
                }
            }
            return defaultColor;
        }

        public ItemInfo ItemInfo
        {
            get { return itemInfo; }
        }

        protected ArgbSetup ArgbSetup { get; private set; }

        public String DispName
        {
            get { return namestr; }
            set
            {
                namestr = value;
                // Only the last path segment is shown, while DispName keeps the full string for
                // color matching.
                String[] lines = namestr.Split(ItemInfo.PathSeparator);
                this.nameLabel.Text = lines[lines.Length - 1];
            }
        }

        public String Value
        {
            get { return valuestr; }
            set
            {
                valuestr = value;
                valueLabel.Text = valuestr;
            }
        }

        #region double click to change value

        /// <summary>
        /// Editing runs only when the member is an editable, writable property on a non-null
        /// object; otherwise the double-click is ignored.
        /// </summary>
        private void nameLabel_DoubleClicked(object sender, EventArgs e)
        {
            ItemInfo info = this.ItemInfo;
            if (info != null) {
                MemberInfo minfo = info.Info;
                Object obj = info.Obj;
                if (EditableAttribute.GetEditable(minfo)) {
                    if (obj != null && minfo != null && minfo.MemberType == MemberTypes.Property) {
                        PropertyInfo pi = minfo as PropertyInfo;
                        if (pi.CanWrite) {
                            using (InputForm dlg = new InputForm(obj, pi))
                            {
                                if (dlg.ShowDialog() == DialogResult.OK)
                                {
                                    dlg.SetValue(Settings.Default.RemoteIntervalInMilliSeconds);
                                }                                    
                                
                                // Refresh and confirmation run whether the dialog was accepted or
                                // cancelled; a failed ConfirmValue is reported as a warning with
                                // its message.
                                if (this.RefreshPerformClick != null) {
                                    this.RefreshPerformClick(this, EventArgs.Empty);
                                }                                    

                                String errmsg;
                                if (!dlg.ConfirmValue(out errmsg)) {
                                    this.OnStatusMessageChanged(this, new StatusEventArgs(MessageBoxIcon.Warning, errmsg));
                                }
                            }
                        }
                    }
                }
            }
        }

        private void nameLabel_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            // Return on the focused name acts like a double-click, giving keyboard access to
            // editing.
            if (e.KeyCode == Keys.Return) {
                this.nameLabel_DoubleClicked(sender, e);
            }
        }

        #endregion

        #region Event

        public event EventHandler<StatusEventArgs> StatusMessageChanged;

        /// <summary>
        /// The sender argument is ignored and this control is passed as sender. ReadoutItemEx uses
        /// these methods as handlers to forward its child rows' events.
        /// </summary>
        protected void OnStatusMessageChanged(Object sender, StatusEventArgs e) {
            if (this.StatusMessageChanged != null) {
                this.StatusMessageChanged(this, e);
            }
        }

        protected void OnRefreshPerformClick(object sender, EventArgs e) {
            if (this.RefreshPerformClick != null) {
                this.RefreshPerformClick(this, e);
            }
        }
        public event System.EventHandler RefreshPerformClick;
        #endregion
    }
}
