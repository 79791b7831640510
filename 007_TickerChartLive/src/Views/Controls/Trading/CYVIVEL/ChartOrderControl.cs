/*
 * Lays out and paints one order label on a price chart. The label is a 21-pixel box at the order
 * price's height and holds an optional drag handle, a text or profit/loss figure, the quantity and
 * an optional close mark. A line extends from the box across the chart, and the price appears on
 * the Y axis. Draw sizes the parts through PrepareAllRectangles. It places the box at a percentage
 * of the free width taken from the plot's right edge, then positions the parts left to right and
 * keeps their rectangles, so the getters at the end report the last paint. The owning control
 * supplies placement and line settings. The chart control supplies price-to-pixel mapping, number
 * formatting and the cursor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ChartControl4;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Controls.Trading.CYVIVEL
{
    public class ChartOrderControl
    {
        #region Members

        private object _tag;
        private TickerChartLive_Properties.ChartOrderType _chartOrderType;
        private Font _textFont;
        private Font _numbersFont;
        private Color _backColor;
        private Color _borderColor;
        private Color _textColor;
        private Color _quantityBackColor;
        private Color _quantityTextColor;
        /// <summary>
        /// A value of zero or below means there is no market price yet, and Draw then shows "-.--"
        /// instead of a profit/loss figure.
        /// </summary>
        private double _currentMarketPrice;
        private double _orderPrice;
        private int _quantity;
        private string _text;
        private bool _showChangeValue;
        private bool _showX;
        private bool _isPartiallyExecutedOrder;
        private bool _isPartiallyKilledOrder;
        private bool _isMoveable;
        private bool _inDeletingState;
        private Color _priceUpColor;
        private Color _priceDownColor;
        private bool _inDraggingMode;
        private bool _isMouseHover;
        private float _mouseLocationToRect;

        //Rectangles
        private RectangleF _mainRect;
        /// <summary>
        /// Each Draw rebuilds these. An empty rectangle means that part is not shown: the close
        /// mark when ShowX is false, the handle when IsMoveable is false.
        /// </summary>
        private RectangleF _x_rect;
        private RectangleF _quantity_rect;
        private RectangleF _text_rect;
        private RectangleF _moveHandle_rect;

        //Parent
        PositionsAndOrdersOnChartControl _parent;

        /// <summary>
        /// Draw uses it for the chart area, the Y axis mapping and the symbol used in number
        /// formatting. SetCursorShape uses it for the cursor.
        /// </summary>
        ChartControl4.TickerChartChartControl _chartControl;

        #endregion

        #region Properties

        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public TickerChartLive_Properties.ChartOrderType ChartOrderType
        {
            get { return _chartOrderType; }
            set { _chartOrderType = value; }
        }

        public Font TextFont
        {
            get { return _textFont; }
            set { _textFont = value; }
        }

        public Font NumbersFont
        {
            get { return _numbersFont; }
            set { _numbersFont = value; }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set { _textColor = value; }
        }

        public Color QuantityBackColor
        {
            get { return _quantityBackColor; }
            set { _quantityBackColor = value; }
        }

        public Color QuantityTextColor
        {
            get { return _quantityTextColor; }
            set { _quantityTextColor = value; }
        }

        public double CurrentMarketPrice
        {
            get { return _currentMarketPrice; }
            set { _currentMarketPrice = value; }
        }

        public double OrderPrice
        {
            get { return _orderPrice; }
            set { _orderPrice = value; }
        }

        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public bool ShowChangeValue
        {
            get { return _showChangeValue; }
            set { _showChangeValue = value; }
        }

        public bool ShowX
        {
            get { return _showX; }
            set { _showX = value; }
        }

        public bool IsPartiallyExecutedOrder
        {
            get { return _isPartiallyExecutedOrder; }
            set { _isPartiallyExecutedOrder = value; }
        }

        public bool IsPartiallyKilledOrder
        {
            get { return _isPartiallyKilledOrder; }
            set { _isPartiallyKilledOrder = value; }
        }

        public bool IsMoveable
        {
            get { return _isMoveable; }
            set { _isMoveable = value; }
        }

        public bool InDeletingState
        {
            get { return _inDeletingState; }
            set { _inDeletingState = value; }
        }

        public Color PriceUpColor
        {
            get { return _priceUpColor; }
            set { _priceUpColor = value; }
        }

        public Color PriceDownColor
        {
            get { return _priceDownColor; }
            set { _priceDownColor = value; }
        }

        /// <summary>
        /// The setter re-applies the cursor even when the value is unchanged.
        /// </summary>
        public bool InDraggingMode
        {
            get
            {
                return _inDraggingMode;
            }
            set
            {
                _inDraggingMode = value;
                SetCursorShape();
            }
        }

        /// <summary>
        /// Unlike InDraggingMode, an unchanged value returns early, so repeated hover updates do
        /// not re-apply the cursor.
        /// </summary>
        public bool IsMouseHover
        {
            get { return _isMouseHover; }
            set
            {
                if (_isMouseHover == value)
                    return;

                _isMouseHover = value;
                SetCursorShape();
            }
        }

        /// <summary>
        /// Dragging takes precedence: Grabbing while dragging, Grab while only hovering. When
        /// neither is true, this method leaves the cursor untouched.
        /// </summary>
        void SetCursorShape()
        {
            if (_inDraggingMode)
                _chartControl.ApplyCurrentCursor(ChartCursor.Grabbing);
            else if (_isMouseHover)
                _chartControl.ApplyCurrentCursor(ChartCursor.Grab);
        }

        public float MouseLocationToRect
        {
            get { return _mouseLocationToRect; }
            set
            {
                _mouseLocationToRect = value;
            }
        }

        /// <summary>
        /// Both references must be non-null, because Draw, DrawExtensionLine and the cursor setters
        /// dereference them without checks.
        /// </summary>
        public ChartOrderControl(PositionsAndOrdersOnChartControl parent, ChartControl4.TickerChartChartControl chartControl)
        {
            _parent = parent;
            _chartControl = chartControl;
        }

        #endregion

        #region Draw

        public void Draw(Graphics g)
        {
            try
            {
                // When the main area is hidden or has no canvas, nothing is drawn and the stored
                // rectangles keep their previous values.
                if (_chartControl.ChartWinControl1.Chart.MainArea.Visible == false)
                    return;

                if (_chartControl.ChartWinControl1.Chart.MainArea.Canvas == null)
                    return;

                // Starts from the canvas clip area and removes the right margin, plus the
                // plus-sign column when that option is on, so the placement width covers only the
                // plotting region.
                Rectangle mainRect = _chartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect;
                mainRect.Width -= _chartControl.ChartWinControl1.Chart.MarginWidth;

                if(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowPlusSign)
                    mainRect.Width -= TickerChartLib.FormulaAxisY.PlusSignWidth;

                string quantityValue = ConversionUtils.ToString(Quantity, "d");
                string stringToDraw = Text;
                Color stringColor = TextColor;
                Font stringFont = TextFont;

                // With ShowChangeValue set, the text becomes profit/loss: quantity times (market
                // price minus order price). For example, 100 at 10.00 with the market at 10.25
                // gives 25, drawn with NumbersFont in PriceUpColor. A change of zero or less uses
                // PriceDownColor.
                if (ShowChangeValue)
                {
                    if (_currentMarketPrice > 0)
                    {
                        double positionChange = _currentMarketPrice - _orderPrice;
                        double pl = Quantity * positionChange;

                        stringToDraw = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_chartControl.CompanySymbol, pl, "#,###,##0.####");

                        stringColor = positionChange > 0 ? PriceUpColor : PriceDownColor;
                        stringFont = NumbersFont;
                    }
                    else
                        stringToDraw = "-.--";
                }

                // These are cleared on each paint so that a part switched off since the last paint
                // reports an empty rectangle.
                _x_rect = RectangleF.Empty;
                _quantity_rect = RectangleF.Empty;
                _text_rect = RectangleF.Empty;
                _moveHandle_rect = RectangleF.Empty;

                PrepareAllRectangles(g, quantityValue, stringToDraw, stringFont);

                float allRectsWidth = _x_rect.Width + _quantity_rect.Width + _text_rect.Width + _moveHandle_rect.Width;
                // The free width is scaled by the placement percentage and rounded up. With an
                // 800-pixel area at x 0, a 200-pixel box and 25 percent, xOffset is 150 and x is
                // 800 - 150 - 200 = 450. A setting of 0 puts the box at the right edge and 100
                // puts it at the left.
                float xOffset = (float)Math.Ceiling((mainRect.Width - allRectsWidth) / 100 * _parent.OrderOnChartSettings.ChartOrderXLocationPercentage);

                float x = mainRect.Right - xOffset - allRectsWidth;
                // Centres the 21-pixel box vertically on the order price's pixel row, rounded up.
                float y = (float)Math.Ceiling(_chartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(_orderPrice) - 21f / 2);

                _mainRect = new RectangleF(x, y, allRectsWidth, 21);

                // Only a box lying wholly inside the clip area is painted. On this early return
                // _mainRect already holds the new box, while the part rectangles keep their sizes
                // at location 0,0.
                if (_chartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Contains(Rectangle.Round(Rectangle.Ceiling(_mainRect))) == false)
                    return;

                if (_chartControl.ChartWinControl1.Chart.MainArea.AxisY.Visible)
                    DrawYAxisLabel(g, _orderPrice);

                using (SolidBrush drawBrush = new SolidBrush(BackColor))
                    g.FillRectangle(drawBrush, _mainRect.X, _mainRect.Y, _mainRect.Width, _mainRect.Height);

                using (Pen borderPen = new Pen(BorderColor))
                    g.DrawRectangle(borderPen, _mainRect.X, _mainRect.Y, _mainRect.Width, _mainRect.Height);

                DrawExtensionLine(g, _chartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect, _mainRect, QuantityBackColor);

                // Parts go left to right in the order handle, text, quantity, close mark. x
                // advances by each width, so the positions add up to the allRectsWidth used for
                // placement.
                if (_moveHandle_rect.Width > 0)
                {
                    _moveHandle_rect.Location = new PointF(x, y);
                    DrawBarHandle(g, _moveHandle_rect, BorderColor);
                    x += _moveHandle_rect.Width;
                }

                //text
                StringFormat textStringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.RightToLeftForceLTRText, StringAlignment.Center, StringAlignment.Center);
                _text_rect.Location = new PointF(x, y);
                using (SolidBrush drawBrush = new SolidBrush(stringColor))
                    g.DrawString(stringToDraw, stringFont, drawBrush, _text_rect, textStringFormat);

                x += _text_rect.Width;
                
                //quantity value
                _quantity_rect.Location = new PointF(x, y);
                using (SolidBrush drawBrush = new SolidBrush(QuantityBackColor))
                    g.FillRectangle(drawBrush, _quantity_rect.X, _quantity_rect.Y, _quantity_rect.Width, _quantity_rect.Height);

                using (SolidBrush drawBrush = new SolidBrush(QuantityTextColor))
                    g.DrawString(quantityValue, NumbersFont, drawBrush, _quantity_rect, textStringFormat);

                x += _quantity_rect.Width;
                
                //x
                if (_x_rect.Width > 0)
                {
                    _x_rect.Location = new PointF(x, y);
                    RectangleF x_circle = _x_rect;
                    // Inflating by -8 and -6 shrinks the 24x21 close box to an 8x9 area for the
                    // two diagonal strokes.
                    x_circle.Inflate(-8, -6);

                    // The caller's smoothing mode is saved here and restored after the cross, so
                    // anti-aliasing does not carry over to later drawing on the same Graphics.
                    SmoothingMode sm = g.SmoothingMode;
                    //draw rect
                    using (Pen borderPen = new Pen(BorderColor))
                        g.DrawRectangle(borderPen, _x_rect.X, _x_rect.Y, _x_rect.Width, _x_rect.Height);

                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    //x mark
                    using (Pen borderPen = new Pen(BorderColor, 2))
                    {
                        g.DrawLine(borderPen, new PointF(x_circle.X, x_circle.Y), new PointF(x_circle.Right, x_circle.Bottom));
                        g.DrawLine(borderPen, new PointF(x_circle.Right, x_circle.Y), new PointF(x_circle.X, x_circle.Bottom));
                    }

                    g.SmoothingMode = sm;
                }

                //draw transparent overlay
                if (ChartOrderType == ChartOrderType.Opened || ChartOrderType == ChartOrderType.Closed)
                {
                    using (Bitmap bmpForm = new Bitmap((int)_mainRect.Width + 1, (int)_mainRect.Height + 1))
                    {
                        using (Graphics formGraphics = Graphics.FromImage(bmpForm))
                            using (System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(BackColor))
                                formGraphics.FillRectangle(drawBrush, 0, 0, bmpForm.Width, bmpForm.Height);

                        System.Drawing.Imaging.ColorMatrix alphaMatrix = new System.Drawing.Imaging.ColorMatrix();
                        float opacity = 0.6f;
                        alphaMatrix.Matrix33 = opacity;
                        System.Drawing.Imaging.ImageAttributes bmpAttributes = new System.Drawing.Imaging.ImageAttributes();

                        bmpAttributes.SetColorMatrix(alphaMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
                        g.DrawImage(bmpForm, new Rectangle((int)_mainRect.X, (int)_mainRect.Y, bmpForm.Width, bmpForm.Height), 0, 0, bmpForm.Width, bmpForm.Height, GraphicsUnit.Pixel, bmpAttributes);
                    }
                }

            }
            catch (Exception ex)
            {
                // Drawing errors are logged and swallowed, so an exception in one label does not
                // propagate out of the caller's paint.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Sets sizes only, all 21 pixels high and at 0,0; Draw assigns the positions. The quantity
        /// width is the measured text rounded up, raised to at least 20, plus 4. The text width is
        /// worked out the same way with a minimum of 60. For example, quantity text measuring 13.2
        /// pixels gives 14, then 20, then 24. The close box is fixed at 24 wide and the handle at
        /// 8.
        /// </summary>
        void PrepareAllRectangles(Graphics g, string quantityValue, string stringToDraw, Font textFont)
        {
            if (ShowX)
                _x_rect = new RectangleF(0, 0, 24, 21);

            SizeF textMeasure = g.MeasureString(quantityValue, NumbersFont);
            float quantityRectWidth = (float)Math.Ceiling(textMeasure.Width);
            
            if (quantityRectWidth < 20)
                quantityRectWidth = 20;

            quantityRectWidth += 4;

            _quantity_rect = new RectangleF(0, 0, quantityRectWidth, 21);


            textMeasure = g.MeasureString(stringToDraw, textFont);
            float textRectWidth = (float)Math.Ceiling(textMeasure.Width);

            if (textRectWidth < 60)
                textRectWidth = 60;

            textRectWidth += 4;

            _text_rect = new RectangleF(0, 0, textRectWidth, 21);

            if (IsMoveable)
                _moveHandle_rect = new RectangleF(0, 0, 8, 21);
        }

        /// <summary>
        /// Draws six 3x1 dashes 2 pixels apart, inset 4 pixels from the left edge. The 12-pixel
        /// stack is centred, so in a 21-pixel box the first dash sits (21 - 12) / 2 = 4.5 pixels
        /// down.
        /// </summary>
        void DrawBarHandle(Graphics g, RectangleF rect, Color handleColor)
        {
            int lineCount = 6;
            int lineThickness = 1;
            int lineLength = 3;

            int space = 2; //between the lines
            float startingY = rect.Y + (rect.Height - (lineCount * space)) / 2;
            for (int i = 1; i <= lineCount; i++)
            {
                using (SolidBrush barBrush = new SolidBrush(handleColor))
                    g.FillRectangle(barBrush, new RectangleF(rect.X + space * 2, startingY, lineLength, lineThickness));

                startingY = startingY + space;
            }
        }

        /// <summary>
        /// Draws the order price in the Y axis strip, formatted for the chart's symbol and centred
        /// on the price's pixel row, with the label's height set to the axis font height. The text
        /// is right-aligned unless the axis is on the left.
        /// </summary>
        void DrawYAxisLabel(Graphics g, double price)
        {
            TickerChartLib.FormulaLabel formulaLabel = new TickerChartLib.FormulaLabel(QuantityBackColor, QuantityBackColor);
            Brush textBrush = formulaLabel.TextBrush;

            // Falls back to a QuantityTextColor brush when the label provides no text brush.
            if (textBrush == null)
                textBrush = new SolidBrush(QuantityTextColor);

            string labelText = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_chartControl.CompanySymbol, price, "##0.####");

            RectangleF rect = new RectangleF(_chartControl.ChartWinControl1.Chart.MainArea.AxisY.Rect.X, _chartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(price) - _chartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont.Height / 2, _chartControl.ChartWinControl1.Chart.MainArea.AxisY.Rect.Width - 2, _chartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont.Height);
            formulaLabel.DrawString(g, labelText, _chartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont, textBrush, _chartControl.ChartWinControl1.Chart.MainArea.AxisY.AxisPos != TickerChartLib.AxisPos.Left ? TickerChartLib.FormulaAlign.Right : TickerChartLib.FormulaAlign.Left, rect, false);
        }

        /// <summary>
        /// Draws a horizontal line through the box's vertical centre. It runs to the area's right
        /// edge on every call, and to its left edge only when ExtendLinesLeft is on or the pointer
        /// is over the label. Draw passes the full clip area, not the margin-reduced width, so the
        /// right line reaches the canvas edge.
        /// </summary>
        void DrawExtensionLine(Graphics g, RectangleF mainRect, RectangleF orderRect, Color lineColor)
        {
            PointF[] rightPoints = new PointF[2] { new PointF(orderRect.Right, orderRect.Y + orderRect.Height / 2), new PointF(mainRect.Right, orderRect.Y + orderRect.Height / 2) };
            PointF[] leftPoints = new PointF[2] { new PointF(mainRect.X, orderRect.Y + orderRect.Height / 2), new PointF(orderRect.X, orderRect.Y + orderRect.Height / 2) };

            using (Pen pen = new Pen(lineColor))
            {
                // Both lines use the left-line style and width. Dash and dot styles get explicit
                // patterns of 5 on, 6 off and 1 on, 2 off.
                pen.DashStyle = _parent.OrderOnChartSettings.ExtendLinesLeftDashStyle;

                if (pen.DashStyle == System.Drawing.Drawing2D.DashStyle.Dash)
                    pen.DashPattern = new float[] { 5, 6 };
                if (pen.DashStyle == System.Drawing.Drawing2D.DashStyle.Dot)
                    pen.DashPattern = new float[] { 1, 2 };

                pen.Width = _parent.OrderOnChartSettings.ExtendLinesLeftWidth;

                g.DrawLine(pen, rightPoints[0], rightPoints[1]);

                if (_parent.OrderOnChartSettings.ExtendLinesLeft || IsMouseHover)
                    g.DrawLine(pen, leftPoints[0], leftPoints[1]);
            }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// These getters return the rectangles as set by the most recent Draw, in chart pixel
        /// coordinates once positioned.
        /// </summary>
        public RectangleF MainRect
        {
            get { return _mainRect; }
        }

        public RectangleF X_Rect
        {
            get { return _x_rect; }
        }

        public RectangleF Quantity_Rect
        {
            get { return _quantity_rect; }
        }

        public RectangleF Text_Rect
        {
            get { return _text_rect; }
        }

        public RectangleF MoveHandle_Rect
        {
            get { return _moveHandle_rect; }
        }

        #endregion
    }
}
