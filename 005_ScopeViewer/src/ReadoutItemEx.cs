/*
 * A readout row that also expands the object held by its property into indented child rows. It
 * adds one Level1 row per visible public property and, under any of those whose value has visible
 * properties, Level2 rows. Child rows live in a flow panel under the title row, are rebuilt on
 * each UpdateValue, and are kept at this control's width. Their events are forwarded through
 * ReadoutItem's On* methods, so subscribers see this control as sender.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Controller;

namespace ScopeViewer
{
    public partial class ReadoutItemEx : ReadoutItem
    {
        public ReadoutItemEx()
        {
            InitializeComponent();
        }

        public ReadoutItemEx(ItemInfo info, ArgbSetup setup)
        {
            // InitItem must follow InitializeComponent: it calls the UpdateValue override, which
            // fills flowLayoutPanel.
            InitializeComponent();
            InitItem(info, setup);
        }

        private PropertyInfo[] GetProperties(Object targetObj)
        {
            Type tgtype = targetObj.GetType();
            // Strings yield no child rows, so a string value is shown only as text.
            if (targetObj is String) {
                return new PropertyInfo[] { };
            }

            PropertyInfo[] pinfos = tgtype.GetProperties();
            List<PropertyInfo> pinfoList = new List<PropertyInfo>();
            foreach (var pinfo in pinfos) {
                if (!HiddenAttribute.IsHidden(pinfo)) {
                    pinfoList.Add(pinfo);
                }
            }
            return pinfoList.ToArray();
        }

        public override void UpdateValue()
        {
            base.UpdateValue();

            Object obj = this.ItemInfo.Obj;
            MemberInfo minfo = this.ItemInfo.Info;
            // The member is read as a property. An empty property list returns early and leaves
            // the previous child rows in place.
            Object tgobj = ((PropertyInfo)minfo).GetValue(obj, null);
            PropertyInfo[] pinfos = GetProperties(tgobj);
            if (pinfos.Length == 0) {
                return;
            }

            int pinfolen = pinfos.Length - 1;

            List<Control> controlList = new List<Control>();
            for (int i = 0; i <= pinfolen; i++) {
                if (!HiddenAttribute.IsHidden(pinfos[i])) {
                    ReadoutItem item = new ReadoutItem(new ItemInfo(tgobj, pinfos[i], String.Empty), this.ArgbSetup, Indent.Level1);
                    item.Width = this.Width;
                    controlList.Add(item);

                    Object tgobj2 = pinfos[i].GetValue(tgobj, null);
                    PropertyInfo[] pinfos2 = (tgobj2 == null) ? new PropertyInfo[] { } : GetProperties(tgobj2);
                    // Only rows without children of their own, meaning first-level leaves and all
                    // second-level rows, get the refresh and status handlers.
                    if (pinfos2.Length == 0) {
                        item.RefreshPerformClick += OnRefreshPerformClick;
                        item.StatusMessageChanged += OnStatusMessageChanged;
                        continue;
                    }

                    foreach (PropertyInfo info in pinfos2) {
                        item = new ReadoutItem(new ItemInfo(tgobj2, info, String.Empty), this.ArgbSetup, Indent.Level2);
                        item.RefreshPerformClick += OnRefreshPerformClick;
                        item.StatusMessageChanged += OnStatusMessageChanged;
                        item.Width = this.Width;
                        controlList.Add(item);
                    }
                }
            }

            // All rows are built first and swapped in under one suspended layout, so the panel
            // lays out once.
            this.flowLayoutPanel.SuspendLayout();
            this.flowLayoutPanel.Controls.Clear();
            this.flowLayoutPanel.Controls.AddRange(controlList.ToArray());
            this.flowLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// The width is the one the panel gives (ItemWidth); only the height follows the rows.
        /// </summary>
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
        {
            return new System.Drawing.Size(this.Width, base.GetPreferredSize(proposedSize).Height);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // The null check is needed because ReadoutItem's InitializeComponent resizes the
            // control before this class's panel exists, and this virtual override already runs
            // then.
            if (this.flowLayoutPanel != null) {
                this.SuspendLayout();
                foreach (Object obj in this.flowLayoutPanel.Controls) {
                    (obj as Control).Width = this.Width;
                }
                this.ResumeLayout();
            }
            
            base.OnSizeChanged(e);
        }
    }

    public class DoubleBufferedFlowLayoutPanel : FlowLayoutPanel {
        public DoubleBufferedFlowLayoutPanel()
        {
            this.DoubleBuffered = true;
        }
    }
}
