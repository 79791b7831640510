/*
 * Draws a two-panel buy/sell selector and lets the user pick the order side by clicking a panel.
 * Panel rectangles are recomputed on every paint and stored, so the mouse handlers hit-test
 * against whatever was last drawn and ignore input until the first paint. The OrderSide setter
 * recomputes four paint colours and invalidates; the mouse handlers reassign OrderSide to itself
 * to clear hover tints before applying new ones. In the full view each panel shows a side label
 * and a price from the latest TradingRealTimeData. The compact view shows only the labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive_Properties;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
	public class PaperTradingBuyAndSellPriceVolumeControl : UserControl
	{
		#region Events

		/// <summary>
		/// Raised only when a click switches the side, never when OrderSide is set in code; the
		/// click's sender and mouse args are passed through.
		/// </summary>
		public event EventHandler OrderSideChanged;

		#endregion

		#region Private members

		/// <summary>
		/// When true, painting needs no real-time data. The setter does not invalidate, so a change
		/// shows on the next repaint.
		/// </summary>
		private bool compactView;
		private PaperTradingOrderSide orderSide;
		
		private Color foreColor;
		private Color mainColor;
		private Color mainColorLight;
		private Color foreColorLight;
		private Color mainColorLighter;
		private Color mainColorDark;

		/// <summary>
		/// The "current" pair always paints the buy panel and the "opposite" pair the sell panel,
		/// whichever side is selected. UpdateColors and the hover handler fill them.
		/// </summary>
		private Color foreColourCurrent;
		private Color backColourCurrent;
		private Color foreColourOpposite;
		private Color backColourOpposite;

		private Font smallBoldFont;
		private Font largeBoldFont;
		
		private TradingRealTimeData realTimeData;

		/// <summary>
		/// Empty until the first paint; every mouse handler returns early while either rectangle is
		/// still empty.
		/// </summary>
		private Rectangle buyPanelRect;
		private Rectangle sellPanelRect;

		#endregion
		
		#region Public members
		
		public bool CompactView
		{
			get { return compactView; }
			set { compactView = value; }
		}

		public PaperTradingOrderSide OrderSide
		{
			get { return orderSide; }
			// Every assignment recomputes colours and invalidates, even when the value is
			// unchanged. The mouse handlers use the self-assignment to reset hover tints.
			set
			{
				orderSide = value;
				UpdateColors();
			}
		}

		#endregion

		#region Constructors

		public PaperTradingBuyAndSellPriceVolumeControl()
		{
			// With these styles set, OnPaint draws the whole surface into a double buffer without
			// a separate background erase, which avoids flicker.
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			mainColor = CurrentTheme.PaperTradingBuyAndSell_PriceVolume_SelectedFontColor;
			foreColor = CurrentTheme.PaperTradingBuyAndSell_PriceVolume_BuySelected_BackColor;
			mainColorLight = CurrentTheme.PaperTradingBuyAndSell_PriceVolume_SellSelected_BackColor;
			mainColorLighter = CurrentTheme.PaperTradingBuyAndSell_PriceVolume_NotSelectedFontColor;
			foreColorLight = CurrentTheme.PaperTradingBuyAndSell_PriceVolume_BuyNotSelected_BackColor;
			mainColorDark = CurrentTheme.PaperTradingBuyAndSell_PriceVolume_SellNotSelected_BackColor;
		
			smallBoldFont = CurrentTheme.LargeBoldFont.NonResizableFont;
			largeBoldFont = CurrentTheme.LargeNumberFont.NonResizableFont;

			InitializeComponent();

			// Assigning through the property fills the four paint colours. Without it they would
			// stay Color.Empty, which is transparent.
			OrderSide = PaperTradingOrderSide.BUY;

			Paint += OnPaint;
			MouseClick += OnMouseClick;
			MouseMove += OnMouseMove;
			MouseEnter += ctrl_PaperTradingBuyAndSell_PriceVolume_MouseEnter;
			MouseLeave += OnMouseLeave;
		}

		private void ctrl_PaperTradingBuyAndSell_PriceVolume_MouseEnter(object sender, EventArgs e)
		{
			Cursor = Cursors.Hand;
		}

		#endregion

		#region Private methods
		
		/// <summary>
		/// The selected side gets solid colours. The unselected side's text is mainColorLighter at
		/// alpha 150 (about 59% opacity).
		/// </summary>
		private void UpdateColors()
		{
			if (orderSide == PaperTradingOrderSide.BUY)
			{
				foreColourCurrent = mainColor;
				backColourCurrent = foreColor;
				foreColourOpposite = Color.FromArgb(150, mainColorLighter);
				backColourOpposite = mainColorDark;
			}
			else
			{
				foreColourCurrent = Color.FromArgb(150, mainColorLighter);
				backColourCurrent = foreColorLight;
				foreColourOpposite = mainColor;
				backColourOpposite = mainColorLight;
			}

			Invalidate();
		}

		private void OnMouseLeave(object sender, EventArgs eventArgs)
		{
			Cursor = Cursors.Default;

			if (buyPanelRect.IsEmpty || sellPanelRect.IsEmpty)
			{
				return;
			}

			// Self-assignment restores the non-hover colours for the selected side and triggers a
			// repaint.
			OrderSide = OrderSide;
		}

		/// <summary>
		/// Resets colours, then gives the hovered panel the same look it has when selected.
		/// Invalidate only queues a repaint, so the overrides set after it are the ones the next
		/// paint uses. A point inside neither rectangle gets only the reset; column 0 is one such
		/// point, because the buy panel starts at x = 1.
		/// </summary>
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (buyPanelRect.IsEmpty || sellPanelRect.IsEmpty)
			{
				return;
			}

			OrderSide = OrderSide;

			if (buyPanelRect.Contains(e.X, e.Y))
			{
				foreColourCurrent = mainColor;
				backColourCurrent = foreColor;
			}
			else if (sellPanelRect.Contains(e.X, e.Y))
			{
				foreColourOpposite = mainColor;
				backColourOpposite = mainColorLight;
			}
		}

		private void OnMouseClick(object sender, MouseEventArgs e)
		{
			if (buyPanelRect.IsEmpty || sellPanelRect.IsEmpty)
			{
				return;
			}

			// Clicking the panel that is already selected does nothing and raises no event.
			if (buyPanelRect.Contains(e.X, e.Y))
			{
				if (OrderSide != PaperTradingOrderSide.BUY)
				{
					OrderSide = PaperTradingOrderSide.BUY;
					if (OrderSideChanged != null)
					{
						OrderSideChanged(sender, e);
					}
				}
			}
			else if (sellPanelRect.Contains(e.X, e.Y) && OrderSide != PaperTradingOrderSide.SELL)
			{
				OrderSide = PaperTradingOrderSide.SELL;
				if (OrderSideChanged != null)
				{
					OrderSideChanged(sender, e);
				}
			}
		}
		#endregion
		
		#region Public methods
		
		/// <summary>
		/// Stores the reference and repaints. If it is null, the full view paints only the two
		/// backgrounds.
		/// </summary>
		public void UpdateData(TradingRealTimeData realTimeData)
		{
			this.realTimeData = realTimeData;			
			Invalidate();
		}

		#endregion
		
		#region Event handlers

		private void OnPaint(object sender, PaintEventArgs e)
		{
			SmoothingMode LastMode = e.Graphics.SmoothingMode;
			try
			{
				// Example: Width 500 gives buy (1, 0, 250, H) and sell (251, 0, 249, H), so both
				// panels together span x = 1 to 499.
				buyPanelRect = new Rectangle(1, 0, ClientRectangle.Width / 2, Height);
				sellPanelRect = new Rectangle(
					buyPanelRect.Right, 0, ClientRectangle.Width - 1 - buyPanelRect.Width, Height);

				// In Arabic both rectangles pass through DrawingUtils.rtl against the client area.
				// Because the results are stored, clicks and hover follow the drawn positions.
				if (GlobalFlags.IsArabic)
				{
					sellPanelRect = DrawingUtils.rtl(GlobalFlags.IsArabic, sellPanelRect, ClientRectangle);
					buyPanelRect = DrawingUtils.rtl(GlobalFlags.IsArabic, buyPanelRect, ClientRectangle);
				}

				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				
				// The sell panel receives the inverse of these four corner flags, and both sets
				// flip with IsArabic.
				using (GraphicsPath buyPanelPath =
					DrawingUtils.RoundSpecificRectCorners(buyPanelRect, 3, !GlobalFlags.IsArabic,
						GlobalFlags.IsArabic, !GlobalFlags.IsArabic, GlobalFlags.IsArabic))
				{
					using (SolidBrush foreColorBrushLight = new SolidBrush(backColourCurrent))
					{
						e.Graphics.FillPath(foreColorBrushLight, buyPanelPath);
					}
				}

				using (GraphicsPath sellPanelPath =
					DrawingUtils.RoundSpecificRectCorners(sellPanelRect, 3, GlobalFlags.IsArabic, 
						!GlobalFlags.IsArabic, GlobalFlags.IsArabic, !GlobalFlags.IsArabic))
				{
					using (SolidBrush brushDark = new SolidBrush(backColourOpposite))
					{
						e.Graphics.FillPath(brushDark, sellPanelPath);
					}
				}

				if (CompactView)
				{
					DrawDrawSellBuyInfoCompacted(e.Graphics);
				}
				else
				{
					if (realTimeData == null)
					{
						// Returning here still runs the finally block, so the smoothing mode is
						// restored.
						return;
					}

					DrawSellBuyInfo(e.Graphics);
				}
			}
			catch (Exception ex)
			{
				// Paint errors are logged and swallowed so one bad frame does not propagate out of
				// the paint handler.
				ServerLogger.Instance.LogError(ex);
			}
			finally
			{
				e.Graphics.SmoothingMode = LastMode;
			}
		}

		/// <summary>
		/// Centres one word in each panel: the sell word in the opposite colour, the buy word in
		/// the current colour.
		/// </summary>
		private void DrawDrawSellBuyInfoCompacted(Graphics g)
		{
			string sellStr = "sell".ArabizingFormText(2);
			string buyStr = "buy".ArabizingFormText(3);

			Rectangle rightRectangle = new Rectangle(sellPanelRect.X,
				sellPanelRect.Y, sellPanelRect.Width, Height);
			Rectangle leftRectangle = new Rectangle(buyPanelRect.X,
				buyPanelRect.Y, buyPanelRect.Width, Height);

			StringFormat sellBuyStringFormat = StringFormatUtil.GetStringFormat(
				StringFormatUtil.StringFormatType.No_Trimming, StringAlignment.Center,
				StringAlignment.Center,
				GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);

			using (SolidBrush oppositeBrush = new SolidBrush(foreColourOpposite))
			{
				TextUtils.DrawString(g, sellStr, smallBoldFont, oppositeBrush, rightRectangle,
					sellBuyStringFormat);
			}

			using (SolidBrush currentBrush = new SolidBrush(foreColourCurrent))
			{
				TextUtils.DrawString(g, buyStr, smallBoldFont, currentBrush, leftRectangle,
					sellBuyStringFormat);
			}
		}

		/// <summary>
		/// Each panel gets a small label at one edge and a large price at the other, inset 10 px;
		/// Arabic swaps the edges. Example (non-Arabic): the buy rectangle has X 1 and width 250
		/// and the price measures 60.4 wide. The label starts at x = 11, and the price at (int)(1 +
		/// 250 - 60.4 - 10) = 180 with width ceil(60.4) = 61.
		/// </summary>
		private void DrawSellBuyInfo(Graphics g)
		{
			string buyPrice = "buy".ArabizingFormText(3);
			string sellPrice = "sell".ArabizingFormText(2);
			Rectangle rightRectangle = new Rectangle(sellPanelRect.X,
				sellPanelRect.Y, sellPanelRect.Width, Height);
			Rectangle leftRectangle = new Rectangle(buyPanelRect.X,
				buyPanelRect.Y, buyPanelRect.Width, Height);

			SizeF paperTradingActionLabelSize =
				TextUtils.MeasureString(g, buyPrice, smallBoldFont);
			// The buy panel shows AskPrice and the sell panel shows BidPrice; these sizes follow
			// that pairing, not the variable names.
			SizeF bidPriceLabelSize = TextUtils.MeasureString(g, realTimeData.AskPrice, largeBoldFont);

			SizeF priceLabelSize = TextUtils.MeasureString(g, sellPrice, smallBoldFont);
			SizeF askPriceLabelSize = TextUtils.MeasureString(g, realTimeData.BidPrice, largeBoldFont);

			StringFormat sellBuyStringFormat = StringFormatUtil.GetStringFormat(
				StringFormatUtil.StringFormatType.No_Trimming, StringAlignment.Center, StringAlignment.Center,
				GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
			int x;
			if (!GlobalFlags.IsArabic)
			{
				x = leftRectangle.Location.X + 10;
			}
			else
			{
				// Right-aligns the buy label for right-to-left text; the price then moves to the
				// left edge.
				x = (int)(leftRectangle.Location.X + leftRectangle.Width - paperTradingActionLabelSize.Width - 10);
			}

			Rectangle paperTradingActionLabelRectange = new Rectangle(x, 0,
				(int) Math.Ceiling(paperTradingActionLabelSize.Width), Height);

			using (SolidBrush foreColorSolidBrush = new SolidBrush(foreColourCurrent))
			{
				TextUtils.DrawString(g, buyPrice, smallBoldFont, foreColorSolidBrush,
					paperTradingActionLabelRectange, sellBuyStringFormat);
			}

			if (!GlobalFlags.IsArabic)
			{
				x = (int)(leftRectangle.Location.X + leftRectangle.Width - bidPriceLabelSize.Width - 10);
			}
			else
			{
				x = leftRectangle.Location.X + 10;
			}
			Rectangle bidPriceRectange = new Rectangle(x, 0,
				(int) Math.Ceiling(bidPriceLabelSize.Width), Height);

			using (SolidBrush foreColorSolidBrush = new SolidBrush(foreColourCurrent))
			{
				TextUtils.DrawString(g, realTimeData.AskPrice, largeBoldFont, foreColorSolidBrush,
					bidPriceRectange, sellBuyStringFormat);
			}

			// Sell panel: label at the right edge in left-to-right layouts and the price at the
			// left, the mirror of the buy panel.
			if (!GlobalFlags.IsArabic)
			{
				x = (int)(rightRectangle.Location.X + rightRectangle.Width - priceLabelSize.Width - 10);
			}
			else
			{
				x = rightRectangle.Location.X + 10;
			}
			Rectangle priceRectange = new Rectangle(x, 0, (int)Math.Ceiling(priceLabelSize.Width),
				Height);

			using (SolidBrush foreColorSolidBrush = new SolidBrush(foreColourOpposite))
			{
				TextUtils.DrawString(g, sellPrice, smallBoldFont, foreColorSolidBrush, priceRectange,
					sellBuyStringFormat);
			}

			if (!GlobalFlags.IsArabic)
			{
	            x = rightRectangle.Location.X + 10;
			}
			else
			{
				x = (int)(rightRectangle.Location.X + rightRectangle.Width - askPriceLabelSize.Width - 10);
			}
			Rectangle askPriceRectange = new Rectangle(x, 0, (int)Math.Ceiling(askPriceLabelSize.Width),
				Height);

			using (SolidBrush foreColorSolidBrush = new SolidBrush(foreColourOpposite))
			{
				TextUtils.DrawString(g, realTimeData.BidPrice, largeBoldFont,
					foreColorSolidBrush, askPriceRectange, sellBuyStringFormat);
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
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(500, 60);
		}

		#endregion
	}
}
