/*
 * Shows a dialog that works out how many units of one instrument can be bought at a fixed price
 * for a given amount, and hands that quantity back to the caller. The constructor stores the
 * symbol, account, purchase power and price, builds the controls, then applies direction, texts
 * and mirroring. Clicking calculate checks the typed amount, or uses the whole purchase power when
 * the checkbox is ticked. It stores the result in quantityCanPurchaseInfo, enlarges the dialog and
 * reveals the result panel, whose paint handler draws the number and places the select button.
 * Select copies the quantity into SelectedQuantity and closes with OK; Cancel closes with Cancel.
 */
using TickerChartLive.Services.TextTranslation;
namespace TickerChartLive.Views.Dialogs.Trading.TradeStation
{
    public class TradeStationQuantityCalcDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        /// <summary>
        /// Stays 0 unless the select button is clicked after a calculation.
        /// </summary>
        private int selectedQuantity;

        /// <summary>
        /// Read by the caller once the dialog returns OK; only BtnSelectQntyOnClick sets it.
        /// </summary>
        public int SelectedQuantity { get { return selectedQuantity; }

            private set { selectedQuantity = value; } }

        /// <summary>
        /// Set once in the constructor and never changed; btnCalc_Click works on a local copy, so a
        /// typed amount never replaces it.
        /// </summary>
        private double purchasePower;

        /// <summary>
        /// Unit price, shown in the instrument label and used as the divisor in CalculateQuantity.
        /// </summary>
        private double price;

        /// <summary>
        /// Used only to look up the company name shown in the instrument label.
        /// </summary>
        private string fullSymbol;

        /// <summary>
        /// Used only to look up the commission added to each candidate order in CalculateQuantity.
        /// </summary>
        private string accountId;

        internal FenvoVo.CustomControls.CustomLabel lblInstrument;

        internal FenvoVo.CustomControls.CustomLabel lblCalForThisAmount;

        internal FenvoVo.CustomControls.CustomTextBox txtCalForThisAmount;

        internal FenvoVo.CustomControls.CustomCheckBox chkAllPossibleQnty;

        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCalc;

        internal FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel pnlResult;

        internal FenvoVo.CustomControls.CustomButton.CustomButton btnSelect;

        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;

        /// <summary>
        /// Null until a calculation succeeds, and reset to null at the start of every calculate
        /// click, so a failed validation leaves no stale result; the select handler and the paint
        /// handler both check for null.
        /// </summary>
        private TickerChartLive_Properties.TradeStationQuantityCanPurchaseInfo quantityCanPurchaseInfo;

        // Required designer variable.
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The fields must be assigned before SetControlsText, which reads fullSymbol and price.
        /// InitializeComponent must run before InitDesigner, because the result panel's width is
        /// taken from the form Width it sets. Mirroring comes last, once every control exists.
        /// </summary>
        public TradeStationQuantityCalcDialog(string fullSymbol, string accountId, double purchasePower, double price)
        {
            bw.ajz.adtl();

            // With CenterParent the dialog opens centred over its owner when shown modally.
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            this.fullSymbol = fullSymbol;

            this.accountId = accountId;

            this.purchasePower = purchasePower;

            this.price = price;

            InitializeComponent();

            this.InitDesigner();   // add my UI Designer designed components.

            // The size is fixed for the user; only ShowQuantityCanPurchase changes it later.
            IsResizable = false;

            ShowMaxButton = false;

            ShowMinButton = false;

            SetControlsDirection();

            SetControlsText();

            UpdateLayout();
        }

        // My UI Designer

