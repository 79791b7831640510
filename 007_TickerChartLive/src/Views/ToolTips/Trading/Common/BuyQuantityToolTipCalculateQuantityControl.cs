/*
 * A Windows Forms control that lets the user enter a decimal amount, or take a maximum amount, and
 * ask how large a buy quantity it allows. Typing, key filtering and the mouse wheel keep NumValue
 * and the text box in step, and checking the buying-power box copies MaxValue into NumValue and
 * disables the text box. A left click on Calculate hides any earlier result, disables the button
 * and raises CalculateQuantity with NumValue and CalculatedQuantity as the callback. That callback
 * stores Quantity, re-enables Calculate and shows the "May Buy Qty" label with a Select button,
 * whose left click raises QuantityChanged carrying that Quantity. When GlobalFlags.IsArabic is
 * set, control positions are mirrored across the control's width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using Common;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Views.ToolTips;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;
using NumberFormatter = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.ToolTips.Trading.Common
{
    /// <summary>
    /// buy-sell-calculate-quantity 
    /// </summary>
    public class BuyQuantityToolTipCalculateQuantityControl : UserControl
    {
        /// <summary>
        /// Format passed to ConversionUtils.ToString when the calculated quantity is written into
        /// the confirm label.
        /// </summary>
        private const string QuantityFormat = "N0";

        private CustomLabel lblQuantity;
        private CustomTextBox txtValue;
        private CustomLabel lblConfirmQuantity;
        private CustomCheckBox chkCalculateAllAmount;
        private CustomButton btnSelect;
        private CustomButton btnCalculate;
        /// <summary>
        /// When true, the NumValue setter rewrites the text box even while it has focus. It is
        /// raised only for the duration of a mouse-wheel step.
        /// </summary>
        private bool canSetNumValue;
        private System.ComponentModel.IContainer components;

        public event EventHandler<QuantityChangedEventArgs> QuantityChanged;

        public event DelegateCalculateQuantity CalculateQuantity;

        private decimal _numValue;

        /// <summary>
        /// The amount sent to CalculateQuantity. The setter always stores the value. It rewrites
        /// the text box only when the inner box lacks focus or canSetNumValue is true, so the
        /// typing handlers, which set NumValue while the box is focused, never reformat text under
        /// the caret.
        /// </summary>
        public decimal NumValue
        {
            get { return this._numValue; }
            set
            {
                this._numValue = value;
                if (!this.txtValue.InnerTextBox.Focused || this.canSetNumValue)
                {
                    this.UpdateQuantityText(value);
                }
            }
        }

        private decimal _maxValue;

        public decimal MaxValue
        {
            get { return this._maxValue; }
            // The value is stored after the round trip through the two-decimal formatter, not as
            // given. Every new maximum also resets the entered amount to zero, or to the new
            // maximum while the buying-power box is checked.
            set
            {
                this.UpdateQuantityMaxValue(value);
                this.UpdateQuantityValue(this.chkCalculateAllAmount.Checked ? this._maxValue : decimal.Zero);
            }
        }

        /// <summary>
        /// Write-only. Shows or hides the buying-power box and repositions Calculate. Example at
        /// the default 350 width, English: box at 12 and 195 wide, so Calculate moves to 207.
        /// Arabic, box 220 wide: Calculate first goes to 232, then the box is mirrored to
        /// 350-220-12 = 118 and Calculate, 87 wide, to 350-87-232 = 31.
        /// </summary>
        public bool ShowMaxQuantityOption
        {
            set
            {
                if (value)
                {
                    this.chkCalculateAllAmount.Visible = true;
                    this.chkCalculateAllAmount.Left = 12;
                    // Placed flush against the box, with no 5-pixel gap as in InitDesigner. This
                    // uses the box's unmirrored Right, so the mirroring below must come after it.
                    this.btnCalculate.Left = this.chkCalculateAllAmount.Right;
                    if (GlobalFlags.IsArabic)
                    {
                        this.chkCalculateAllAmount.Left = this.Width - this.chkCalculateAllAmount.Width - this.chkCalculateAllAmount.Left;
                        this.btnCalculate.Left = this.Width - this.btnCalculate.Width - this.btnCalculate.Left;
                    }
                }
                else
                {
                    this.chkCalculateAllAmount.Visible = false;
                    // Centres Calculate, then shifts it 12 pixels left. At width 350 and button
                    // width 87 this gives 175-43-12 = 120, using integer division.
                    this.btnCalculate.Left = this.Width / 2 - this.btnCalculate.Width / 2 - 12;
                }
            }
        }

        private string _AccountID;
        public string AccountID
        {
            get { return this._AccountID; }
            set { if (this._AccountID != value) { this._AccountID = value; } }
        }

        private decimal _price;
        public decimal Price
        {
            get { return this._price; }
            set { if (this._price != value) { this._price = value; } }
        }

        private int _Quantity;
        /// <summary>
        /// Holds the last quantity delivered to CalculatedQuantity. Select reports this value in
        /// QuantityChanged.
        /// </summary>
        public int Quantity
        {
            get { return this._Quantity; }
            set { if (this._Quantity != value) this._Quantity = value; }
        }


        private bool _useMaximumBuyPowerOnly = false;

        /// <summary>
        /// Write-only. True checks the box, which runs ChkCalculateAllAmount_CheckedChanged and
        /// copies MaxValue in, then disables the box so it cannot be unchecked. False only
        /// re-enables the box and leaves it in whatever checked state it has.
        /// </summary>
        public bool UseMaximumBuyPowerOnly
        {
            set
            {
                this._useMaximumBuyPowerOnly = value;
                if (this._useMaximumBuyPowerOnly)
                {
                    this.chkCalculateAllAmount.Checked = this._useMaximumBuyPowerOnly;
                }

                this.chkCalculateAllAmount.Enabled = !this._useMaximumBuyPowerOnly;
            }
        }

        /// <summary>
        /// Order matters here. InitializeComponent sets the 350x131 size that InitDesigner divides
        /// for button widths, and UpdateLayout can mirror only once InitDesigner has added the
        /// child controls.
        /// </summary>
        public BuyQuantityToolTipCalculateQuantityControl()
        {
            DropShadowToolTip.SetToolTip();

            this.BackColor = Color.Transparent;
            InitializeComponent();
            InitDesigner();
            UpdateLayout();
        }

        private void InitDesigner()
        {
            // Evaluates to 87 at the default width of 350. Calculate and Select use it as their
            // width, and the text box uses it plus 50.
            int width = this.Width / 4;

            this.lblQuantity = new CustomLabel();
            this.txtValue = new CustomTextBox();
            this.chkCalculateAllAmount = new CustomCheckBox();
            this.btnCalculate = new CustomButton();
            this.lblConfirmQuantity = new CustomLabel();
            this.btnSelect = new CustomButton();

            SuspendLayout();

            // 
            // lblQuantity
            // 
            int top = 13;
            this.lblQuantity.Location = new System.Drawing.Point(10, top);
            this.lblQuantity.Size = new System.Drawing.Size(105, 21);
            this.lblQuantity.AutoSize = false;
            this.lblQuantity.Text = TcTextTranslation.ArabizingFormText(BuySellToolTipConstants.QUANTITY, 47);
            this.lblQuantity.BackColor = Color.Transparent;
            this.lblQuantity.LabelForeColor = Main.CurrentTheme.TradingLabelForeColor;
            this.lblQuantity.TextAlign = ContentAlignment.MiddleLeft;
            this.lblQuantity.NonResizableFont = true;

            // 
            // txtValue
            // 
            this.txtValue.Size = new Size(width + 50, 21);
            // With the sizes set here, the text box starts at 10+105+5 = 120 and shares the
            // label's top edge.
            this.txtValue.Location = new Point(this.lblQuantity.Right + 5, this.lblQuantity.Top);
            this.txtValue.Font = Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            this.txtValue.TextBox_BorderColor = Main.CurrentTheme.BorderColor;
            this.txtValue.TextBox_FocusBorderColor = Main.CurrentTheme.BorderColor;
            this.txtValue.InnerTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtValue.InnerTextBox.BackColor = Main.CurrentTheme.BuyAndSellScreenBackColor;
            this.txtValue.CustomTextBackColor = Main.CurrentTheme.BuyAndSellScreenBackColor;
            this.txtValue.CustomTextBackColorMouseHover = Main.CurrentTheme.BuyAndSellScreenBackColor;
            this.txtValue.InnerTextBox.KeyDown += TxtValue_KeyDown;
            this.txtValue.InnerTextBox.KeyPress += TxtValue_KeyPress;
            this.txtValue.InnerTextBox.KeyUp += this.InnerTextBox_KeyUp;
            this.txtValue.InnerTextBox.TextChanged += this.InnerTextBox_TextChanged;
            this.txtValue.InnerTextBox.MouseWheel += this.InnerTextBox_MouseWheel;
            this.txtValue.NonResizableFont = true;
            this.txtValue.Text = "0";

            //
            // chkCalculateAllAmount
            //
            top = this.txtValue.Bottom + 13;
            this.chkCalculateAllAmount.Size = new System.Drawing.Size(GlobalFlags.IsArabic ? 220 : 195, 22);
            this.chkCalculateAllAmount.Location = new System.Drawing.Point(12, top);
            this.chkCalculateAllAmount.CheckBox_BackColor_1 = Color.Transparent;
            this.chkCalculateAllAmount.CheckBox_BackColor_2 = Color.Transparent;
            this.chkCalculateAllAmount.CheckBox_InnerBorderColor_Idle = Color.Transparent;
            this.chkCalculateAllAmount.DrawAsDisabled = true;
            this.chkCalculateAllAmount.RightToLeft = GlobalFlags.IsArabic ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
            this.chkCalculateAllAmount.Text = TcTextTranslation.ArabizingFormText("Calculate Based On Buying Power", 63);
            this.chkCalculateAllAmount.NonResizableFont = true;
            this.chkCalculateAllAmount.CheckedChanged += this.ChkCalculateAllAmount_CheckedChanged;

            // 
            // btnCalculate
            // 
            this.btnCalculate.Size = new System.Drawing.Size(width, 22);
            // Two pixels above the box's row so the taller button lines up with it. In English it
            // starts at 12+195+5 = 212.
            this.btnCalculate.Location = new System.Drawing.Point(this.chkCalculateAllAmount.Right + 5, top - 2);
            this.btnCalculate.BackColor = Color.Transparent;
            this.btnCalculate.Text = TcTextTranslation.ArabizingFormText("Calculate", 64);
            this.btnCalculate.NonResizableFont = true;
            this.btnCalculate.MouseClick += BtnCalculate_MouseClick;

            //
            // lblConfirmQuantity
            //
            top = this.btnCalculate.Bottom + 13;
            this.lblConfirmQuantity.Size = new System.Drawing.Size(210, 21);
            this.lblConfirmQuantity.Location = new System.Drawing.Point(10, top);
            this.lblConfirmQuantity.AutoSize = true;
            this.lblConfirmQuantity.Font = Main.CurrentTheme.XXSmallBoldFont.NonResizableFont;
            this.lblConfirmQuantity.NonResizableFont = true;
            this.lblConfirmQuantity.LabelForeColor = Main.CurrentTheme.PaperTrading_BuyAndSell_Buy_PurchasePowerColor;
            this.lblConfirmQuantity.BackColor = Color.Transparent;
            // The confirm label and Select stay hidden until CalculatedQuantity fills them in.
            this.lblConfirmQuantity.Visible = false;

		    // 
		    // btnSelect
		    // 
		    this.btnSelect.Size = new System.Drawing.Size(width, 21);
		    // Provisional position only. CalculatedQuantity moves Select again once the auto-sized
		    // label has its real text width.
		    this.btnSelect.Location = new System.Drawing.Point(this.lblConfirmQuantity.Right + 10, top-2);
		    this.btnSelect.BackColor = Color.Transparent;
		    this.btnSelect.Text = TcTextTranslation.ArabizingFormText("Select", 4);
            this.btnSelect.NonResizableFont = true;
		    this.btnSelect.MouseClick += BtnSelect_MouseClick;
		    this.btnSelect.Visible = false;

            this.Controls.Add(this.lblQuantity);
		    this.Controls.Add(this.txtValue);
		    this.Controls.Add(this.lblConfirmQuantity);
		    this.Controls.Add(this.chkCalculateAllAmount);
		    this.Controls.Add(this.btnCalculate);

		    this.Controls.Add(this.btnSelect);
		    this.ResumeLayout(false);
	    }

	    /// <summary>
	    /// Mirrors every child by putting its left edge where its right edge was. Example: the
	    /// quantity label at 10 and 105 wide moves to 350-105-10 = 235. Its text is then
	    /// right-aligned.
	    /// </summary>
	    private void UpdateLayout()
	    {
		    if (!GlobalFlags.IsArabic)
			    return;

		    foreach (Control c in this.Controls)
		    {
			    c.Location = new System.Drawing.Point(this.Width - c.Width - c.Left, c.Top);
		    }
		    this.lblQuantity.TextAlign = ContentAlignment.MiddleRight;
	    }

        private void UpdateQuantityValue(decimal value)
        {
            this.NumValue = value;
        }

        /// <summary>
        /// The maximum goes through the formatter with the arguments 2 and 2, via double, and is
        /// parsed back. _maxValue therefore holds the value as formatted, not the exact decimal
        /// given.
        /// </summary>
        private void UpdateQuantityMaxValue(decimal value)
        {
            string valueMaxStr = NumberFormatter.Instance.ToStringFormattedAccordingToDecimalPlaces((double)value, 2, 2);

            this._maxValue = decimal.Parse(valueMaxStr);
        }

        /// <summary>
        /// Uses the same formatter call as UpdateQuantityMaxValue, so a value of 5 is written in
        /// that two-decimal form, not as "5".
        /// </summary>
        private void UpdateQuantityText(decimal value)
        {
            string valueStr = NumberFormatter.Instance.ToStringFormattedAccordingToDecimalPlaces((double)value, 2, 2);
            this.txtValue.Text = valueStr;
        }

        /// <summary>
        /// Callback handed to CalculateQuantity. It is the only place Calculate is re-enabled after
        /// CalculateQuantityRequested disables it.
        /// </summary>
        private void CalculatedQuantity(int qty)
        {
            this.btnCalculate.Enabled = true;
            this.Quantity = qty;

            String quantityStr = ConversionUtils.ToString(qty, QuantityFormat);

            this.lblConfirmQuantity.Text = string.Format(TcTextTranslation.ArabizingFormText("May Buy Qty: {0}", 52), quantityStr);
            this.lblConfirmQuantity.Visible = true;
		    this.btnSelect.Visible = true;
		    // The label is auto-sized, so its Right reflects the newly set text. Select sits 5
		    // pixels after it.
		    this.btnSelect.Left = this.lblConfirmQuantity.Right + 5;

            if (GlobalFlags.IsArabic)
            {
                // The Arabic layout right-aligns the label 7 pixels from the edge and puts Select
                // 5 pixels to its left. With a label 120 wide: label at 350-7-120 = 223, Select at
                // 223-5-87 = 131.
                this.lblConfirmQuantity.Left = this.Width - 7 - this.lblConfirmQuantity.Width;
                this.btnSelect.Left = this.lblConfirmQuantity.Left - 5 - this.btnSelect.Width;
            }
        }

        private void QuantityUpdated()
        {
            if (this.QuantityChanged != null)
            {
                // Reports the stored Quantity, not NumValue, so the value sent is the one last
                // shown in the confirm label.
                this.QuantityChanged(this, new QuantityChangedEventArgs(this.Quantity, true));
            }           
        }

	    private void BtnSelect_MouseClick(object sender, MouseEventArgs e)
	    {
		    if (e.Button != MouseButtons.Left)
			    return;

            QuantityUpdated();
	    }

	    private void BtnCalculate_MouseClick(object sender, MouseEventArgs e)
	    {
		    if (e.Button != MouseButtons.Left)
			    return;

            // With the box unchecked, a zero amount asks for nothing. With it checked, the request
            // goes out even when MaxValue is zero.
            if (!this.chkCalculateAllAmount.Checked && NumValue == 0)
            {
                return;
            }

            CalculateQuantityRequested();
	    }

        #region Update Quantity

        private void CalculateQuantityRequested()
        {
            this.lblConfirmQuantity.Visible = false;
		    this.btnSelect.Visible = false;

            // Disabled so that a second request cannot start before the callback arrives. The
            // button stays disabled until some handler of CalculateQuantity calls
            // CalculatedQuantity.
            this.btnCalculate.Enabled = false;

            if (this.CalculateQuantity != null)
            {
                this.CalculateQuantity(this.NumValue, new DelegateQuantityCallBack(this.CalculatedQuantity));
            }
        }

        private void ChkCalculateAllAmount_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkCalculateAllAmount.Checked)
            {
                this.txtValue.Enabled = false;
                // NumValue is set at the moment of checking. A later MaxValue change copies the
                // new maximum into NumValue while the box stays checked.
                NumValue = MaxValue;
            }
            else
            {
                // Unchecking only re-enables typing. NumValue keeps the maximum copied in when the
                // box was checked.
                this.txtValue.Enabled = true;
            }
        }

        private void TxtValue_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // On Enter, text that is empty or that ConversionUtils.IsNumeric rejects is
                // replaced by the current NumValue. Numeric text is left as typed.
                if (e.KeyCode == Keys.Return)
                {
                    if ((string.IsNullOrEmpty(this.txtValue.Text) ||
                         !ConversionUtils.IsNumeric(this.txtValue.Text)))
                    {
                        this.txtValue.Text = ConversionUtils.ToString(this.NumValue);
                    }
                }
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void TxtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Makes sure that only number keys are receive
            char KeyAscii = e.KeyChar;

            // Characters IsNumeric accepts pass, as do control characters such as Backspace.
            // Anything else is swallowed unless it is a '.' and no '.' would remain once the
            // selection is replaced.
            if (!ConversionUtils.IsNumeric(KeyAscii.ToString()) && !char.IsControl(e.KeyChar))
            {
                bool isDecimalSeparator = e.KeyChar == '.';

                String textboxValue = this.txtValue.Text;
                if (!String.IsNullOrEmpty(this.txtValue.SelectedText))
                {
                    // Removes the selected text, so a '.' that is about to be typed over does not
                    // count. Example: in "12.5" with ".5" selected, the remaining text is "12", so
                    // '.' is allowed.
                    textboxValue = textboxValue.Replace(this.txtValue.SelectedText, "");
                }
                bool txtDoesNotContainDecimal = textboxValue.IndexOf(".") < 0;

                if (!isDecimalSeparator || !txtDoesNotContainDecimal)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Repeats the parse in InnerTextBox_TextChanged on key release. Text that cannot be parsed
        /// leaves NumValue unchanged here.
        /// </summary>
        private void InnerTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtValue.InnerTextBox.Text))
            {
                this.NumValue = 0;
                return;
            }

            decimal inputQty;

            if (decimal.TryParse(this.txtValue.InnerTextBox.Text, out inputQty))
            {
                this.NumValue = inputQty;
            }
        }

        private void InnerTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any edit makes the shown result out of date, so the label and Select are hidden
            // until the next Calculate.
            if (null != this.lblConfirmQuantity && null != this.lblConfirmQuantity.Text)
            {
                this.lblConfirmQuantity.Text = null;
                this.lblConfirmQuantity.Visible = false;
                this.btnSelect.Visible = false;
            }

            // A lone "." counts as zero instead of failing to parse, so typing a leading separator
            // is not reverted by the branch below.
            if (string.IsNullOrEmpty(this.txtValue.Text) || this.txtValue.Text == ".")
            {
                this.NumValue = 0;
                return;
            }

            decimal inputQty;

            if (decimal.TryParse(this.txtValue.Text, out inputQty))
            {
                this.NumValue = inputQty;
            }
            else
            {
                // Text that cannot be parsed is replaced by the formatted current NumValue.
                // Because the box is usually focused while typing, this bypasses the setter's
                // focus check.
                this.UpdateQuantityText(this.NumValue);
            }
        }

        // mouse wheel event handler
        private void InnerTextBox_MouseWheel(object sender, MouseEventArgs e)
        {
            int delta = e.Delta;
            if (delta != 0)
            {
                // The flag lets the setter rewrite the text despite focus, so the wheel change
                // shows at once. It is cleared right after.
                this.canSetNumValue = true;
                // Each wheel notch of 120 adds or subtracts 1, using integer division. Example: a
                // Delta of -240 gives -2, while a Delta of 60 gives 0 and only reformats the text.
                this.NumValue = this.NumValue + delta / 120;
                this.canSetNumValue = false;
               
            }

            return;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The child controls in Controls are
            // disposed by the base Control.Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Size = new System.Drawing.Size(350, 131);
            this.MinimumSize = new System.Drawing.Size(350, 131);
        }
	
    }
}
