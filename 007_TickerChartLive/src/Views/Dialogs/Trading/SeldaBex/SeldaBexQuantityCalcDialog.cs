/*
 * Dialog that estimates how many units of the order's symbol a money amount can buy at a fixed
 * price, and hands that count back to its caller. The constructor stores the order, purchase power
 * and price, builds the controls, then applies Arabic direction, translated text and mirroring.
 * Calculate takes either the typed amount or the whole purchase power and counts down from amount
 * divided by price until the service-reported total value fits. It stores the result and enlarges
 * the form to show the result panel, whose paint handler draws the count and places the select
 * button. That button copies the count into SelectedQuantity and closes the dialog with OK.
 */
namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using FenvoVo.CustomControls;
	using FenvoVo.CustomControls.ChartDrawingProperty;
	using FenvoVo.CustomControls.CustomButton;
	using FenvoVo.Forms.MessageBox.Service;

	using TickerChartLive_Properties;

	using ObtaRia;

	using Common;
	using Common.ServerLogger;
	using TickerChartLive.Services.Markets;

	using Services.Trading.SeldaBex;
using TickerChartLive.Services.TextTranslation;

	public class SeldaBexQuantityCalcDialog: CustomDialogBox
	{
		#region Private Vars

		/// <summary>
		/// Stays 0 unless the select button closes the dialog after a successful calculation, so a
		/// cancelled dialog reports 0.
		/// </summary>
		private decimal _selectedQuantity;

		private cls_SeldaBexOrderInfo _orderInfo;

		/// <summary>
		/// _purchasePower is used as the amount only when the "all possible quantity" box is
		/// checked; _price is the divisor and unit price for every calculation.
		/// </summary>
		private decimal _purchasePower, _price;

		#endregion
		#region Controls

		internal CustomLabel lblOrderInfo,
		lblCalForThisAmount;
		internal CustomTextBox txtCalForThisAmount;
		internal CustomCheckBox chkAllPossibleQntyAtDiffPrices;
		internal CustomButton btnCalc;
		internal CustomPanel pnlResult;
		internal CustomButton btnSelectQty,
		btnCancel;

		#endregion

		#region Public Properties

		public decimal SelectedQuantity
		{
			get { return _selectedQuantity; }
			private set { _selectedQuantity = value; }
		}

		#endregion

		#region Constructor and Initialization

		/// <summary>
		/// Any exception during construction is logged and swallowed, so the caller may still get a
		/// partly built dialog.
		/// </summary>
		public SeldaBexQuantityCalcDialog(cls_SeldaBexOrderInfo orderInfo, decimal purchasePower, decimal price)
		{
			try
			{
				StartPosition = FormStartPosition.CenterParent;
				_orderInfo = orderInfo;
				_purchasePower = purchasePower;
				_price = price;
				// InitializeComponent must run before InitDesigner, because the result panel's
				// width is taken from the form's Width (600 - 30 = 570) and the components
				// container is created here.
				InitializeComponent();
				InitDesigner();
				IsResizable = false;
				ShowMaxButton = false;
				ShowMinButton = false;
				SetControlsDirection();
				// Runs after InitDesigner, so these texts replace the literal button and check box
				// texts set there.
				SetControlsText();
				// Mirroring runs last, once every control has its final location and size.
				UpdateLayout();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void InitDesigner()
		{
			try
			{
				lblOrderInfo = new CustomLabel();
				lblCalForThisAmount = new CustomLabel();
				txtCalForThisAmount = new CustomTextBox();
				txtCalForThisAmount.TextBox_KeyPress += txtCalForThisAmount_KeyPress;
				chkAllPossibleQntyAtDiffPrices = new CustomCheckBox();
				chkAllPossibleQntyAtDiffPrices.CheckedChanged += ChkAllPossibleQntyOnCheckedChanged;
				btnCalc = new CustomButton();
				btnCalc.Click += btnCalc_Click;
				pnlResult = new CustomPanel();
				pnlResult.Paint += PnlResultOnPaint;
				btnSelectQty = new CustomButton();
				btnSelectQty.Click += BtnSelectQntyOnClick;
				btnCancel = new CustomButton();
				btnCancel.Click += BtnCancelOnClick;


				lblOrderInfo.BackColor = Color.Transparent;
				lblOrderInfo.Location = new Point(15, 45);
				lblOrderInfo.Name = "lblOrderInfo";
				lblOrderInfo.Size = new Size(550, 30);
				lblOrderInfo.TabIndex = 3;
				lblOrderInfo.NonResizableFont = true;
				lblOrderInfo.TextAlign = ContentAlignment.MiddleLeft;
				lblOrderInfo.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);


				lblCalForThisAmount.BackColor = Color.Transparent;
				lblCalForThisAmount.Location = new Point(15, 92);
				lblCalForThisAmount.Name = "lblOrderQuantity";
				lblCalForThisAmount.Size = new Size(130, 30);
				lblCalForThisAmount.TabIndex = 3;
				lblCalForThisAmount.NonResizableFont = true;
				lblCalForThisAmount.TextAlign = ContentAlignment.MiddleLeft;
				lblCalForThisAmount.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);

				txtCalForThisAmount.BackColor = Color.Transparent;
				txtCalForThisAmount.Location = new Point(147, 95);
				txtCalForThisAmount.Name = "txtOrderQuantity";
				txtCalForThisAmount.Size = new Size(120, 26);
				txtCalForThisAmount.Font = Main.CurrentTheme.LargeNumberFont.NonResizableFont;


				chkAllPossibleQntyAtDiffPrices.BackColor = Color.Transparent;
				chkAllPossibleQntyAtDiffPrices.ForeColor = Color.White;
				chkAllPossibleQntyAtDiffPrices.Location = new Point(278, 97);
				chkAllPossibleQntyAtDiffPrices.Name = "chkAllPossibleQntyAtDiffPrices";
				chkAllPossibleQntyAtDiffPrices.Size = new Size(213, 22);
				chkAllPossibleQntyAtDiffPrices.TabIndex = 8;
				chkAllPossibleQntyAtDiffPrices.Text = "All Possible Quantity at different prices";
				chkAllPossibleQntyAtDiffPrices.UseVisualStyleBackColor = false;
				chkAllPossibleQntyAtDiffPrices.NonResizableFont = true;
				btnCalc.Text = "حساب";
				btnCalc.Location = new Point(500, 97);
				btnCalc.Name = "btnCalc";
				btnCalc.Size = new Size(85, 22);
				btnCalc.TabIndex = 6;
				btnCalc.NonResizableFont = true;

				pnlResult.BackColor = Color.Transparent;
				pnlResult.BorderStyle = BorderStyle.None;
				pnlResult.Location = new Point(15, 140);
				pnlResult.Size = new Size(Width - 30, 60);
				pnlResult.Visible = false;
				pnlResult.Margin = new Padding(0);


				btnSelectQty.Text = "اختر الكمية";
				btnSelectQty.Location = new Point(200, 19);
				btnSelectQty.Name = "btnSelectQty";
				btnSelectQty.Size = new Size(120, 22);
				btnSelectQty.TabIndex = 6;
				btnSelectQty.NonResizableFont = true;
				pnlResult.Controls.Add(btnSelectQty);

				btnCancel.Text = "الغاء";
				btnCancel.Location = new Point(515, 165);
				btnCancel.Name = "btnCancel";
				btnCancel.Size = new Size(75, 22);
				btnCancel.TabIndex = 6;
				btnCancel.NonResizableFont = true;

				Controls.Add(lblOrderInfo);
				Controls.Add(lblCalForThisAmount);
				Controls.Add(txtCalForThisAmount);
				Controls.Add(chkAllPossibleQntyAtDiffPrices);
				Controls.Add(btnCalc);
				Controls.Add(pnlResult);
				Controls.Add(btnCancel);

				ResumeLayout(false);
				PerformLayout();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void txtCalForThisAmount_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Selected text is cut out at its own position before a digit or '.' is judged, unless
			// the '.' would be refused anyway. Other keys leave the selection alone.
			if (txtCalForThisAmount.SelectionLength > 0 && (char.IsDigit(e.KeyChar) || e.KeyChar == '.'))
			{
				int selectionStart = txtCalForThisAmount.SelectionStart;
				// Example: text "1.5" with "5" selected and '.' pressed leaves "1.", which already
				// has a point, so the text is left unchanged and the check below rejects the key.
				// With all of "1.5" selected, the remaining text is empty, so it is cleared and
				// the '.' is accepted.
				string remaining = txtCalForThisAmount.Text.Remove(selectionStart, 
					txtCalForThisAmount.SelectionLength);
				if (e.KeyChar != '.' || remaining.IndexOf('.') < 0)
				{
					txtCalForThisAmount.Text = remaining;
					txtCalForThisAmount.SelectionStart = selectionStart;
				}
			}

			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
			{
				e.Handled = true;
			}
			// Sees the text after any selection was cut above, so a point inside the replaced
			// selection does not block a new one.
			if (e.KeyChar == '.' && txtCalForThisAmount.Text.Contains("."))
			{ //only allow one decimal point 
				e.Handled = true;
			}
		}

		#endregion

		#region Private Methods

		private void SetControlsDirection()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					RightToLeft = RightToLeft.Yes;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void SetControlsText()
		{
			try
			{
				string orderInfoCompanyName = MarketsInfoService.Instance.GetCompanyName(_orderInfo.FullSymbol);
				string orderInfoPrice = ConversionUtils.ToString(_price);

				TitleText = TcTextTranslation.ArabizingFormText("حساب الكمية المتاحة للشراء", 60);
				lblOrderInfo.Text = string.Format(TcTextTranslation.ArabizingFormText("{0}     ( {1} السعر بالجنيه):   : معلومات الطلب", 61), orderInfoCompanyName, orderInfoPrice);
				lblCalForThisAmount.Text = TcTextTranslation.ArabizingFormText("حساب عن هذا المبلغ:", 62);
				chkAllPossibleQntyAtDiffPrices.Text = TcTextTranslation.ArabizingFormText("جميع الكميات الممكنة بأسعار مختلفة", 63);
				btnCalc.Text = TcTextTranslation.ArabizingFormText("حساب", 64);
				pnlResult.Text = TcTextTranslation.ArabizingFormText("الكمية المتاحة للشراء باستخدام قوتك الشرائية", 65);
				btnSelectQty.Text = TcTextTranslation.ArabizingFormText("اختر الكمية", 66);
				btnCancel.Text = TcTextTranslation.ArabizingFormText("إلغاء", 19);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}


		private void UpdateLayout()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					ControlMirroringUtils.MirrorControls(new Control[] { lblOrderInfo, lblCalForThisAmount, txtCalForThisAmount,
						chkAllPossibleQntyAtDiffPrices, btnCalc, pnlResult, btnSelectQty, btnCancel }, false, false);
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Grows the form from 200 to 260 pixels so the panel at Y 140 (height 60) fits, and moves
		/// Cancel below it; Invalidate makes the panel repaint with the new result.
		/// </summary>
		private void ShowQuantityCanPurchase()
		{
			try
			{
				Size = new Size(Width, 260);
				pnlResult.Visible = true;
				btnCancel.Location = new Point(btnCancel.Location.X, 225);
				pnlResult.Invalidate();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion

		#region Control Events

		private void btnCalc_Click(object sender, EventArgs e)
		{
			try
			{
				// Cleared first so a failed validation leaves no stale result: the panel paints no
				// count and the select button does nothing.
				_quantityCanPurchase = null;
				decimal purchasePower = _purchasePower;
				if (!chkAllPossibleQntyAtDiffPrices.Checked)
				{
					// Both the numeric check and decimal.TryParse must pass; on failure a warning
					// is shown and focus returns to the box so the user can correct it.
					if (string.IsNullOrEmpty(txtCalForThisAmount.Text.Trim()) ||
						!(ConversionUtils.IsNumeric(txtCalForThisAmount.Text) &&
						  decimal.TryParse(txtCalForThisAmount.Text, out purchasePower)))
					{
						MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "",
							TcTextTranslation.ArabizingFormText("المبلغ المراد حسابه لا يمكن أن يكون فارغا. من فضلك ادخل مبلغ صالح للحساب و حاول مرة أخرى.", 68)), this, false);
						txtCalForThisAmount.Focus();
						return;
					}
				}

				_quantityCanPurchase = new cls_SeldaBexQuantityCanPurchaseInfo();
				// A price of zero makes the division throw, and a quotient beyond int range makes
				// the cast throw; either is caught below and logged, and the result panel is not
				// shown.
				_quantityCanPurchase.EstimatedOrderQty = CalculateQuantity(purchasePower, _price);
				ShowQuantityCanPurchase();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		/// <summary>
		/// Starts from the whole-unit count the amount covers at the bare price, then steps down
		/// one unit at a time until SeldaBexService.GetTotalValue for that count and the order type
		/// is no more than the amount. Example: amount 1000, price 30 gives 33; if the total for 33
		/// exceeds 1000, 32 is tried next, and so on. Returns 0 when no count from the start down
		/// to 1 fits, or when the start is 0 or negative.
		/// </summary>
		private int CalculateQuantity(decimal purchasePower, decimal price)
		{
			// The cast truncates toward zero, so 33.33 becomes 33.
			int iQty = (int)(purchasePower / price);
			for (; iQty > 0; iQty--)
			{
				decimal totalValue = SeldaBexService.GetTotalValue(_orderInfo.Type, price, iQty);
				if (purchasePower >= totalValue)
				{
					return iQty;
				}
			}
			return 0;
		}

		private void BtnCancelOnClick(object sender, EventArgs eventArgs)
		{
			try
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void ChkAllPossibleQntyOnCheckedChanged(object sender, EventArgs eventArgs)
		{
			try
			{
				// Checked means the whole purchase power is used, so the amount box is disabled
				// and its label is shown as disabled.
				txtCalForThisAmount.Enabled = !chkAllPossibleQntyAtDiffPrices.Checked;
				lblCalForThisAmount.MarkAsDisabled = chkAllPossibleQntyAtDiffPrices.Checked;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		private void BtnSelectQntyOnClick(object sender, EventArgs eventArgs)
		{
			try
			{
				// Null until a calculation succeeds, so clicking before that keeps the dialog
				// open.
				if (_quantityCanPurchase != null)
				{
					SelectedQuantity = _quantityCanPurchase.EstimatedOrderQty;
					DialogResult = DialogResult.OK;
					Close();
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}



		private void PnlResultOnPaint(object sender, PaintEventArgs paintEventArgs)
		{
			try
			{
				// Paint panel background
				Rectangle rect = new Rectangle(pnlResult.ClientRectangle.X + 1, 
					pnlResult.ClientRectangle.Y + 1, pnlResult.ClientRectangle.Width - 3, pnlResult.ClientRectangle.Height - 2);
				// Fills a rounded rectangle inset from the client area, one pixel at the top and
				// left, three on the right and two at the bottom.
				using (System.Drawing.Drawing2D.GraphicsPath gPath = DrawingUtils.RoundedRectangle(rect, 5))
				{
					using (SolidBrush sb = new SolidBrush(Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_OrderInfo_BackColor))
						paintEventArgs.Graphics.FillPath(sb, gPath);
				}

				// The border rectangle is one pixel wider than the fill so it reaches one pixel
				// further to the right.
				rect = new Rectangle(rect.X, rect.Y, rect.Width + 1, rect.Height);

				DrawingUtils.DrawBorder(paintEventArgs.Graphics, rect, Main.CurrentTheme.SeldaBex_BuyAndSell_Calc_Pnl_BorderColor, 5, RectangleEdgeFlagsEnum.NONE);

				// Result...
				if (_quantityCanPurchase != null)
				{
					string purchaseQntyLabel = TcTextTranslation.ArabizingFormText("الكمية المتاحة للشراء باستخدام قوتك الشرائية", 65);
					string purchaseQnty = ConversionUtils.ToString((double)_quantityCanPurchase.EstimatedOrderQty, "#,0");
					SizeF resultLabelSize = TextUtils.MeasureString(paintEventArgs.Graphics, 
						purchaseQntyLabel, Main.CurrentTheme.LargeFont.NonResizableFont);
					resultLabelSize = new SizeF(resultLabelSize.Width + 1, resultLabelSize.Height);
					// The label starts 10 pixels in and is centred vertically with a 2-pixel
					// downward offset; DrawingUtils.rtl is then given the panel's client rectangle
					// when Arabic is active.
					Rectangle rectResultLabel = new Rectangle(10,
						(int) (pnlResult.Height/2 - resultLabelSize.Height/2) + 2, (int) resultLabelSize.Width,
						(int) resultLabelSize.Height);

					rectResultLabel = DrawingUtils.rtl(GlobalFlags.IsArabic, rectResultLabel, pnlResult.ClientRectangle);

					StringFormat sf = null;
					if (GlobalFlags.IsArabic)
					{
						sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TightClip,
							StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
					}
					else
					{
						sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TightClip,
							StringAlignment.Near, StringAlignment.Center);
					}

					using(SolidBrush sb = new SolidBrush(Main.CurrentTheme.SeldaBex_BuyAndSell_Calc_Pnl_ForeColor))
						TextUtils.DrawString(paintEventArgs.Graphics, purchaseQntyLabel,
							Main.CurrentTheme.LargeFont.NonResizableFont, sb, rectResultLabel, sf, false);


					SizeF resultSize = TextUtils.MeasureString(paintEventArgs.Graphics, purchaseQnty,
						Main.CurrentTheme.LargeBoldFont.NonResizableFont);
					resultSize = new SizeF(resultSize.Width + 1F, resultSize.Height);
					// The count is placed right after the label and centred vertically with an
					// offset of 3 pixels for Arabic and 4 otherwise.
					Rectangle rectResult = new Rectangle(10 + rectResultLabel.Width,
						(int) (pnlResult.Height / 2 - resultSize.Height / 2)+ (GlobalFlags.IsArabic ? 3 : 4), (int) resultSize.Width,
						(int) resultSize.Height);
					rectResult = DrawingUtils.rtl(GlobalFlags.IsArabic, rectResult, pnlResult.ClientRectangle);

					using (SolidBrush sb = new SolidBrush(Main.CurrentTheme.SeldaBex_BuyAndSell_Calc_Pnl_ForeColor))
						TextUtils.DrawString(paintEventArgs.Graphics, purchaseQnty,
							Main.CurrentTheme.LargeBoldFont.NonResizableFont, sb, rectResult, sf, false);


					// Puts the select button 30 pixels past the label and count widths, centred
					// vertically. In Arabic the X is taken from the right edge instead: with label
					// 300, count 40, panel 570 and button 120, X is 370 and becomes 570 - 120 -
					// 370 = 80.
					Point locSelect = new Point(rectResultLabel.Width + rectResult.Width + 30, pnlResult.Height/2 - btnSelectQty.Height/2);
					if (GlobalFlags.IsArabic)
					{
						locSelect = new Point(pnlResult.Width - btnSelectQty.Size.Width - locSelect.X, locSelect.Y);
					}
					// Assigns the location only when it differs, so repeated paints do not set it
					// again on every pass.
					if (btnSelectQty.Location != locSelect)
					{
						btnSelectQty.Location = locSelect;
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex);
			}
		}

		#endregion


		#region Release Unused Resources

		/// <summary>
		/// Disposes the container created in InitializeComponent; the child controls were added to
		/// Controls and are disposed by the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private IContainer components;
		/// <summary>
		/// Holds the last successful calculation; read by the select button and the panel's paint
		/// handler.
		/// </summary>
		private cls_SeldaBexQuantityCanPurchaseInfo _quantityCanPurchase;

		/// <summary>
		/// Sets the initial 600 by 200 size, which ShowQuantityCanPurchase later raises to 260 in
		/// height.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(600, 200);
		}

		#endregion
	}
}
