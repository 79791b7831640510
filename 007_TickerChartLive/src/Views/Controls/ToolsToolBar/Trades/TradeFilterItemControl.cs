/*
 * A WinForms user control for one trade filter row: a label, a combo of comparison operations, and
 * one or two numeric inputs. The constructor builds the child controls in code, widens the numeric
 * limits, mirrors the positions for Arabic, and then fills the combo. The second numeric input is
 * shown only when the combo is at index 5, the "Between" entry. Clear, SetProperties and the
 * combo's selection-changed handler each recompute that visibility.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Interfaces;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.ToolsToolBar.Trades
{
    public partial class TradeFilterItemControl : UserControl
    {
        #region Ctor + Init
        public TradeFilterItemControl()
        {
            // The order matters: InitDesign creates the child controls that the next three calls
            // read or change. UpdateLayout must run after every control has been added, or the
            // controls added later would not be mirrored.
            InitializeComponent();
            InitDesign();
            // This replaces the MinValue of 1 set in InitDesign with 0, so both inputs accept
            // zero, the value Clear writes.
            SetControlsProperties();
            UpdateLayout();
            FillAvailableOperations();
        }

        private void InitDesign()
        {
            this.SuspendLayout();

            #region lbl Type

            lblTypeTitle = new CustomLabel();
            lblTypeTitle.BackColor = Color.Transparent;
            lblTypeTitle.Location = new Point(20, 4);
            lblTypeTitle.Size = new Size(58, 18);
            lblTypeTitle.NonResizableFont = true;

            #endregion

            #region Combo price condition

            cmboPriceCondition = new CustomComboBox(null);
            cmboPriceCondition.BackColor = Color.Transparent;
            cmboPriceCondition.Location = new Point(78, 0);
            cmboPriceCondition.SelectedIndex = -1;
            cmboPriceCondition.SelectedItem = null;
            cmboPriceCondition.Size = new Size(152, 23);
            cmboPriceCondition.TabIndex = 0;
            cmboPriceCondition.NonResizableFont = true;
            // This is the only place that wires the handler that toggles numToValue when the user
            // changes the condition.
            cmboPriceCondition.ComboBox_SelectedIndexChanged += CmboPriceConditionSelectedIndexChanged;

            #endregion

            #region Num value

            numValue = new CustomNumericUpDown();
            numValue.BackColor = Color.Transparent;
            numValue.Location = new Point(243, 1);
            numValue.MaxValue = int.MaxValue;
            numValue.MinValue = 1.0m;
            numValue.NumValue = 1.0m;
            numValue.Size = new Size(89, 23);
            numValue.TabIndex = 1;
            numValue.DecimalPlaces = 3;

            #endregion

            #region Num to value

            numToValue = new CustomNumericUpDown();
            numToValue.BackColor = Color.Transparent;
            numToValue.Location = new Point(340, 1);
            numToValue.MaxValue = int.MaxValue;
            numToValue.MinValue = 1.0m;
            numToValue.NumValue = 1.0m;
            numToValue.Size = new Size(89, 23);
            numToValue.TabIndex = 2;
            // This starts hidden to match the default selection at index 3, which is not
            // "Between".
            numToValue.Visible = false;
            numToValue.DecimalPlaces = 3;

            #endregion

            Controls.Add(lblTypeTitle);
            Controls.Add(cmboPriceCondition);
            Controls.Add(numValue);
            Controls.Add(numToValue);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            foreach (Control ctl in this.Controls)
            {
                // Each control's X is flipped around the control's current width so the row reads
                // right to left. For example, with a width of 450, the combo at X=78 and width 152
                // moves to 450-152-78=220.
                ctl.Location = new Point(this.Width - ctl.Size.Width - ctl.Location.X, ctl.Location.Y);
            }
        }

        private void SetControlsProperties()
        {
            BackColor = Color.Transparent;

            numValue.MinValue = 0;
            numValue.MaxValue = int.MaxValue;

            numToValue.MinValue = 0;
            numToValue.MaxValue = int.MaxValue;
        }

        private void FillAvailableOperations()
        {
            cmboPriceCondition.SuspendLayout();
            cmboPriceCondition.Items.Clear();
            // Each item pairs the operation's enum string with its translated display text. The
            // add order sets the indexes, so "Between" ends up at index 5, and the visibility
            // checks below rely on that.
            cmboPriceCondition.Items.Add(
                new ExtendedComboBoxItem(CompanyTradesFilterOperation.Greater.ToEnumString(),
                    TcTextTranslation.ArabizingFormText("Greater than", 19)));
            cmboPriceCondition.Items.Add(
                new ExtendedComboBoxItem(CompanyTradesFilterOperation.EqualsGreater.ToEnumString(),
                    TcTextTranslation.ArabizingFormText("Greater than & Equals", 20)));
            cmboPriceCondition.Items.Add(
                new ExtendedComboBoxItem(CompanyTradesFilterOperation.Equal.ToEnumString(),
                    TcTextTranslation.ArabizingFormText("Equal", 21)));
            cmboPriceCondition.Items.Add(
                new ExtendedComboBoxItem(CompanyTradesFilterOperation.EqualsLess.ToEnumString(),
                    TcTextTranslation.ArabizingFormText("Less than & Equals", 22)));
            cmboPriceCondition.Items.Add(
                new ExtendedComboBoxItem(CompanyTradesFilterOperation.Less.ToEnumString(),
                    TcTextTranslation.ArabizingFormText("Less than", 23)));
            cmboPriceCondition.Items.Add(
                new ExtendedComboBoxItem(CompanyTradesFilterOperation.Between.ToEnumString(),
                    TcTextTranslation.ArabizingFormText("Between", 90)));
            // Index 3 is the fourth item added, EqualsLess ("Less than & Equals"), which is the
            // default condition.
            cmboPriceCondition.SelectedIndexWithoutEvetns = 3;
            cmboPriceCondition.ResumeLayout();
        }
        #endregion
        /// <summary>
        /// This resets the row to its default condition and sets both values to zero.
        /// </summary>
        public void Clear()
        {
            cmboPriceCondition.SelectedIndexWithoutEvetns = 3;
            numValue.NumValue = 0;
            numToValue.NumValue = 0;
            // Visibility is set here directly rather than left to the selection-changed handler.
            numToValue.Visible = cmboPriceCondition.SelectedIndex == 5;
        }

        public void SetProperties(CompanyTradesFilterOperation condition, double value, double toValue)
        {
            Condition = condition;
            // Both doubles are converted to strings with ConversionUtils.ToString before they are
            // assigned to the Value and ToValue properties.
            Value = ConversionUtils.ToString(value);
            ToValue = ConversionUtils.ToString(toValue);
            // This is recomputed from the combo's index after Condition has been assigned, so the
            // second input matches the loaded condition.
            numToValue.Visible = cmboPriceCondition.SelectedIndex == 5;
        }

        private void CmboPriceConditionSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            // Only "Between" at index 5 needs an upper bound, so any other selection hides
            // numToValue.
            numToValue.Visible = cmboPriceCondition.SelectedIndex == 5;
        }
    }
}
