/*
 * Draws a two-option selector between market and limit execution types, underlining the current
 * choice and highlighting the option under the pointer. The Paint handler recomputes the two
 * half-width hit areas on every paint, and the mouse handlers test against whatever areas the last
 * paint left, so before the first paint both are empty and clicks do nothing. A click on the
 * option that is not current sets ExecutionType, which repaints, and then raises
 * ExecutionTypeChanged; clicking the current option raises nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive_Properties;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Views.Controls.Trading.LorriLix
{
	public partial class LorriLixBuyAndSellOrderTypeControl : UserControl
	{
		public event EventHandler ExecutionTypeChanged;

		private LorriLixOrderSide _orderSide = LorriLixOrderSide.BUY;
		public LorriLixOrderSide OrderSide
		{
			get { return _orderSide; }
			set
			{
				_orderSide = value;
				Refresh();
			}
		}
		private LorriLixOrderPriceType _executionType = LorriLixOrderPriceType.LIMIT;
		public LorriLixOrderPriceType ExecutionType
		{
			get { return _executionType; }
			set
			{
				_executionType = value;
				Refresh();
			}
		}

		/// <summary>
		/// Holds a copy of whichever half the pointer is over, or Empty; the Paint handler compares
		/// it by value with the freshly computed halves.
		/// </summary>
		private Rectangle _hoveredRect = Rectangle.Empty;
		private Color _selectedColor;
		private Color _notSelectedColor;

		/// <summary>
		/// The left half holds market and the right half holds limit; under Arabic the two are
		/// swapped so market sits on the right.
		/// </summary>
		private Rectangle _leftRect = Rectangle.Empty;
		private Rectangle _rightRect = Rectangle.Empty;

		public LorriLixBuyAndSellOrderTypeControl()
		{
			InitializeComponent();
			_selectedColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
			_notSelectedColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;

			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			MouseUp += OnMouseUp;
			MouseMove += OnMouseMove;
			// Both MouseLeave handlers run: one clears the hover state and repaints, the other
			// restores the default cursor.
			MouseLeave += OnMouseLeave;
			Paint += ctrl_OrderType_Paint;
			MouseEnter += ctrl_OrderType_MouseEnter;
			MouseLeave += ctrl_OrderType_MouseLeave;
		}

		void ctrl_OrderType_MouseLeave(object sender, EventArgs e)
		{
			Cursor = Cursors.Default;
		}

		void ctrl_OrderType_MouseEnter(object sender, EventArgs e)
		{
			Cursor = Cursors.Hand;
		}

		private void OnMouseLeave(object sender, EventArgs eventArgs)
		{
			_hoveredRect = Rectangle.Empty;
			Refresh();
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			// Reset first so that moving over neither half clears any earlier hover.
			_hoveredRect = Rectangle.Empty;
			if (_leftRect.Contains(e.Location))
			{
				_hoveredRect = _leftRect;
			}
			else if (_rightRect.Contains(e.Location))
			{
				_hoveredRect = _rightRect;
			}
			Refresh();
		}

		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			_hoveredRect = Rectangle.Empty;
			if (_leftRect.Contains(e.Location))
			{
				if (ExecutionType != LorriLixOrderPriceType.MARKET)
				{
					ExecutionType = LorriLixOrderPriceType.MARKET;
					if (ExecutionTypeChanged != null)
						ExecutionTypeChanged(sender, e);
				}
			}
			else if (_rightRect.Contains(e.Location))
			{
				if (ExecutionType != LorriLixOrderPriceType.LIMIT)
				{
					ExecutionType = LorriLixOrderPriceType.LIMIT;
					if (ExecutionTypeChanged != null)
						ExecutionTypeChanged(sender, e);
				}
			}
			Refresh();
		}

		private void ctrl_OrderType_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				string marketText = LorriLixService.TranslateOrderPriceType(LorriLixOrderPriceType.MARKET);
				string limitText = LorriLixService.TranslateOrderPriceType(LorriLixOrderPriceType.LIMIT);

				// For Width 101 the market half is x 0 with width 50 and the limit half is x 50
				// with width 51, so an odd pixel goes to the second half.
				_leftRect = new Rectangle(0, 0, Width / 2, Height);
				_rightRect = new Rectangle(_leftRect.Right, _leftRect.Top, Width - _leftRect.Width, _leftRect.Height);

				if (GlobalFlags.IsArabic)
				{
					Rectangle tmp = _leftRect;
					_leftRect = _rightRect;
					_rightRect = tmp;
				}

				Color colorToUse;
				// The market text uses the selected color when market is the execution type or its
				// half is hovered; otherwise it uses the dimmed color.
				colorToUse = ((ExecutionType != LorriLixOrderPriceType.MARKET) && (_hoveredRect.IsEmpty || _hoveredRect != _leftRect)) ? _notSelectedColor : _selectedColor;

				Color limitColorToUse;
				limitColorToUse = ((ExecutionType != LorriLixOrderPriceType.LIMIT) && (_hoveredRect.IsEmpty || _hoveredRect != _rightRect)) ? _notSelectedColor : _selectedColor;

				StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.ListEllipsis, StringAlignment.Center, StringAlignment.Near, StringFormatFlags.NoWrap);

				using (SolidBrush textBrush = new SolidBrush(colorToUse))
				{
					TextUtils.DrawString(e.Graphics, marketText, ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont, textBrush, new RectangleF(_leftRect.X, _leftRect.Y, _leftRect.Width, _leftRect.Height), stringFormat, false);
				}
				using (SolidBrush textBrush = new SolidBrush(limitColorToUse))
				{
					TextUtils.DrawString(e.Graphics, limitText, ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont, textBrush, new RectangleF(_rightRect.X, _rightRect.Y, _rightRect.Width, _rightRect.Height), stringFormat, false);
				}

				float width = 0;
				float x = 0;
				switch (ExecutionType)
				{
					case LorriLixOrderPriceType.MARKET:
						x = _leftRect.X;
						width = _leftRect.Width;
						break;
					case LorriLixOrderPriceType.LIMIT:
						x = _rightRect.X;
						width = _rightRect.Width;
						break;
				}

				// A two-pixel bar at rows Height-3 and Height-2 sits under the chosen half,
				// leaving the last row for the full-width base line; for Height 30 that is rows
				// 27-28 for the bar and row 29 for the line. If the execution type matched neither
				// case, width stays 0 and no bar shows.
				RectangleF underlineRect = new RectangleF(x, Height - 2 - 1, width, 2);
				using (SolidBrush underlineBrush = new SolidBrush(_selectedColor))
				{
					e.Graphics.FillRectangle(underlineBrush, underlineRect);
				}

				using (Pen linePen = new Pen(_notSelectedColor))
				{
					e.Graphics.DrawLine(linePen, 0, Height - 1, Width, Height - 1);
				}
			}
			catch (Exception ex)
			{
				// Errors while painting are logged rather than raised, leaving whatever was
				// already drawn.
				ServerLogger.Instance.LogError(ex);
			}
		}
	}
}
