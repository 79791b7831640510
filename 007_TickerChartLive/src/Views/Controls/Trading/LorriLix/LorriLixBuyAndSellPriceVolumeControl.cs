/*
 * Draws a buy/sell toggle as two rounded, colored halves, with the buy half showing the ask price
 * and the sell half the bid price, or only the two side titles in compact view. The order side
 * decides four working colors through UpdateColors; hover temporarily overrides one half's colors,
 * and a click on the other half switches the side and raises OrderTypeChanged. Hit areas come from
 * the last paint, so mouse input is ignored until the control has been painted once. Paint draws
 * the backgrounds first and then the text, which needs data only outside compact view.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common.ServerLogger;
using Common;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive_Properties;
using TickerChartLive.Services.Trading;

namespace TickerChartLive.Views.Controls.Trading.LorriLix
{
	public partial class LorriLixBuyAndSellPriceVolumeControl : UserControl
	{
		public event EventHandler OrderTypeChanged;

		/// <summary>
		/// Changing this does not invalidate; the new layout shows at the next paint.
		/// </summary>
		private bool _compactView;
		public bool CompactView
		{
			set { _compactView = value; }
			get { return _compactView; }
		}
		private LorriLixOrderSide _orderSide;
		public LorriLixOrderSide OrderSide
		{
			set { _orderSide = value; UpdateColors(); }
			get { return _orderSide; }
		}

		/// <summary>
		/// These theme colors are read once in the constructor, before OrderSide is first set,
		/// since UpdateColors copies from them.
		/// </summary>
		private Color _selectedColor;
		private Color _selectedBuyBackColor;
		private Color _selectedSellBackColor;
		private Color _notSelectedFontColor;
		private Color _notSelectedBuyColor;
		private Color _notSelectedSellColor;

		/// <summary>
		/// These are the working colors: despite the names, the first pair always paints the buy
		/// half and the pair ending in 1 always paints the sell half, whichever side is chosen.
		/// </summary>
		private Color _selectedFontColor;
		private Color _selectedBackColor;
		private Color _notSelectedFontColor1;
		private Color _notSelectedBackColor1;

		private Font compactFont = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
		private Font defaultFont = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;

		private TradingRealTimeData _selectedRealTimeData;
		/// <summary>
		/// Set on each paint; the buy half is always leftRect and the sell half rightRect, wherever
		/// DrawingUtils.rtl places them under Arabic.
		/// </summary>
		private Rectangle leftRect;
		private Rectangle rightRect;

		public LorriLixBuyAndSellPriceVolumeControl()
		{
			_selectedColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_PriceVolume_SelectedFontColor;
			_selectedBuyBackColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_PriceVolume_BuySelected_BackColor;
			_selectedSellBackColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_PriceVolume_SellSelected_BackColor;
			_notSelectedFontColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_PriceVolume_NotSelectedFontColor;
			_notSelectedBuyColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_PriceVolume_BuyNotSelected_BackColor;
			_notSelectedSellColor = ObtaRia.Main.CurrentTheme.LorriLix_BuyAndSell_PriceVolume_SellNotSelected_BackColor;
			InitializeComponent();
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// This runs UpdateColors, so it must follow the theme color reads above.
			OrderSide = LorriLixOrderSide.BUY;

			Paint += OnPaint;
			MouseClick += OnMouseClick;
			MouseMove += OnMouseMove;
			MouseEnter += ctrl_MouseEnter;
			MouseLeave += OnMouseLeave;
		}


		void ctrl_MouseEnter(object sender, EventArgs e)
		{
			Cursor = Cursors.Hand;
		}

		private void UpdateColors()
		{
			// Under BUY the buy half gets the full font and its selected back color, while the
			// sell half gets the font at alpha 150 (about 59% opaque) and its not-selected back
			// color; under SELL the roles swap, with the sell half taking the full font and its
			// selected back color.
			if (_orderSide == LorriLixOrderSide.BUY)
			{
				_selectedFontColor = _selectedColor;
				_selectedBackColor = _selectedBuyBackColor;
				_notSelectedFontColor1 = Color.FromArgb(150, _notSelectedFontColor);
				_notSelectedBackColor1 = _notSelectedSellColor;
			}
			else
			{
				_selectedFontColor = Color.FromArgb(150, _notSelectedFontColor);
				_selectedBackColor = _notSelectedBuyColor;
				_notSelectedFontColor1 = _selectedColor;
				_notSelectedBackColor1 = _selectedSellBackColor;
			}
			Invalidate();
		}

		private void OnMouseLeave(object sender, EventArgs eventArgs)
		{
			Cursor = Cursors.Default;

			if (leftRect.IsEmpty || rightRect.IsEmpty)
			{
				return;
			}

			// Reassigning the same side reruns UpdateColors to drop any hover colors and repaint.
			OrderSide = OrderSide;
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (leftRect.IsEmpty || rightRect.IsEmpty)
			{
				return;
			}

			// Colors are reset to the side's own first; since Invalidate only queues a repaint,
			// the hover overrides below are what the next paint uses.
			OrderSide = OrderSide;

			// Hovering a half gives it the selected font and selected back color of its own side,
			// the same look it has when chosen.
			if (leftRect.Contains(e.X, e.Y))
			{
				_selectedFontColor = _selectedColor;
				_selectedBackColor = _selectedBuyBackColor;
			}
			else if (rightRect.Contains(e.X, e.Y))
			{
				_notSelectedFontColor1 = _selectedColor;
				_notSelectedBackColor1 = _selectedSellBackColor;
			}
		}

		private void OnMouseClick(object sender, MouseEventArgs e)
		{
			if (leftRect.IsEmpty || rightRect.IsEmpty)
			{
				return;
			}

			if (leftRect.Contains(e.X, e.Y))
			{
				// Only a change of side raises OrderTypeChanged, passing on the original sender
				// and mouse args.
				if (OrderSide != LorriLixOrderSide.BUY)
				{
					OrderSide = LorriLixOrderSide.BUY;
					if (OrderTypeChanged != null)
						OrderTypeChanged(sender, e);
				}
			}
			else if (rightRect.Contains(e.X, e.Y))
			{
				if (OrderSide != LorriLixOrderSide.SELL)
				{
					OrderSide = LorriLixOrderSide.SELL;
					if (OrderTypeChanged != null)
						OrderTypeChanged(sender, e);
				}
			}
		}

		/// <summary>
		/// Updates data.
		/// </summary>
		/// <param name="realTimeData">Real-time data.</param>
		public void UpdateData(TradingRealTimeData realTimeData)
		{
			_selectedRealTimeData = realTimeData;
			Invalidate();
		}

		private void OnPaint(object sender, PaintEventArgs e)
		{
			// Saved and restored in finally because the rounded halves switch the Graphics to
			// anti-aliasing.
			SmoothingMode smooting = e.Graphics.SmoothingMode;
			try
			{

				// For a client width of 200 the buy half is x 1 with width 100 and the sell half
				// is x 101 with width 99, so together they cover x 1 to 199 with a one-pixel gap
				// at the left edge.
				leftRect = new Rectangle(1, 0, (ClientRectangle.Width / 2), Height);
				rightRect = new Rectangle(leftRect.Right, 0, ClientRectangle.Width - (leftRect.Width + 1), Height);

				if (GlobalFlags.IsArabic)
				{
					rightRect = DrawingUtils.rtl(GlobalFlags.IsArabic, rightRect, ClientRectangle);
					leftRect = DrawingUtils.rtl(GlobalFlags.IsArabic, leftRect, ClientRectangle);
				}

				using (SolidBrush selectedBrush = new SolidBrush(_selectedBackColor))
				{
					e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
					// Corner radius is 3; the corner flags of the two halves are negations of each
					// other and flip with GlobalFlags.IsArabic.
					using (GraphicsPath leftOval = DrawingUtils.RoundSpecificRectCorners(leftRect, 3, !GlobalFlags.IsArabic, GlobalFlags.IsArabic, !GlobalFlags.IsArabic, GlobalFlags.IsArabic))
					{
						e.Graphics.FillPath(selectedBrush, leftOval);
					}
				}

				using (GraphicsPath rightOval = DrawingUtils.RoundSpecificRectCorners(rightRect, 3, GlobalFlags.IsArabic, !GlobalFlags.IsArabic, GlobalFlags.IsArabic, !GlobalFlags.IsArabic))
				{
					using (SolidBrush notSelectedBrush = new SolidBrush(_notSelectedBackColor1))
					{
						e.Graphics.FillPath(notSelectedBrush, rightOval);
					}
				}

				// Backgrounds are drawn before these checks, so the two halves show even without
				// data; compact view draws titles without needing data.
				if (CompactView)
				{
					DrawDrawSellBuyInfoCompacted(e.Graphics);
					return;
				}
				if (_selectedRealTimeData == null)
				{
					return;
				}
				DrawSellBuyInfo(e.Graphics);
			}
			catch (Exception exception)
			{
				ServerLogger.Instance.LogError(exception);
			}
			finally
			{
				e.Graphics.SmoothingMode = smooting;
			}
		}

		private void DrawDrawSellBuyInfoCompacted(Graphics g)
		{
			// Both titles are centered in their halves, using the working font color of each half.
			string sellTitle = LorriLixService.TranslateOrderSide(LorriLixOrderSide.SELL);
			string buyTitle = LorriLixService.TranslateOrderSide(LorriLixOrderSide.BUY);

			Rectangle sellRect = new Rectangle(rightRect.X, rightRect.Y, rightRect.Width, Height);
			Rectangle buyRect = new Rectangle(leftRect.X, leftRect.Y, leftRect.Width, Height);

			StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.ListEllipsis, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);
			using (SolidBrush textBrush = new SolidBrush(_notSelectedFontColor1))
			{
				TextUtils.DrawString(g, sellTitle, compactFont, textBrush, sellRect, stringFormat, false);
			}
			using (SolidBrush textBrush = new SolidBrush(_selectedFontColor))
			{
				TextUtils.DrawString(g, buyTitle, compactFont, textBrush, buyRect, stringFormat, false);
			}
		}

		private void DrawSellBuyInfo(Graphics g)
		{
			string sellTitle = LorriLixService.TranslateOrderSide(LorriLixOrderSide.SELL);
			string buyTitle = LorriLixService.TranslateOrderSide(LorriLixOrderSide.BUY);

			Rectangle sellRect = new Rectangle(rightRect.X, rightRect.Y, rightRect.Width, Height);
			Rectangle buyRect = new Rectangle(leftRect.X, leftRect.Y, leftRect.Width, Height);

			SizeF selectedSideWidth = TextUtils.MeasureString(g, buyTitle, compactFont);
			SizeF selectedSideValueWidth = TextUtils.MeasureString(g, _selectedRealTimeData.AskPrice, defaultFont);

			SizeF notSelectedSideWidth = TextUtils.MeasureString(g, sellTitle, compactFont);
			SizeF notSelectedSideValueWidth = TextUtils.MeasureString(g, _selectedRealTimeData.BidPrice, defaultFont);

			// Each half puts its title 10 pixels in from one edge and its price 10 pixels in from
			// the other, mirrored under Arabic; with buyRect at x 1 width 100 and an ask price
			// 40.4 wide, the price starts at (int)50.6 = 50 with width 41, ending 10 pixels short
			// of x 101.
			int x = GlobalFlags.IsArabic ? (int)(buyRect.Location.X + buyRect.Width - selectedSideWidth.Width - 10) : (buyRect.Location.X + 10);
			var selectedSideRect = new Rectangle(x, 0, (int)Math.Ceiling(selectedSideWidth.Width), Height);

			var stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.ListEllipsis, StringAlignment.Center, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap : StringFormatFlags.NoWrap);

			using (var brush = new SolidBrush(_selectedFontColor))
			{
				TextUtils.DrawString(g, buyTitle, compactFont, brush, selectedSideRect, stringFormat, false);

				x = GlobalFlags.IsArabic ? (buyRect.Location.X + 10) : (int)(buyRect.Location.X + buyRect.Width - selectedSideValueWidth.Width - 10);
				var selectedSideValueRect = new Rectangle(x, 0, (int)Math.Ceiling(selectedSideValueWidth.Width), Height);
				TextUtils.DrawString(g, _selectedRealTimeData.AskPrice, defaultFont, brush, selectedSideValueRect, stringFormat, false);
			}
			using (SolidBrush textBrush = new SolidBrush(_notSelectedFontColor1))
			{
				// The sell half reverses the buy half's placement, so outside Arabic its title
				// sits at its right edge and the bid price at its left, bringing both prices
				// toward the middle.
				x = GlobalFlags.IsArabic ? (sellRect.Location.X + 10) : (int)(sellRect.Location.X + sellRect.Width - notSelectedSideWidth.Width - 10);
				var notSelectedSideRect = new Rectangle(x, 0, (int)Math.Ceiling(notSelectedSideWidth.Width), Height);
				TextUtils.DrawString(g, sellTitle, compactFont, textBrush, notSelectedSideRect, stringFormat, false);

				x = GlobalFlags.IsArabic ? (int)(sellRect.Location.X + sellRect.Width - notSelectedSideValueWidth.Width - 10) : (sellRect.Location.X + 10);
				var notSelectedSideValueRect = new Rectangle(x, 0, (int)Math.Ceiling(notSelectedSideValueWidth.Width), Height);
				TextUtils.DrawString(g, _selectedRealTimeData.BidPrice, defaultFont, textBrush, notSelectedSideValueRect, stringFormat, false);
			}
		}
	}
}
