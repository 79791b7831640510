/*
 * Keeps one decimal value bounded by 0 and MaxValue and mirrors it in a text box. Button clicks,
 * typed text and the property setters all go through SetValue, which clamps, rounds and stores the
 * value, and raises ValueChanged only when the stored value changes. ShowValue writes the
 * formatted value back and raises updatingText while it does, so that TextChanged does not read
 * the control's own write as typing. While the user types, the text is left as typed, and Leave
 * reformats it.
 */
namespace FenvoVo.CustomControls.NumericPlusMinusControl
{
    using System;
    using System.Globalization;
    using System.Windows.Forms;
    using FenvoVo.CustomControls.ValueChangedEventArg;

    /// <summary>
    /// A number box between a minus and a plus button: the buttons move the value by Step, the box
    /// takes typed values; the value stays between 0 and MaxValue and shows DecimalPlaces decimals.
    /// </summary>
    public class NumericPlusMinusControl : UserControl
    {
        private readonly Button btnMinus;
        private readonly Button btnPlus;
        private readonly TextBox txtValue;
        private decimal numValue;
        private decimal step = 1M;
        private decimal maxValue = decimal.MaxValue;
        private int decimalPlaces;
        private bool updatingText;

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        public NumericPlusMinusControl()
        {
            this.btnMinus = new Button { Text = "-", Dock = DockStyle.Left, Width = 20, FlatStyle = FlatStyle.Flat };
            this.btnPlus = new Button { Text = "+", Dock = DockStyle.Right, Width = 20, FlatStyle = FlatStyle.Flat };
            this.txtValue = new TextBox { Dock = DockStyle.Fill, TextAlign = HorizontalAlignment.Center, BorderStyle = BorderStyle.None };
            // The fill box is added first so that it is docked last and takes the width the two 20
            // pixel buttons leave.
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnMinus);
            this.Controls.Add(this.btnPlus);
            this.btnMinus.Click += (sender, e) => this.ApplyOperation(NumericValueOperations.Decrement);
            this.btnPlus.Click += (sender, e) => this.ApplyOperation(NumericValueOperations.Increment);
            this.txtValue.TextChanged += this.TxtValue_TextChanged;
            this.txtValue.Leave += (sender, e) => this.ShowValue();
            this.ShowValue();
        }

        public decimal NumValue
        {
            get { return this.numValue; }
            set { this.SetValue(value, false); }
        }

        public decimal Step
        {
            get { return this.step; }
            set { this.step = value; }
        }

        public decimal MaxValue
        {
            get { return this.maxValue; }
            set
            {
                this.maxValue = value;
                // Lowering the maximum below the current value pulls the value down and raises
                // ValueChanged; raising it leaves the value alone.
                if (this.numValue > value)
                {
                    this.SetValue(value, false);
                }
            }
        }

        public int DecimalPlaces
        {
            get { return this.decimalPlaces; }
            set
            {
                // Only the shown text is reformatted here; the stored value is rounded to the new
                // count at its next SetValue.
                this.decimalPlaces = value;
                this.ShowValue();
            }
        }

        public bool ReadOnly
        {
            get { return this.txtValue.ReadOnly; }
            set
            {
                this.txtValue.ReadOnly = value;
                this.btnMinus.Enabled = !value;
                this.btnPlus.Enabled = !value;
            }
        }

        public bool IsFocused()
        {
            return this.txtValue.Focused || this.btnMinus.Focused || this.btnPlus.Focused;
        }

        private void ApplyOperation(NumericValueOperations operation)
        {
            // Increment compares against maxValue - step instead of adding first, so the sum is
            // never formed past the maximum, including the default decimal.MaxValue: with maximum
            // 10 and step 3, 8 goes to 10 and 6 goes to 9. Decrement may go below 0, and SetValue
            // raises it back to 0.
            decimal newValue = operation == NumericValueOperations.Increment
                ? (this.numValue > this.maxValue - this.step ? this.maxValue : this.numValue + this.step)
                : this.numValue - this.step;
            this.SetValue(newValue, false);
        }

        private void TxtValue_TextChanged(object sender, EventArgs e)
        {
            decimal typedValue;
            // Text that does not parse as an invariant-culture number, such as "1.2.3", leaves the
            // value unchanged until Leave rewrites the box.
            if (this.updatingText || !decimal.TryParse(this.txtValue.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out typedValue))
            {
                return;
            }
            this.SetValue(typedValue, true);
        }

        private void SetValue(decimal value, bool onTextChange)
        {
            // With maximum 10 and 1 decimal place, 12.34 becomes 10, -3 becomes 0 and 3.46 becomes
            // 3.5.
            value = Math.Round(Math.Max(0M, Math.Min(this.maxValue, value)), this.decimalPlaces);
            bool changed = value != this.numValue;
            this.numValue = value;
            // Typed values are not written back, so the caret and the partial input stay as the
            // user left them.
            if (!onTextChange)
            {
                this.ShowValue();
            }
            if (changed && this.ValueChanged != null)
            {
                this.ValueChanged(this, new ValueChangedEventArgs(value, onTextChange));
            }
        }

        private void ShowValue()
        {
            this.updatingText = true;
            this.txtValue.Text = this.numValue.ToString("F" + this.decimalPlaces, CultureInfo.InvariantCulture);
            this.updatingText = false;
        }
    }
}
