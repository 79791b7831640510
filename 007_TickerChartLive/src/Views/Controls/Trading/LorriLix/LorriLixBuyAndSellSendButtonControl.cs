/*
 * Draws a panel as a buy or sell send button: a rounded background and border in side-specific
 * theme colors, with a centered order summary of action text, quantity, company name and price.
 * Every public setter stores its value and calls Refresh, so the button repaints as soon as any
 * field changes. Mouse events on ContentContainer set a hover flag and cursor, which the paint
 * handler uses to pick hover colors. The summary is measured and drawn on one line if it fits
 * inside a 3-pixel margin, or else split over two half-height lines.
 */
#region Imports

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.Markets;
using TickerChartLive_Properties;
using ObtaRia;

#endregion


namespace TickerChartLive.Views.Controls.Trading.LorriLix
{
	public class LorriLixBuyAndSellSendButtonControl : CustomPanel
	{
		#region Theme Properties

		/// <summary>
		/// These theme values are read once, when the control is constructed, so a later theme
		/// change does not reach an existing instance.
		/// </summary>
		Font buttonFont = ObtaRia.Main.CurrentTheme.NormalBoldFont.NonResizableFont;

		Font orderFont = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;

		Color foreColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_ForeColor;

		Color buyBackColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Buy_BackColor;

		Color buyHoverBackColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Buy_HoverBackColor;

		Color buyBorderColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Buy_BorderColor;

		Color buyHoverBorderColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Buy_HoverBorderColor;


		Color sellBackColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Sell_BackColor;

		Color sellHoverBackColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Sell_HoverBackColor;

		Color sellBorderColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Sell_BorderColor;

		Color sellHoverBorderColor = ObtaRia.Main.CurrentTheme.LorriLixBuyAndSell_SendButton_Sell_HoverBorderColor;

		#endregion

		#region Properties

		/// <summary>
		/// Only BUY and SELL produce action text in the paint handler; any other value leaves the
		/// action part empty.
		/// </summary>
		LorriLixOrderSide _OrderSide = LorriLixOrderSide.BUY;

		String _Symbol = string.Empty;

		String _Price = string.Empty;

		decimal _Quantity;

		/// <summary>
		/// Switches the action text between the confirm and no-confirm wording.
		/// </summary>
		bool _WithNoConfirmation;

		public LorriLixOrderSide OrderSide
		{
			get { return _OrderSide; }
			set
			{
				_OrderSide = value;
				Refresh();
			}
		}

		
		public String Symbol
		{
			get { return _Symbol; }
			set
			{
				_Symbol = value;
				Refresh();
			}
		}

		public String Price
		{
			get { return _Price; }
			set
			{
				_Price = value;
				Refresh();
			}
		}

		public decimal Quantity
		{
			get { return _Quantity; }
			set
			{
				_Quantity = value;
				Refresh();
			}
		}

		public bool WithNoConfirmation
		{
			get { return _WithNoConfirmation; }
			set
			{
				_WithNoConfirmation = value;
				Refresh();
			}
		}

		#endregion

		/// <summary>
		/// Set on the first mouse move inside the content area and cleared on leave; it selects the
		/// hover back and border colors.
		/// </summary>
		bool _IsMouseHover = false;

		private System.ComponentModel.IContainer components;

		public LorriLixBuyAndSellSendButtonControl()
		{
			ContentContainer.AutoScroll = false;

			InitializeComponent();

			Paint += pnlSend_OnPaint;

			// Hover tracking listens on ContentContainer, not on the panel itself.
			ContentContainer.MouseMove += OnMouseMove;

			ContentContainer.MouseLeave += OnMouseLeave;

			ContentContainer.MouseEnter += LorriLixBuyAndSellSendButtonControl_MouseEnter;
		}

		#region OnMouse

		private void LorriLixBuyAndSellSendButtonControl_MouseEnter(object sender, EventArgs e)
		{
			Cursor = Cursors.Hand;
		}


		void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
		{
			// Repaints only on the transition into hover, not on every mouse move.
			if (_IsMouseHover)
			{
				return;
			}

			_IsMouseHover = true;
			Refresh();
		}

		void OnMouseLeave(object sender, EventArgs eventArgs)
		{
      Cursor = Cursors.Default;
			_IsMouseHover = false;
			Refresh();
		}

		#endregion

