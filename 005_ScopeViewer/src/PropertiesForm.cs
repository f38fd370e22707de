/*
 * A small dialog wrapping a PropertiesPanel. It centers itself over its owner on load. When Add is
 * pressed, it passes the panel's selected items to AddButtonClicked subscribers, who can set
 * Canceled in the args to report a failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ScopeViewer.Properties;

namespace ScopeViewer
{
    public partial class PropertiesForm : Form {
        public PropertiesForm()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Owner must be set before the form is shown, since it is read without a check.
            // Example: an owner at X=100 and 800 wide with a 400-wide dialog gives left = 100 +
            // (800-400)/2 = 300.
            int left = this.Owner.Location.X + (this.Owner.Width - this.Width) / 2;
            int top = this.Owner.Location.Y + (this.Owner.Height - this.Height) / 2;
            this.Location = new Point(left, top);
            base.OnLoad(e);
        }

        public PropertiesPanel Panel
        {
            get { return propertiesPanel1; }
        }

        public event EventHandler<DragItemInfosArgs> AddButtonClicked;

        private void addButton_Click(object sender, EventArgs e) {
            DragItemInfo[] items = this.Panel.GetSelectedItems();
            // The not-selected message also appears when no handler is attached, because both
            // conditions share one else branch.
            if (this.AddButtonClicked != null && items.Length > 0) {
                DragItemInfosArgs args = new DragItemInfosArgs(items);
                this.AddButtonClicked(this, args);
                if (args.Canceled) {
                    MessageBox.Show(this, Resources.DIALOG_FAILED_TO_ADD_ITEMS, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else {
                MessageBox.Show(this, Resources.DIALOG_ITEMS_NOT_SELECTED, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void closeButton_Click(object sender, EventArgs e) {
            this.Close();
        }
    }


    #region DragItemInfosArgs

    public class DragItemInfosArgs : EventArgs
    {
        public DragItemInfosArgs(DragItemInfo[] items)
        {
            Items = items;
            // Handlers set Canceled to true to make the dialog show the failure message.
            Canceled = false;
        }

        public DragItemInfo[] Items { get; set; }
        public bool Canceled { get; set; }
    }

    #endregion

}
