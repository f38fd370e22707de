// Stand-in for the outside control library's numeric text box (LANVOVIK.ValueBox): a TextBox that
// holds a decimal Value between MinimumValue and MaximumValue. Typed text is read with
// InputNumberStyle when the box is left or Enter is pressed; text that does not parse falls back to
// DefaultValue. The value is shown with OutputTextFormat.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace LANVOVIK
{
    public class ValueBox : TextBox
    {
        private decimal value;

        public ValueBox()
        {
            MinimumValue = decimal.MinValue;
            MaximumValue = decimal.MaxValue;
            InputNumberStyle = NumberStyles.Number;
            Text = "0";
        }

        public event EventHandler ValueChanged;

        public decimal DefaultValue { get; set; }

        public decimal MinimumValue { get; set; }

        public decimal MaximumValue { get; set; }

        public NumberStyles InputNumberStyle { get; set; }

        public string OutputTextFormat { get; set; }

        [Bindable(true)]
        public decimal Value
        {
            get { return value; }
            set
            {
                decimal v = Math.Min(Math.Max(value, MinimumValue), MaximumValue);
                bool changed = v != this.value;
                this.value = v;
                Text = string.IsNullOrEmpty(OutputTextFormat) ? v.ToString(CultureInfo.InvariantCulture) : v.ToString(OutputTextFormat, CultureInfo.InvariantCulture);
                if (changed && ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ReadText();
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            ReadText();
            base.OnValidating(e);
        }

        private void ReadText()
        {
            decimal v;
            Value = decimal.TryParse(Text.Trim(), InputNumberStyle, CultureInfo.InvariantCulture, out v) ? v : DefaultValue;
        }
    }
}
