using System;
using System.Drawing;
using System.Windows.Forms;
using Controller;
using ScopeViewer.Properties;

namespace ScopeViewer
{
    /// <summary>
    /// Communication > Select DSO: picks the model that the program works with. OK stores it in
    /// the settings; the program uses it from its next start.
    /// </summary>
    public class ModelSelectorForm : Form
    {
        private readonly Models[] models;

        public ModelSelectorForm()
        {
            InitializeComponent();

            models = Controller.Controller.GetModels();
            // List box items are added in the order of models, so a list index is also an index
            // into models.
            foreach (Models model in models)
            {
                modelListBox.Items.Add(EnumAttribute.GetDisplayName(model));
            }
            // Array.IndexOf gives -1 when the stored model is not in the list, which leaves
            // nothing selected.
            modelListBox.SelectedIndex = Array.IndexOf(models, Settings.Default.Model);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                // A model that is already in use, or no choice at all, changes nothing.
                if (modelListBox.SelectedIndex < 0 || models[modelListBox.SelectedIndex] == Settings.Default.Model)
                {
                    // The caller sees Cancel, so an unchanged choice is treated like a dismissed
                    // dialog.
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    Settings.Default.Model = models[modelListBox.SelectedIndex];
                    Settings.Default.Save();
                }
            }
            base.OnFormClosing(e);
        }

        #region Designer

        private ListBox modelListBox;
        private Button okButton;
        private Button cancelButton;

        private void InitializeComponent()
        {
            this.modelListBox = new ListBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // modelListBox
            // 
            this.modelListBox.IntegralHeight = false;
            this.modelListBox.Location = new Point(12, 12);
            this.modelListBox.Name = "modelListBox";
            this.modelListBox.Size = new Size(196, 124);
            this.modelListBox.TabIndex = 0;
            this.modelListBox.DoubleClick += delegate { this.okButton.PerformClick(); };
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(42, 148);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(80, 24);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(128, 148);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(80, 24);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // ModelSelectorForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(220, 184);
            this.Controls.Add(this.modelListBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelSelectorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Select DSO";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