		private void pnlSend_OnPaint(object sender, PaintEventArgs e)
		{
			SmoothingMode currentSmoothing = e.Graphics.SmoothingMode;

			try
			{
				// Focus or hover selects the hover back color, but the border below switches only
				// on hover, so a focused control without the mouse keeps its normal border.
				Color back = this.Focused || _IsMouseHover ? OrderSide == LorriLixOrderSide.BUY ? buyHoverBackColor : sellHoverBackColor : OrderSide == LorriLixOrderSide.BUY ? buyBackColor : sellBackColor;

				Color border = !_IsMouseHover ? OrderSide == LorriLixOrderSide.BUY ? buyBorderColor : sellBorderColor : OrderSide == LorriLixOrderSide.BUY ? buyHoverBorderColor : sellHoverBorderColor;

				// Anti-aliasing smooths the rounded corners; the caller's mode is restored in the
				// finally block.
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

				//
				// Draw back.
				//

				using (GraphicsPath backPath = DrawingUtils.RoundedRectangle(ClientRectangle, 3)) 
				using (var backBrush = new SolidBrush(back))
					e.Graphics.FillPath(backBrush, backPath);

				//
				// Draw border.
				//

				using (GraphicsPath borderPath = DrawingUtils.RoundedRectangle(new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1), 3)) 
				using (var borderPen = new Pen(border))
					e.Graphics.DrawPath(borderPen, borderPath);


				//
				// Deflate text area.
				//

				Rectangle textRect = ClientRectangle;
				// Keeps text 3 pixels off each edge; the default 350x50 client area gives a 344x44
				// text area.
				textRect.Inflate(-3, -3);

				//
				// Prepare top text.
				//

				String actionText = "";

				if (OrderSide == LorriLixOrderSide.BUY)
				{
					actionText = !WithNoConfirmation ? "ShowConfirm_OrderActionText_Buy".ArabizingFormText(3) : "OrderActionText_ByNoConfirm".ArabizingFormText(1);
				}

				if (OrderSide == LorriLixOrderSide.SELL)
				{
					actionText = !WithNoConfirmation ? "ShowConfirm_OrderActionText_Sell".ArabizingFormText(2) : "OrderActionText_SellNoConfirm".ArabizingFormText(0);
				}

				String companyName = MarketsInfoService.Instance.GetCompanyName(Symbol);

				String quantityText = "0";

				// Quantities at or above Int32.MaxValue are shown as "0"; smaller ones are
				// truncated, so 12.7 shows as 12. A value below Int32.MinValue makes the cast
				// throw, which the catch below logs, and the text is not drawn.
				if (Quantity < Int32.MaxValue)
				{
					quantityText = ConversionUtils.ToString((Int32)Quantity, "N0");
				}

				String textBoth =
					String.Format("WithConfirm_OrderActionText_Qty_CompName_Price".ArabizingFormText(4),
						actionText,
						quantityText,
						companyName,
						Price);

				SizeF textSize = TextUtils.MeasureString(e.Graphics, textBoth, buttonFont);

				// Rounding up means even a fraction of a pixel over the text width switches to two
				// lines.
				Int32 textWidth = (Int32) Math.Ceiling(textSize.Width);

				const StringFormatUtil.StringFormatType textFormatType = StringFormatUtil.StringFormatType.FromConstructor;

				// NoWrap is always set, since line splitting is done by hand below; Arabic adds
				// right-to-left direction.
				StringFormat textStringFormat = StringFormatUtil.GetStringFormat(textFormatType,
					StringAlignment.Center,
					StringAlignment.Center,
					GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);

				//
				// Draw Top Text, either one line OR two.
				//

				if (textWidth > textRect.Width)
				{
					//
					// 2 Lines.
					//

					String topText = String.Format("{0} {1}".ArabizingFormText(5), actionText, quantityText);
					// The split puts action and quantity on top and company name and price below.
					String bottomText = String.Format("{0} {1}".ArabizingFormText(6), companyName, Price);

					Rectangle top = new Rectangle(textRect.X, textRect.Y, textRect.Width, textRect.Height / 2);

					// Each half uses integer division, so an odd height such as 45 gives two
					// 22-pixel lines and leaves the last row unused.
					Rectangle bottom = new Rectangle(textRect.X, textRect.Y + top.Height, textRect.Width, textRect.Height / 2);

					using (var fontBrush = new SolidBrush(foreColor))
					{
						TextUtils.DrawString(e.Graphics, topText, buttonFont, fontBrush, top, textStringFormat);
					}

					using (var fontBrush = new SolidBrush(foreColor))
					{
						TextUtils.DrawString(e.Graphics, bottomText, buttonFont, fontBrush, bottom, textStringFormat);
					}
				}
				else
				{
					//
					// 1 Lines.
					//

					using (var fontBrush = new SolidBrush(foreColor))
					{
						TextUtils.DrawString(e.Graphics, textBoth, buttonFont, fontBrush, textRect, textStringFormat);
					}
				}
			}
			catch (Exception ex)
			{
				// Any painting error is logged and swallowed, so a bad value leaves a partly drawn
				// button instead of breaking the form.
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				e.Graphics.SmoothingMode = currentSmoothing;
			}
		}


		#region IDisposable Members

		/// <summary>
		/// Releases the designer component container before base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer generated code

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			Size = new System.Drawing.Size(350, 50);
		}
		#endregion
	}
}
