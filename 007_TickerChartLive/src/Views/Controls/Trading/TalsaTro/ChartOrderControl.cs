/*
 * Draws one order on the chart as a 21-pixel-high box centred on the order price's y coordinate,
 * with the price shown on the Y axis and a line running from the box to the right edge of the plot
 * (and to the left edge when enabled). Draw first resets and sizes the part rectangles in
 * PrepareAllRectangles, then places the whole box horizontally by the parent's percentage setting
 * and lays the parts out left to right. The rectangles it stores stay readable through MainRect
 * and the *_Rect properties until the next Draw. The InDraggingMode and IsMouseHover setters
 * switch the chart cursor through SetCursorShape.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using ChartControl4;
using Common;
using Common.ServerLogger;
using TickerChartLib;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.TalsaTro
{
    public class ChartOrderControl
	{
		// Fields
		private object tag;
		private ChartOrderType chartOrderType;
		private Font textFont;
		private Font numbersFont;
		private Color backColor;
		private Color borderColor;
		private Color textColor;
		private Color quantityBackColor;
		private Color quantityTextColor;
		private double currentMarketPrice;
		private double orderPrice;
		private int quantity;
		private string text;
		private bool showChangeValue;
		private bool showX;
		private bool isPartiallyExecutedOrder;
		private bool isMoveable;
		private bool inDeletingState;
		private Color priceUpColor;
		private Color priceDownColor;
		private bool inDraggingMode;
		private bool isMouseHover;
		private float mouseLocationToRect;
		private PositionsAndOrdersOnChartControl parent;
		private ChartControl4.TickerChartChartControl chartControl;
		/// <summary>
		/// Set on every Draw, even when the box falls outside the clip rectangle and nothing is
		/// painted.
		/// </summary>
		private RectangleF mainRectangle;
		/// <summary>
		/// The four part rectangles get their sizes in PrepareAllRectangles and their locations in
		/// Draw. When the box is not drawn, they keep their (0,0) location.
		/// </summary>
		private RectangleF xRectangle;
		private RectangleF quantityRectangle;
		private RectangleF textRectangle;
		private RectangleF moveHandleRectangle;

		// Methods
		public ChartOrderControl(PositionsAndOrdersOnChartControl parent, ChartControl4.TickerChartChartControl chartControl)
		{
			this.parent = parent;
			this.chartControl = chartControl;
		}

		/// <summary>
		/// Dragging takes precedence over hover. When neither flag is set, no cursor is applied
		/// here, so the chart keeps whatever cursor it last had.
		/// </summary>
		private void SetCursorShape()
		{
			if (this.inDraggingMode)
			{
				this.chartControl.ApplyCurrentCursor(ChartCursor.SizeNS);
				return;
			}
			if (this.isMouseHover)
			{
				this.chartControl.ApplyCurrentCursor(ChartCursor.Hand);
			}
		}

		/// <summary>
		/// Any exception is logged and swallowed, so a failure part way through leaves the box
		/// partly painted instead of stopping the chart's paint.
		/// </summary>
		public void Draw(Graphics g)
		{
			try
			{
				if (this.chartControl.ChartWinControl1.Chart.MainArea.Visible && (this.chartControl.ChartWinControl1.Chart.MainArea.Canvas != null))
				{
					Rectangle clipRect = this.chartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect;
					// The usable width excludes the chart margin and, when shown, the plus-sign
					// column, so a percentage of 0 puts the box flush against the plot's right
					// edge rather than over those areas.
					clipRect.Width -= this.chartControl.ChartWinControl1.Chart.MarginWidth;
					if (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowPlusSign)
					{
						clipRect.Width -= FormulaAxisY.PlusSignWidth;
					}
					string quantityText = ConversionUtils.ToString(Quantity, StringDecryptor.Decrypt(unchecked(-1978999510 + 1210888160) ^ -768099360));
					string contents = Text;
					Color textColor = TextColor;
					Font textFont = TextFont;
					if (ShowChangeValue)
					{
						// Profit/loss mode: with Quantity 100, market 10.5 and order 10, the
						// difference is 0.5, so 50 is shown in PriceUpColor. A difference of 0 or
						// less uses PriceDownColor.
						if (CurrentMarketPrice > 0.0)
						{
							double priceDifference = CurrentMarketPrice - OrderPrice;
							double profitOrLoss = Quantity*priceDifference;
							contents = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this.chartControl.CompanySymbol, profitOrLoss, StringDecryptor.Decrypt(2086189940 ^ 2086156734));
							textColor = (priceDifference > 0.0) ? PriceUpColor : PriceDownColor;
							textFont = NumbersFont;
						}
						else
						{
							// A market price of zero or below counts as unknown, so a fixed string
							// from StringDecryptor replaces the profit/loss.
							contents = StringDecryptor.Decrypt(-1624486835 ^ -1624482451);
						}
					}
					// Resetting to Empty makes a disabled close box or move handle count as zero
					// width in the sum below and in the size checks further on.
					this.xRectangle = RectangleF.Empty;
					this.quantityRectangle = RectangleF.Empty;
					this.textRectangle = RectangleF.Empty;
					this.moveHandleRectangle = RectangleF.Empty;
					PrepareAllRectangles(g, quantityText, contents, textFont);
					float boxWidth = ((this.xRectangle.Width + this.quantityRectangle.Width) + this.textRectangle.Width) + this.moveHandleRectangle.Width;
					// Distance from the right edge as a share of the free space. For example,
					// width 800, box 140 and setting 10 give ceil(660/100*10) = 66, so with Right
					// 800 the box starts at 800-66-140 = 594. A setting of 100 puts the box at the
					// left edge.
					float selfRight = (float) (Math.Ceiling((double) (((clipRect.Width - boxWidth) / 100f)*this.parent.OrderOnChartSettings.ChartOrderXLocationPercentage)));
					float nextX = (clipRect.Right - selfRight) - boxWidth;
					// Subtracting half of the 21-pixel height centres the box vertically on the
					// price line.
					float selfY = (float) (Math.Ceiling((double) (this.chartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(OrderPrice) - 10.5f)));
					this.mainRectangle = new RectangleF(nextX, selfY, boxWidth, 21f);
					// The box is painted only when it lies wholly inside the canvas clip
					// rectangle, so an order priced off-screen draws neither its box, its lines
					// nor its axis label.
					if (this.chartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Contains(Rectangle.Round(Rectangle.Ceiling(MainRect))))
					{
						if (this.chartControl.ChartWinControl1.Chart.MainArea.AxisY.Visible)
						{
							DrawYAxisLabel(g, OrderPrice);
						}
						using (SolidBrush brush = new SolidBrush(BackColor))
						{
							g.FillRectangle(brush, MainRect.X, MainRect.Y, MainRect.Width, MainRect.Height);
						}
						using (Pen pen = new Pen(BorderColor))
						{
							g.DrawRectangle(pen, MainRect.X, MainRect.Y, MainRect.Width, MainRect.Height);
						}
						DrawExtensionLine(g, this.chartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect, MainRect, QuantityBackColor);
						if (this.moveHandleRectangle.Width > 0f)
						{
							// Parts are laid out from left to right in a fixed order: handle,
							// text, quantity, close button. nextX advances by each width so that
							// they touch.
							this.moveHandleRectangle.Location = new PointF(nextX, selfY);
							DrawBarHandle(g, this.moveHandleRectangle, BorderColor);
							nextX += this.moveHandleRectangle.Width;
						}
						StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TextNoWrapping, StringAlignment.Center, StringAlignment.Center);
						this.textRectangle.Location = new PointF(nextX, selfY);
						using (SolidBrush brush2 = new SolidBrush(textColor))
						{
							g.DrawString(contents, textFont, brush2, this.textRectangle, format);
						}
						nextX += this.textRectangle.Width;
						this.quantityRectangle.Location = new PointF(nextX, selfY);
						using (SolidBrush brush3 = new SolidBrush(QuantityBackColor))
						{
							g.FillRectangle(brush3, this.quantityRectangle.X, this.quantityRectangle.Y, this.quantityRectangle.Width, this.quantityRectangle.Height);
						}
						using (SolidBrush brush4 = new SolidBrush(QuantityTextColor))
						{
							g.DrawString(quantityText, NumbersFont, brush4, this.quantityRectangle, format);
						}
						nextX += this.quantityRectangle.Width;
						// The close box is 24x21. Inflating by -8/-6 leaves an 8x9 area for the
						// two diagonal strokes of the X.
						if (this.xRectangle.Width > 0f)
						{
							this.xRectangle.Location = new PointF(nextX, selfY);
							RectangleF innerRect = this.xRectangle;
							innerRect.Inflate(-8f, -6f);
							SmoothingMode smoothingMode = g.SmoothingMode;
							using (Pen pen2 = new Pen(BorderColor))
							{
								g.DrawRectangle(pen2, this.xRectangle.X, this.xRectangle.Y, this.xRectangle.Width, this.xRectangle.Height);
							}
							// Antialiasing is turned on only for the diagonals and then restored,
							// so later chart drawing keeps its own smoothing mode.
							g.SmoothingMode = SmoothingMode.AntiAlias;
							using (Pen pen3 = new Pen(BorderColor, 2f))
							{
								g.DrawLine(pen3, new PointF(innerRect.X, innerRect.Y), new PointF(innerRect.Right, innerRect.Bottom));
								g.DrawLine(pen3, new PointF(innerRect.Right, innerRect.Y), new PointF(innerRect.X, innerRect.Bottom));
							}
							g.SmoothingMode = smoothingMode;
						}
						// Take-profit and stop-loss boxes are washed out by drawing a
						// BackColor-filled bitmap over them at 60% alpha (Matrix33 scales alpha).
						if (ChartOrderType == ChartOrderType.TakeProfit || ChartOrderType == ChartOrderType.StopLoss)
						{
							// The +1 makes the overlay also cover the right and bottom border
							// pixels that DrawRectangle paints one pixel past Width and Height.
							using (Bitmap overlay = new Bitmap((int) this.mainRectangle.Width + 1, (int) this.mainRectangle.Height + 1))
							{
								using (Graphics overlayGraphics = Graphics.FromImage(overlay))
								{
									using (SolidBrush brush5 = new SolidBrush(BackColor))
									{
										overlayGraphics.FillRectangle(brush5, 0, 0, overlay.Width, overlay.Height);
									}
								}
								ColorMatrix colorMatrix = new ColorMatrix();
								float opacity = 0.6f;
								colorMatrix.Matrix33 = opacity;
								ImageAttributes attributes = new ImageAttributes();
								attributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
								g.DrawImage(overlay, new Rectangle((int) this.mainRectangle.X, (int) this.mainRectangle.Y, overlay.Width, overlay.Height), 0, 0, overlay.Width, overlay.Height, GraphicsUnit.Pixel, attributes);
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				ServerLogger.Instance.LogError(exception, new object[0]);
			}
		}

		/// <summary>
		/// Paints six 3x1 bars two pixels apart. The 12-pixel block is centred in the rectangle, so
		/// for height 21 the first bar starts 4.5 pixels below the top, 4 pixels in from the left.
		/// </summary>
		private void DrawBarHandle(Graphics g, RectangleF rect, Color handleColor)
		{
			int lineCount = 6;
			int lineHeight = 1;
			int lineWidth = 3;
			int lineStep = 2;
			float y = rect.Y + ((rect.Height - (lineCount*lineStep))/2f);
			for (int i = 1; i <= lineCount; i++)
			{
				using (SolidBrush brush = new SolidBrush(handleColor))
				{
					g.FillRectangle(brush, new RectangleF(rect.X + 4f, y, lineWidth, lineHeight));
				}
				y += lineStep;
			}
		}

		/// <summary>
		/// The right segment, from the box's right edge to the clip rectangle's right edge, is
		/// always drawn. The left segment, from the clip's left edge to the box, is drawn only when
		/// ExtendLinesLeft is set or the mouse hovers over the box. Both segments use the left-line
		/// dash style and width settings.
		/// </summary>
		private void DrawExtensionLine(Graphics g, RectangleF mainRect, RectangleF orderRect, Color lineColor)
		{
			PointF[] points = new PointF[] {new PointF(orderRect.Right, orderRect.Y + (orderRect.Height/2f)), new PointF(mainRect.Right, orderRect.Y + (orderRect.Height/2f))};
			PointF[] tfArray2 = new PointF[] {new PointF(mainRect.X, orderRect.Y + (orderRect.Height/2f)), new PointF(orderRect.X, orderRect.Y + (orderRect.Height/2f))};
			using (Pen pen = new Pen(lineColor))
			{
				pen.DashStyle = this.parent.OrderOnChartSettings.ExtendLinesLeftDashStyle;
				// Dash and Dot get explicit patterns (5 on/6 off, 1 on/2 off). Other styles keep
				// the Pen's own pattern.
				if (pen.DashStyle == DashStyle.Dash)
				{
					pen.DashPattern = new float[] {5f, 6f};
				}
				if (pen.DashStyle == DashStyle.Dot)
				{
					pen.DashPattern = new float[] {1f, 2f};
				}
				pen.Width = this.parent.OrderOnChartSettings.ExtendLinesLeftWidth;
				g.DrawLine(pen, points[0], points[1]);
				if (this.parent.OrderOnChartSettings.ExtendLinesLeft || IsMouseHover)
				{
					g.DrawLine(pen, tfArray2[0], tfArray2[1]);
				}
			}
		}

		/// <summary>
		/// Writes the formatted order price on the Y axis in the quantity colours. The label is one
		/// font height tall, centred on the price's y and two pixels narrower than the axis. Its
		/// text is aligned right unless the axis sits on the left.
		/// </summary>
		private void DrawYAxisLabel(Graphics g, double price)
		{
			FormulaLabel label = new FormulaLabel(QuantityBackColor, QuantityBackColor);
			Brush textBrush = label.TextBrush;
			// Falls back to QuantityTextColor when the label supplies no text brush of its own.
			if (textBrush == null)
			{
				textBrush = new SolidBrush(QuantityTextColor);
			}
			string contents = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this.chartControl.CompanySymbol, price, StringDecryptor.Decrypt(603723631 << 2 ^ -1880039562));
			RectangleF inRect = new RectangleF(this.chartControl.ChartWinControl1.Chart.MainArea.AxisY.Rect.X, this.chartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(price) - (this.chartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont.Height/2), (this.chartControl.ChartWinControl1.Chart.MainArea.AxisY.Rect.Width - 2), this.chartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont.Height);
			label.DrawString(g, contents, this.chartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont, textBrush, (this.chartControl.ChartWinControl1.Chart.MainArea.AxisY.AxisPos != AxisPos.Left) ? FormulaAlign.Right : FormulaAlign.Left, inRect, false);
		}

		/// <summary>
		/// Only sizes are set here, all at (0,0). Draw assigns the locations. The close box and
		/// move handle get sizes only when ShowX or IsMoveable is set, so otherwise they stay Empty
		/// from the reset in Draw.
		/// </summary>
		private void PrepareAllRectangles(Graphics g, string quantityValue, string stringToDraw, Font textFont)
		{
			if (ShowX)
			{
				this.xRectangle = new RectangleF(0f, 0f, 24f, 21f);
			}
			SizeF ef = g.MeasureString(quantityValue, NumbersFont);
			// Widths are rounded up, raised to a minimum, then padded by 4. A quantity measuring
			// 13.2 becomes 14, then 20, then 24. Text measuring 75.3 becomes 76, then 80 (minimum
			// 60 + 4 = 64).
			float width = (float) Math.Ceiling((double)ef.Width);
			if (width < 20f)
			{
				width = 20f;
			}
			width += 4f;
			this.quantityRectangle = new RectangleF(0f, 0f, width, 21f);
			ef = g.MeasureString(stringToDraw, textFont);
			float textWidth = (float) Math.Ceiling((double)ef.Width);
			if (textWidth < 60f)
			{
				textWidth = 60f;
			}
			textWidth += 4f;
			this.textRectangle = new RectangleF(0f, 0f, textWidth, 21f);
			if (IsMoveable)
			{
				this.moveHandleRectangle = new RectangleF(0f, 0f, 8f, 21f);
			}
		}

		// Properties
		public object Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		public ChartOrderType ChartOrderType
		{
			get
			{
				return this.chartOrderType;
			}
			set
			{
				this.chartOrderType = value;
			}
		}

		public Font TextFont
		{
			get
			{
				return this.textFont;
			}
			set
			{
				this.textFont = value;
			}
		}

		public Font NumbersFont
		{
			get
			{
				return this.numbersFont;
			}
			set
			{
				this.numbersFont = value;
			}
		}

		public Color BackColor
		{
			get
			{
				return this.backColor;
			}
			set
			{
				this.backColor = value;
			}
		}

		public Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				this.borderColor = value;
			}
		}

		public Color TextColor
		{
			get
			{
				return this.textColor;
			}
			set
			{
				this.textColor = value;
			}
		}

		public Color QuantityBackColor
		{
			get
			{
				return this.quantityBackColor;
			}
			set
			{
				this.quantityBackColor = value;
			}
		}

		public Color QuantityTextColor
		{
			get
			{
				return this.quantityTextColor;
			}
			set
			{
				this.quantityTextColor = value;
			}
		}

		public double CurrentMarketPrice
		{
			get
			{
				return this.currentMarketPrice;
			}
			set
			{
				this.currentMarketPrice = value;
			}
		}

		public double OrderPrice
		{
			get
			{
				return this.orderPrice;
			}
			set
			{
				this.orderPrice = value;
			}
		}

		public int Quantity
		{
			get
			{
				return this.quantity;
			}
			set
			{
				this.quantity = value;
			}
		}

		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		public bool ShowChangeValue
		{
			get
			{
				return this.showChangeValue;
			}
			set
			{
				this.showChangeValue = value;
			}
		}

		public bool ShowX
		{
			get
			{
				return this.showX;
			}
			set
			{
				this.showX = value;
			}
		}

		public bool IsPartiallyExecutedOrder
		{
			get
			{
				return this.isPartiallyExecutedOrder;
			}
			set
			{
				this.isPartiallyExecutedOrder = value;
			}
		}

		public bool IsMoveable
		{
			get
			{
				return this.isMoveable;
			}
			set
			{
				this.isMoveable = value;
			}
		}

		public bool InDeletingState
		{
			get
			{
				return this.inDeletingState;
			}
			set
			{
				this.inDeletingState = value;
			}
		}

		public Color PriceUpColor
		{
			get
			{
				return this.priceUpColor;
			}
			set
			{
				this.priceUpColor = value;
			}
		}

		public Color PriceDownColor
		{
			get
			{
				return this.priceDownColor;
			}
			set
			{
				this.priceDownColor = value;
			}
		}

		/// <summary>
		/// The setter reapplies the cursor on every assignment, even when the value is unchanged.
		/// </summary>
		public bool InDraggingMode
		{
			get
			{
				return this.inDraggingMode;
			}
			set
			{
				this.inDraggingMode = value;
				SetCursorShape();
			}
		}

		public bool IsMouseHover
		{
			get
			{
				return this.isMouseHover;
			}
			// Unlike InDraggingMode, repeated assignments of the same value are ignored, so the
			// cursor is only reapplied when hover actually changes.
			set
			{
				if (this.isMouseHover == value)
				{
					return;
				}
				this.isMouseHover = value;
				SetCursorShape();
			}
		}

		public float MouseLocationToRect
		{
			get
			{
				return this.mouseLocationToRect;
			}
			set
			{
				this.mouseLocationToRect = value;
			}
		}

		/// <summary>
		/// Bounds of the whole box as computed by the last Draw. It is meaningful only after Draw
		/// has run at least once.
		/// </summary>
		public RectangleF MainRect
		{
			get
			{
				return this.mainRectangle;
			}
		}

		/// <summary>
		/// The part rectangles below reflect the last Draw. A part that is switched off reports an
		/// empty rectangle.
		/// </summary>
		public RectangleF MoveHandle_Rect
		{
			get
			{
				return this.moveHandleRectangle;
			}
		}

		public RectangleF Quantity_Rect
		{
			get
			{
				return this.quantityRectangle;
			}
		}

		public RectangleF Text_Rect
		{
			get
			{
				return this.textRectangle;
			}
		}

		public RectangleF X_Rect
		{
			get
			{
				return this.xRectangle;
			}
		}
	}
}