        private void InitDesigner()
        {
            // Creates every control. All but btnSelect go straight onto the form; btnSelect goes
            // inside pnlResult, so its coordinates are relative to that panel.
            lblInstrument = new FenvoVo.CustomControls.CustomLabel();
            lblCalForThisAmount = new FenvoVo.CustomControls.CustomLabel();
            txtCalForThisAmount = new FenvoVo.CustomControls.CustomTextBox();
            chkAllPossibleQnty = new FenvoVo.CustomControls.CustomCheckBox();
            btnCalc = new FenvoVo.CustomControls.CustomButton.CustomButton();
            pnlResult = new FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel();
            btnSelect = new FenvoVo.CustomControls.CustomButton.CustomButton();
            btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();

            //
            // Custom Label for Instrument
            //
            lblInstrument.BackColor = System.Drawing.Color.Transparent;
            // Coordinates here are laid out left to right; UpdateLayout mirrors them when the
            // Arabic flag is set.
            lblInstrument.Location = new System.Drawing.Point(15, 45);
            lblInstrument.Name = bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -58891824);
            lblInstrument.Size = new System.Drawing.Size(550, 30);
            lblInstrument.TabIndex = 3;
            lblInstrument.NonResizableFont = true;
            lblInstrument.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblInstrument.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);

            //
            // Custom Label for Purchase Power
            //
            lblCalForThisAmount.BackColor = System.Drawing.Color.Transparent;
            lblCalForThisAmount.Location = new System.Drawing.Point(15, 92);
            lblCalForThisAmount.Name = bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739633201);
            lblCalForThisAmount.Size = new System.Drawing.Size(130, 30);
            lblCalForThisAmount.TabIndex = 3;
            lblCalForThisAmount.NonResizableFont = true;
            lblCalForThisAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblCalForThisAmount.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);

            //
            // Custom Text Box for Purchase Power
            //
            txtCalForThisAmount.BackColor = System.Drawing.Color.Transparent;
            txtCalForThisAmount.Location = new System.Drawing.Point(147, 95);
            txtCalForThisAmount.Name = bv.ajj.tE1kD1vbB(-235736382 ^ -235675350);
            txtCalForThisAmount.Size = new System.Drawing.Size(120, 26);
            txtCalForThisAmount.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            // The handler is attached to the custom text box's key press event, which filters each
            // typed character.
            txtCalForThisAmount.TextBox_KeyPress += txtCalForThisAmount_KeyPress;

            //
            // Custom CheckBox for All Possible Quantity
            //
            chkAllPossibleQnty.BackColor = System.Drawing.Color.Transparent;
            chkAllPossibleQnty.ForeColor = System.Drawing.Color.White;
            chkAllPossibleQnty.Location = new System.Drawing.Point(278, 97);
            chkAllPossibleQnty.Name = bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596342954);
            chkAllPossibleQnty.Size = new System.Drawing.Size(213, 22);
            chkAllPossibleQnty.TabIndex = 8;
            chkAllPossibleQnty.Text = bv.ajj.tE1kD1vbB(-553394129 ^ -553454571);
            chkAllPossibleQnty.UseVisualStyleBackColor = false;
            chkAllPossibleQnty.NonResizableFont = true;
            // Switches between using the typed amount and using the full purchase power.
            chkAllPossibleQnty.CheckedChanged += ChkAllPossibleQntyOnCheckedChanged;

            //
            // Custom Button for Calculate
            //
            btnCalc.Location = new System.Drawing.Point(500, 97);
            btnCalc.Name = bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639188662);
            btnCalc.Size = new System.Drawing.Size(85, 22);
            btnCalc.TabIndex = 6;
            btnCalc.NonResizableFont = true;
            btnCalc.Click += btnCalc_Click;

            //
            // Custom Panel for Result
            //
            pnlResult.BackColor = System.Drawing.Color.Transparent;
            pnlResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pnlResult.Location = new System.Drawing.Point(15, 140);
            // The form is 600 wide at this point (from InitializeComponent), so the panel is 570
            // wide, with 15 pixels of margin on each side.
            pnlResult.Size = new System.Drawing.Size(Width - 30, 60);
            // Hidden until the first calculation calls ShowQuantityCanPurchase.
            pnlResult.Visible = false;
            pnlResult.Margin = new System.Windows.Forms.Padding(0);
            // The paint handler draws the result text and also moves btnSelect, so the button's
            // place follows the measured text.
            pnlResult.Paint += PnlResultOnPaint;

            //
            // Custom Button for Select it
            //
            btnSelect.Location = new System.Drawing.Point(200, 19);
            btnSelect.Name = bv.ajj.tE1kD1vbB(2086189940 ^ 2086252518);
            btnSelect.Size = new System.Drawing.Size(120, 22);
            btnSelect.TabIndex = 6;
            btnSelect.NonResizableFont = true;
            btnSelect.Click += BtnSelectQntyOnClick;
            // Being a child of the panel, the button is seen only while the panel is visible, that
            // is, after a calculation.
            pnlResult.Controls.Add(btnSelect);

            //
            // Custom Button for Cancel
            //
            btnCancel.Location = new System.Drawing.Point(515, 165);
            btnCancel.Name = bv.ajj.tE1kD1vbB(-480494090 ^ -480500124);
            btnCancel.Size = new System.Drawing.Size(75, 22);
            btnCancel.TabIndex = 6;
            btnCancel.NonResizableFont = true;
            btnCancel.Click += BtnCancelOnClick;

            //
            // Main Page.
            //
            Controls.Add(lblInstrument);
            Controls.Add(lblCalForThisAmount);
            Controls.Add(txtCalForThisAmount);
            Controls.Add(chkAllPossibleQnty);
            Controls.Add(btnCalc);
            Controls.Add(pnlResult);
            Controls.Add(btnCancel);

            // Applies the layout once, after all controls have been added.
            ResumeLayout(false);

            PerformLayout();
        }

        private void txtCalForThisAmount_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Removes the selection before the key is applied, so typing over a selection replaces
            // it rather than inserting beside it. Only accepted keys do this, at the selected
            // position, and the caret stays there.
            if (txtCalForThisAmount.SelectionLength > 0 && (char.IsDigit(e.KeyChar) || e.KeyChar == '.'))
            {
                // Example: text "12.5" with "2.5" selected and '7' typed leaves "1" with the caret
                // at 1, and the key then gives "17".
                int selectionStart = txtCalForThisAmount.SelectionStart;
                string remaining = txtCalForThisAmount.Text.Remove(selectionStart, txtCalForThisAmount.SelectionLength);
                // A typed '.' removes the selection only if what remains has no dot. Example:
                // "1.25" with "25" selected stays as it is, because "1." still holds a dot.
                if (e.KeyChar != '.' || remaining.IndexOf('.') < 0)
                {
                    txtCalForThisAmount.Text = remaining;
                    txtCalForThisAmount.SelectionStart = selectionStart;
                }
            }
            // textbox accept only numbers and backspace (for delete chars)
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                // Marking the event handled stops the character from reaching the text.
                e.Handled = true;
            }

            // Do not using 2 float point
            if (e.KeyChar == '.' && txtCalForThisAmount.Text.Contains(bv.ajj.tE1kD1vbB(-2063618334 ^ -2063624378)))
            {
                e.Handled = true;
            }
        }

        private void SetControlsDirection()
        {
            // Left-to-right is the default, so nothing is changed unless the Arabic flag is set.
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // The company name and the formatted price fill the first and second arguments of the
            // instrument label's format string.
            string instrument = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyName(fullSymbol);
            string price = Common.ConversionUtils.ToString(this.price);

            // title
            TitleText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424803825), 60);

            // labels / buttons
            lblInstrument.Text = string.Format(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 739537629), 61), instrument, price);
            lblCalForThisAmount.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913031491), 62);
            chkAllPossibleQnty.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1163703703 ^ 1163672773), 63);
            btnCalc.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-390272926 ^ -390307536), 64);

            pnlResult.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508538355), 65);
            btnSelect.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913031491), 66);
            btnCancel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979050237), 19);
        }

        private void UpdateLayout()
        {
            // Only the Arabic layout needs changing; the positions from InitDesigner already suit
            // left to right.
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }

            // Mirrors all eight controls, btnSelect included, though the panel's paint handler
            // sets btnSelect's place again afterwards.
            Common.ControlMirroringUtils.MirrorControls(new System.Windows.Forms.Control[] { lblInstrument, lblCalForThisAmount, txtCalForThisAmount, chkAllPossibleQnty, btnCalc, pnlResult, btnSelect, btnCancel }, false, false);
        }

        private void ShowQuantityCanPurchase()
        {
            // Grows the form from 200 to 260 pixels high so the panel (y 140 to 200) and the moved
            // cancel button at y 225 both fit.
            Size = new System.Drawing.Size(Width, 260);

            pnlResult.Visible = true;

            btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, 225);
            // Forces a repaint so a new quantity is drawn even when the panel is already visible
            // from an earlier calculation.
            pnlResult.Invalidate();
        }

        private void btnCalc_Click(object sender, System.EventArgs e)
        {
            // Logs every click, before any validation.
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TradeStationQuantityCalc, "", "");

            quantityCanPurchaseInfo = null;

            // The local copy keeps the field intact; when the checkbox is ticked, this copy is the
            // amount used.
            double purchasePower = this.purchasePower;
            if (!chkAllPossibleQnty.Checked)
            {
                // validation
                if (string.IsNullOrEmpty(txtCalForThisAmount.Text.Trim()) || !Common.ConversionUtils.IsNumeric(txtCalForThisAmount.Text) || !double.TryParse(txtCalForThisAmount.Text, out purchasePower))
                {
                    string message = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-655458288 ^ -655450332), 0);
                    string caption = "";
                    string text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200419080), 68);

                    // Shows a warning owned by this dialog, returns focus to the text box and
                    // leaves quantityCanPurchaseInfo null.
                    FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(new FenvoVo.Forms.MessageBox.Service.WarningMessageBoxParams(message, caption, text), this);

                    txtCalForThisAmount.Focus();

                    return;
                }
            }

            quantityCanPurchaseInfo = new TickerChartLive_Properties.TradeStationQuantityCanPurchaseInfo();
            // The result comes from the chosen amount and the fixed unit price.
            quantityCanPurchaseInfo.EstimatedOrderQty = CalculateQuantity(purchasePower, price);

            ShowQuantityCanPurchase();
        }

        /// <summary>
        /// Starts from the largest whole quantity the amount covers at the bare price, then counts
        /// down until the order value plus commission fits. Example: amount 1000 at price 9.5
        /// starts at 105; if the order value for 105 plus commission comes to 1002.5, it tries 104,
        /// and returns 104 once that total is at most 1000.
        /// </summary>
        private int CalculateQuantity(double purchasePower, double price)
        {
            // The cast truncates toward zero, so an amount below one unit's price gives 0, the
            // loop is skipped and 0 is returned.
            int quantity = (int)(purchasePower / price);
            for (; quantity > 0; quantity--)
            {
                double orderValue = TickerChartLive.Services.Trading.TradeStation.TradeStationService.Instance.GetOrderValue(price, quantity);
                // The commission is looked up for the account given to the constructor and added
                // as one amount to each candidate's order value.
                double commision = TickerChartLive.Services.Trading.TradeStation.TradeStationService.Instance.Accounts.GetCommission(accountId);
                double totalPay = orderValue + commision;
                if (purchasePower >= totalPay)
                {
                    return quantity;
                }
            }
            // Reached when no positive quantity fits; the result of 0 is still shown and can still
            // be selected.
            return 0;
        }

        private void BtnCancelOnClick(object sender, System.EventArgs eventArgs)
        {
            // Tells the caller not to read SelectedQuantity.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void ChkAllPossibleQntyOnCheckedChanged(object sender, System.EventArgs eventArgs)
        {
            // When ticked, the text box is disabled and its label shown as disabled; the typed
            // text stays but btnCalc_Click ignores it.
            txtCalForThisAmount.Enabled = !chkAllPossibleQnty.Checked;
            lblCalForThisAmount.MarkAsDisabled = chkAllPossibleQnty.Checked;
        }

        private void BtnSelectQntyOnClick(object sender, System.EventArgs eventArgs)
        {
            // Guards against a click before any successful calculation.
            if (quantityCanPurchaseInfo == null)
            {
                return;
            }

            SelectedQuantity = quantityCanPurchaseInfo.EstimatedOrderQty;

            // OK signals the caller that SelectedQuantity holds the chosen quantity.
            DialogResult = System.Windows.Forms.DialogResult.OK;

            Close();
        }

        private void PnlResultOnPaint(object sender, System.Windows.Forms.PaintEventArgs paintEventArgs)
        {
            // Insets the panel's client area by one pixel at the left and top, and shrinks the
            // width by 3 and the height by 2, for the rounded background.
            System.Drawing.Rectangle clientBound = new System.Drawing.Rectangle(pnlResult.ClientRectangle.X + 1, pnlResult.ClientRectangle.Y + 1, pnlResult.ClientRectangle.Width - 3, pnlResult.ClientRectangle.Height - 2);
            using (System.Drawing.Drawing2D.GraphicsPath path = Common.DrawingUtils.RoundedRectangle(clientBound, 5, 0))
            {
                using (System.Drawing.SolidBrush fillBrush = new System.Drawing.SolidBrush((ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Buy_OrderInfo_BackColor)))
                {
                    paintEventArgs.Graphics.FillPath(fillBrush, path);
                }
            }

            // one more pixel right
            clientBound = new System.Drawing.Rectangle(clientBound.X, clientBound.Y, clientBound.Width + 1, clientBound.Height);
            Common.DrawingUtils.DrawBorder(paintEventArgs.Graphics, clientBound, ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Calc_Pnl_BorderColor, 5, 0, 0, 0, 0);

            // Before a calculation only the background and border are drawn.
            if (quantityCanPurchaseInfo == null)
            {
                return;
            }

            string txtDescription = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697869214), 65);
            string txtValue = Common.ConversionUtils.ToString(quantityCanPurchaseInfo.EstimatedOrderQty, bv.ajj.tE1kD1vbB(unchecked(1584190542 + -2041780242) ^ -457602346));

            System.Drawing.SizeF descriptionSize = Common.TextUtils.MeasureString(paintEventArgs.Graphics, txtDescription, ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);
            // Adds one pixel of width to the measured text so the drawn string has room.
            descriptionSize = new System.Drawing.SizeF(descriptionSize.Width + 1, descriptionSize.Height);
            // x is fixed at 10 and the text is centred vertically, then moved 2 down. Example: a
            // panel 60 high and text 20 high give y = 30 - 10 + 2 = 22.
            System.Drawing.Rectangle descriptionBound = new System.Drawing.Rectangle(10, (int)(pnlResult.Height / 2 - descriptionSize.Height / 2f) + 2,
                (int)descriptionSize.Width, (int)descriptionSize.Height);

            // The same call, with the Arabic flag and the panel's client rectangle, is applied to
            // the value rectangle below.
            descriptionBound = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, descriptionBound, pnlResult.ClientRectangle);

            System.Drawing.StringFormat textStringFormat = null;
            // Both strings use near horizontal and centred vertical alignment; the Arabic case
            // adds the right-to-left drawing flag.
            if (Common.GlobalFlags.IsArabic)
            {
                textStringFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.NoClip, System.Drawing.StringAlignment.Near, System.Drawing.StringAlignment.Center, System.Drawing.StringFormatFlags.DirectionRightToLeft);
            }
            else
            {
                textStringFormat = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.NoClip, System.Drawing.StringAlignment.Near, System.Drawing.StringAlignment.Center);
            }
            using (System.Drawing.SolidBrush headerFontBrush = new System.Drawing.SolidBrush(ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Calc_Pnl_ForeColor))
            {
                Common.TextUtils.DrawString(paintEventArgs.Graphics, txtDescription, ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont,
                    headerFontBrush, descriptionBound, textStringFormat);
            }

            System.Drawing.SizeF valueSize = Common.TextUtils.MeasureString(paintEventArgs.Graphics, txtValue, ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont);
            valueSize = new System.Drawing.SizeF(valueSize.Width + 1, valueSize.Height);
            // The value starts right after the description. Example: a description 120 wide puts
            // the value at x = 130.
            System.Drawing.Rectangle valueBound = new System.Drawing.Rectangle(10 + descriptionBound.Width,
                (int)(pnlResult.Height / 2 - valueSize.Height / 2f), (int)valueSize.Width, (int)valueSize.Height);

            // The value is moved 3 pixels down for Arabic and 4 otherwise.
            valueBound.Y += Common.GlobalFlags.IsArabic ? 3 : 4;

            valueBound = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, valueBound, pnlResult.ClientRectangle);
            using (System.Drawing.SolidBrush valueFontBrush = new System.Drawing.SolidBrush(ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Calc_Pnl_ForeColor))
            {
                Common.TextUtils.DrawString(paintEventArgs.Graphics, txtValue, ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont,
                    valueFontBrush, valueBound, textStringFormat);
            }

            // select button location
            System.Drawing.Point location = new System.Drawing.Point(descriptionBound.Width + valueBound.Width + 30, pnlResult.Height / 2 - btnSelect.Height / 2);

            if (Common.GlobalFlags.IsArabic)
            {
                // Measures the same distance from the right edge instead. Example: 570 - 120 - 190
                // = 260.
                location = new System.Drawing.Point(pnlResult.Width - btnSelect.Size.Width - location.X, location.Y);
            }
            // The button is moved only when its computed place differs from where it already is.
            if (btnSelect.Location != location)
            {
                btnSelect.Location = location;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer.
            if (disposing && components != null) components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the first 600 by 200 size, which InitDesigner relies on when it sizes the result
        /// panel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            Size = new System.Drawing.Size(600, 200);
        }
    }
}
