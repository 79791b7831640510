/*
 * Paints a rounded send button whose text summarises a paper-trading order: side, quantity,
 * company name and price. Each public property setter stores its value and calls Refresh, so the
 * button repaints synchronously on every change. Hover is tracked on ContentContainer through a
 * flag that the paint handler reads to pick background and border colours; focus also switches the
 * background. The text goes on one line when it fits the inner area and is otherwise split into
 * two stacked halves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoVo.CustomControls.ChartDrawingProperty;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive_Properties;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
	public class PaperTradingBuyAndSellSendButtonControl : CustomPanel
	{
		#region Private members

		private Font smallBoldFont;
		private Font largeBoldFont;

		private Color foreColor;

		private Color buy_backColor;
		private Color buy_mouseOverbackColor;

		private Color buy_borderColor;
		private Color buy_mouseOverborderColor;


		private Color sell_backColor;
		private Color sell_mouseOverbackColor;

		private Color sell_borderColor;
		private Color sell_mouseOverborderColor;


		/// <summary>
		/// These fields build the button text; they are changed only through the properties, each
		/// of which repaints immediately.
		/// </summary>
		private PaperTradingOrderSide orderSide;
		private string symbol;
		private string price;
		private decimal quantity;
		private bool isMouseOver;

		#endregion

		#region Public members

		/// <summary>
		/// Refresh paints synchronously, so setting several properties in a row repaints once per
		/// property.
		/// </summary>
		public PaperTradingOrderSide OrderSide
		{
			get { return orderSide; }
			set
			{
				orderSide = value;
				Refresh();
			}
		}

		public string Symbol
		{
			get { return symbol; }
			set
			{
				symbol = value;
				Refresh();
			}
		}

		public string Price
		{
			get { return price; }
			set
			{
				price = value;
				Refresh();
			}
		}

		public decimal Quantity
		{
			get { return quantity; }
			set
			{
				quantity = value;
				Refresh();
			}
		}

		#endregion

		#region Constructors

		public PaperTradingBuyAndSellSendButtonControl()
		{
			smallBoldFont = CurrentTheme.NormalBoldFont.NonResizableFont;
			largeBoldFont = CurrentTheme.LargeNumberFont.NonResizableFont;

			foreColor = CurrentTheme.PaperTradingBuyAndSell_SendButton_ForeColor;

			buy_backColor = CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_BackColor;
			buy_mouseOverbackColor = CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_HoverBackColor;
			buy_borderColor = CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_BorderColor;
			buy_mouseOverborderColor = CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_HoverBorderColor;

			sell_backColor = CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_BackColor;
			sell_mouseOverbackColor = CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_HoverBackColor;
			sell_borderColor = CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_BorderColor;
			sell_mouseOverborderColor = CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_HoverBorderColor;

			// Start empty so the text can be formatted before any values arrive.
			symbol = string.Empty;
			price = string.Empty;

			ContentContainer.AutoScroll = false;

			InitializeComponent();

			// Paint is handled on the control itself, but hover events come from ContentContainer.
			Paint += pnlSend_OnPaint;
			ContentContainer.MouseMove += OnMouseMove;
			ContentContainer.MouseLeave += OnMouseLeave;
			ContentContainer.MouseEnter += ctrl_PaperTradingBuyAndSell_SendButton_MouseEnter;
		}

		private void ctrl_PaperTradingBuyAndSell_SendButton_MouseEnter(object sender, EventArgs e)
		{
			Cursor = Cursors.Hand;
		}

		#endregion

		#region EventHandlers

		/// <summary>
		/// The flag makes only the first move after entering trigger a repaint, not every pixel of
		/// movement.
		/// </summary>
		private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
		{
			if (isMouseOver)
			{
				return;
			}

			isMouseOver = true;
			Refresh();
		}

		private void OnMouseLeave(object sender, EventArgs eventArgs)
		{
			Cursor = Cursors.Default;
			isMouseOver = false;
			Refresh();
		}

		private void pnlSend_OnPaint(object sender, PaintEventArgs e)
		{
			SmoothingMode lastMode = e.Graphics.SmoothingMode;
			try
			{
				Color backColor;
				// Focus or hover switches the background to the hover colour, but the border
				// changes only on hover.
				if (!Focused && !isMouseOver)
				{
					backColor = orderSide == PaperTradingOrderSide.BUY ? buy_backColor : sell_backColor;
				}
				else
				{
					backColor = orderSide == PaperTradingOrderSide.BUY
						? buy_mouseOverbackColor
						: sell_mouseOverbackColor;
				}

				Color borderColor = !isMouseOver ? orderSide == PaperTradingOrderSide.BUY ? buy_borderColor : sell_borderColor :
					orderSide == PaperTradingOrderSide.BUY ? buy_mouseOverborderColor : sell_mouseOverborderColor;

				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

				using (GraphicsPath backPath = DrawingUtils.RoundedRectangle(ClientRectangle, 3))
				{
					using (SolidBrush backBrush = new SolidBrush(backColor))
					{
						e.Graphics.FillPath(backBrush, backPath);
					}
				}

				// The border uses width and height minus 1 so the 1 px pen stroke on the right and
				// bottom edges stays inside the client area.
				using (GraphicsPath borderPath = DrawingUtils.RoundedRectangle(new Rectangle(0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1), 3))
				{
					using (Pen borderPen = new Pen(borderColor))
					{
						e.Graphics.DrawPath(borderPen, borderPath);
					}
				}

				// Example: a 350×50 client area gives an inner text area of (3, 3, 344, 44).
				Rectangle innerRectangle = ClientRectangle;
				innerRectangle.Inflate(-3, -3);

				const decimal highestSupportedQuantity = int.MaxValue;

				string paperTradingAction =
					PaperTradingService.TranslatePaperTradingOrderSide(orderSide);
				string symbolName = MarketsInfoService.Instance.GetCompanyName(symbol);
				string quanitityToBuyOrSell = "∞";
				// Quantities at or above int.MaxValue show as "∞". Below that the value is cast to
				// int, which truncates any fraction (12.7 gives 12) before formatting with the
				// "#,0" pattern.
				if (Quantity < highestSupportedQuantity)
				{
					quanitityToBuyOrSell = ConversionUtils.ToString((int) Quantity, "#,0");
				}

				string displayStr = string.Format(
					"{0}nbsp;{1}nbsp; shares of{0}nbsp;{2}{0}nbsp;at nbsp;{3}".ArabizingFormText(112),
					paperTradingAction, quanitityToBuyOrSell, symbolName, price);

				SizeF displayStrSize =
					TextUtils.MeasureString(e.Graphics, displayStr, smallBoldFont);

				// Compares the rounded-up width of the full sentence with the inner width; equal
				// widths still count as fitting.
				bool isOneline = (int) Math.Ceiling(displayStrSize.Width) <= innerRectangle.Width;

				StringFormat sentButtonStringFormat = StringFormatUtil.GetStringFormat(
					StringFormatUtil.StringFormatType.No_Trimming, StringAlignment.Center,
					StringAlignment.Center,
					GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);

				// The inner area is split into equal halves. With height 44 the first line fills y
				// 3–25 and the second y 25–47, each 22 tall and centred.
				if (!isOneline)
				{
					string firstLine =
						string.Format("{0}nbsp;{1}nbsp; shares".ArabizingFormText(113),
							paperTradingAction, quanitityToBuyOrSell);
					string secondLine =
						string.Format("ofnbsp;{0}nbsp;at nbsp;{1}".ArabizingFormText(114),
							symbolName, price);

					Rectangle firstLineRectangle = new Rectangle(innerRectangle.X, innerRectangle.Y,
						innerRectangle.Width,
						innerRectangle.Height/2);
					Rectangle secondLineRectangle = new Rectangle(innerRectangle.X,
						innerRectangle.Y + firstLineRectangle.Height,
						innerRectangle.Width, innerRectangle.Height/2);

					using (SolidBrush foreColorBrush = new SolidBrush(foreColor))
					{
						TextUtils.DrawString(e.Graphics, firstLine, smallBoldFont, foreColorBrush,
							firstLineRectangle,
							sentButtonStringFormat);
					}

					using (SolidBrush foreColorBrush = new SolidBrush(foreColor))
					{
						TextUtils.DrawString(e.Graphics, secondLine, smallBoldFont, foreColorBrush,
							secondLineRectangle,
							sentButtonStringFormat);
					}
				}
				else
				{
					using (SolidBrush foreColorBrush = new SolidBrush(foreColor))
					{
						TextUtils.DrawString(e.Graphics, displayStr, smallBoldFont, foreColorBrush, innerRectangle,
							sentButtonStringFormat);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown; the finally block still restores the
				// smoothing mode.
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				e.Graphics.SmoothingMode = lastMode;
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(350, 50);
		}

		#endregion
	}
}
