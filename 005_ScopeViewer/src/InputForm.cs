using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Controller;

namespace ScopeViewer
{
    /// <summary>
    /// Asks for a new value of one property of the instrument. Enumerations are chosen from a
    /// list of their display names; numbers and text are typed, numbers with an SI prefix if
    /// wanted ("500m"). SetValue writes the value; ConfirmValue checks, after the instrument was
    /// read again, that it took the value.
    /// </summary>
    public class InputForm : Form
    {
        private readonly object obj;
        private readonly PropertyInfo pi;
        private readonly DropDownItem[] items;
        private object newValue;
        private bool valueSet;

        public InputForm(object obj, PropertyInfo pi)
        {
            this.obj = obj;
            this.pi = pi;
            InitializeComponent();

            nameLabel.Text = AttributeUtil.GetDisplayName(obj, pi);
            object value = pi.GetValue(obj, null);
            if (pi.PropertyType.IsEnum)
            {
                string[] names = EnumAttribute.GetDisplayNames(pi.PropertyType) ?? Enum.GetNames(pi.PropertyType);
                items = DropDownItem.GetItems(pi.PropertyType, names);
                valueComboBox.Items.AddRange(items);
                valueComboBox.SelectedIndex = DropDownItem.FindIndex(items, (Enum)value);
                valueComboBox.Visible = true;
                valueTextBox.Visible = false;
            }
            else
            {
                // Invariant culture, so the text parses back by the same rules in ReadValue: 0.5
                // shows as "0.5", never "0,5".
                valueTextBox.Text = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// OK closes the dialog only when the entry can be read as a value of the property's type.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only OK reads the entry; Cancel and the close box close without checking it.
            if (DialogResult == DialogResult.OK)
            {
                try
                {
                    newValue = ReadValue();
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is InvalidCastException)
                {
                    // Keeping the form open lets the user correct the entry; other exception types
                    // are not caught here.
                    errorLabel.Text = ex.Message;
                    e.Cancel = true;
                }
            }
            base.OnFormClosing(e);
        }

        private object ReadValue()
        {
            Type type = pi.PropertyType;
            if (items != null)
            {
                // The list takes no typed text, so a negative index means nothing is chosen; OK is
                // then refused.
                if (valueComboBox.SelectedIndex < 0)
                    throw new FormatException("Choose a value.");
                return ((DropDownItem)valueComboBox.SelectedItem).Value;
            }
            string text = valueTextBox.Text.Trim();
            // Only decimals take the SI-prefixed form; an int property accepts "500" but throws
            // FormatException on "500m".
            if (type == typeof(decimal))
                return Controller.Convert.ToDecimal(text);
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes the value that OK accepted, then waits intervalMs so that the instrument has
        /// applied it before it is read again.
        /// </summary>
        public void SetValue(int intervalMs)
        {
            // Meant for after the dialog closed with OK; otherwise newValue is still null.
            pi.SetValue(obj, newValue, null);
            valueSet = true;
            // Blocks the calling thread for the whole interval.
            Thread.Sleep(intervalMs);
        }

        /// <summary>
        /// True when nothing was written or the property now reads the written value.
        /// </summary>
        public bool ConfirmValue(out string errmsg)
        {
            errmsg = string.Empty;
            if (!valueSet)
                return true;

            object value = pi.GetValue(obj, null);
            // Exact comparison: an instrument that stores 0.123 as 0.12 is reported as not having
            // taken the value.
            if (object.Equals(value, newValue))
                return true;

            errmsg = string.Format("{0}: {1} was not taken; the instrument holds {2}.", nameLabel.Text, newValue, value);
            return false;
        }

        #region Designer

        private Label nameLabel;
        private TextBox valueTextBox;
        private ComboBox valueComboBox;
        private Label errorLabel;
        private Button okButton;
        private Button cancelButton;

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.valueTextBox = new TextBox();
            this.valueComboBox = new ComboBox();
            this.errorLabel = new Label();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoEllipsis = true;
            this.nameLabel.Location = new Point(12, 12);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(256, 18);
            this.nameLabel.TabIndex = 0;
            // 
            // valueTextBox
            // 
            this.valueTextBox.Location = new Point(12, 34);
            this.valueTextBox.Name = "valueTextBox";
            this.valueTextBox.Size = new Size(256, 20);
            this.valueTextBox.TabIndex = 1;
            // 
            // valueComboBox
            // 
            this.valueComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.valueComboBox.Location = new Point(12, 34);
            this.valueComboBox.Name = "valueComboBox";
            this.valueComboBox.Size = new Size(256, 21);
            this.valueComboBox.TabIndex = 1;
            this.valueComboBox.Visible = false;
            // 
            // errorLabel
            // 
            this.errorLabel.AutoEllipsis = true;
            this.errorLabel.ForeColor = Color.Red;
            this.errorLabel.Location = new Point(12, 60);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new Size(256, 18);
            this.errorLabel.TabIndex = 2;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(102, 84);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(80, 24);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(188, 84);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(80, 24);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Cancel";
            // 
            // InputForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(280, 120);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.valueTextBox);
            this.Controls.Add(this.valueComboBox);
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Input";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
