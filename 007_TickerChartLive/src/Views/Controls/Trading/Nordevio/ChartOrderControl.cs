/*
 * Draws one order marker across a chart's main plot, centred on the Y pixel of its order price.
 * The marker is a bordered box holding an optional drag handle, a text cell, a quantity cell and a
 * close cross cell, plus a horizontal line to the plot edges and a price label on the Y axis. Each
 * Draw call first sizes every cell in PrepareAllRectangles and then places the cells left to
 * right. It stores the results in fields exposed by the read-only rectangle properties, so those
 * properties reflect the last Draw. Placement and line style come from the parent's
 * OrderOnChartSettings, and cursor changes go through the chart control.
 */
using Common;
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using ChartControl4;
using TickerChartLive_Properties;
using TickerChartLib;
using TickerChartLive.Services.ApplicationProperties;
using Common.ServerLogger;

namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
    public class ChartOrderControl
    {
        #region Fields

        private object _tag;
        private ChartOrderType _chartOrderType;
        private Font _textFont;
        private Font _numbersFont;
        private Color _backColor, _borderColor, _textColor, _quantityBackColor, _quantityTextColor;
        private double _currentMarketPrice, _orderPrice;
        private int _quantity;
        private string _text;
        private bool _showChangeValue, _isMoveable, _inDeletingState;
        private Color _priceUpColor, _priceDownColor;
        private bool _inDragingMode, _isMouseHover;
        private float _mouseLocationToRect = 0f;


        private PositionsAndOrdersOnChartControl _parent;
        private TickerChartChartControl _chartControl;

        /// <summary>
        /// These are rebuilt on every Draw call. If Draw stops at the clip check, _mainRect holds
        /// the computed box while the cells keep their sizes at location 0,0. _moveHandle_Rect
        /// stays empty unless IsMoveable is set.
        /// </summary>
        private RectangleF _mainRect, _X_Rect, _quantity_Rect, _text_Rect, _moveHandle_Rect;


        #endregion


        #region Public Properties

        public object Tag { get { return _tag; } set { _tag = value; } }
        
        public ChartOrderType ChartOrderType { get { return _chartOrderType; } set { _chartOrderType = value; } }
        
        public Font TextFont { get { return _textFont; } set { _textFont = value; } }

        public Font NumbersFont { get { return _numbersFont; } set { _numbersFont = value; } }
        
        public Color BackColor { get { return _backColor; } set { _backColor = value; } }

        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; } }
        
        public Color TextColor { get { return _textColor; } set { _textColor = value; } }
        
        public Color QuantityBackColor { get { return _quantityBackColor; } set { _quantityBackColor = value; } }
        
        public Color QuantityTextColor { get { return _quantityTextColor; } set { _quantityTextColor = value; } }
        
        public double CurrentMarketPrice { get { return _currentMarketPrice; } set { _currentMarketPrice = value; } }
        
        public double OrderPrice { get { return _orderPrice; } set { _orderPrice = value; } }

        public int Quantity { get { return _quantity; } set { _quantity = value; } }

        public string Text { get { return _text; } set { _text = value; } }
                
        public bool ShowChangeValue { get { return _showChangeValue; } set { _showChangeValue = value; } }
        
        public bool IsMoveable { get { return _isMoveable; } set { _isMoveable = value; } }

        public bool InDeletingState { get { return _inDeletingState; } set { _inDeletingState = value; } }

        public Color PriceUpColor { get { return _priceUpColor; } set { _priceUpColor = value; } }

        public Color PriceDownColor { get { return _priceDownColor; } set { _priceDownColor = value; } }

        public bool InDraggingMode
        {
            get { return _inDragingMode; }
            // This setter reapplies the cursor even when the value is unchanged, unlike
            // IsMouseHover.
            set
            {
                _inDragingMode = value;

                SetCursorShape();
            }
        }

        public bool IsMouseHover
        {
            get { return _isMouseHover; }
            set
            {
                // Assigning the same hover value again does nothing, so the cursor is applied only
                // on a real change.
                if (_isMouseHover == value)
                    return;

                _isMouseHover = value;

                SetCursorShape();
            }
        }

        /// <summary>
        /// Dragging takes precedence over hover. When neither is set, no cursor is applied here and
        /// the current one stays.
        /// </summary>
        private void SetCursorShape()
        {
            if (_inDragingMode)
                _chartControl.ApplyCurrentCursor(ChartCursor.Drag);
            else if (_isMouseHover)
                _chartControl.ApplyCurrentCursor(ChartCursor.Link);
        }


        public float MouseLocationToRect { get { return _mouseLocationToRect; } set { _mouseLocationToRect = value; } }


        #endregion


        /// <summary>
        /// Fonts and colours are not set here and Draw reads them. A null font makes MeasureString
        /// throw, and Draw's catch then logs the error and draws nothing.
        /// </summary>
        public ChartOrderControl(PositionsAndOrdersOnChartControl parent, TickerChartChartControl chartControl)
        {
            _parent = parent;
            _chartControl = chartControl;
        }

        #region Draw
        public void Draw(Graphics g)
        {
            try
            {
                // ClipRect is read from the canvas below, so drawing stops when the area is hidden
                // or has no canvas.
                if (!_chartControl.ChartWinControl1.Chart.MainArea.Visible || _chartControl.ChartWinControl1.Chart.MainArea.Canvas == null)
                    return;

                Rectangle mainRect = _chartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect;
                // The free width excludes the chart's right margin and, when shown, the plus-sign
                // strip, so the box is placed left of both.
                mainRect.Width -= _chartControl.ChartWinControl1.Chart.MarginWidth;

                if (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowPlusSign)
                    mainRect.Width -= FormulaAxisY.PlusSignWidth;


                string quantityValue = ConversionUtils.ToString(Quantity);
                string stringToDraw = Text;
                Color drawingColor = TextColor;
                Font drawingFont = TextFont;

                // When this is set, Text is replaced by Quantity × (market − order), formatted for
                // the symbol and drawn in NumbersFont. For example, 100 × (10.5 − 10.0) gives 50.
                if (ShowChangeValue) //this is for push orders on chart
                {
                    if (CurrentMarketPrice > 0)
                    {
                        var diff = CurrentMarketPrice - OrderPrice;
                        var percentage = Quantity * diff;

                        stringToDraw = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_chartControl.CompanySymbol, percentage);

                        // A rise over the order price takes PriceUpColor and any other result
                        // takes PriceDownColor; the colours are used as named in the code.
                        drawingColor = diff > 0 ? PriceUpColor : PriceDownColor;

                        drawingFont = NumbersFont;
                    }
                    else
                    {
                        // With no positive market price there is nothing to compare, so a dash is
                        // shown in TextFont and TextColor.
                        stringToDraw = "-";
                    }


                }

                // The cells are cleared first because PrepareAllRectangles sets the handle only
                // when movable. Without this, an old handle width could stay after IsMoveable
                // turns off.
                _X_Rect = _quantity_Rect = _text_Rect = _moveHandle_Rect = Rectangle.Empty;
                PrepareAllRectangles(g, quantityValue, stringToDraw, drawingFont);


                float mainRectWidth = _X_Rect.Width + _quantity_Rect.Width + _text_Rect.Width + _moveHandle_Rect.Width;
                // The offset is a percentage of the space left beside the box, measured from the
                // right edge. For example, a width of 800, a box of 132 and 25% give
                // ceil(668/100×25) = 167, so the box's right side sits 167 px left of
                // mainRect.Right.
                float XValue = (float)Math.Ceiling((mainRect.Width - mainRectWidth) / 100 * _parent.OrderOnChartSettings.ChartOrderXLocationPercentage);
                float xLocation = mainRect.Right - XValue - mainRectWidth;
                float yLocation = _chartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(OrderPrice);
                // Half the fixed 21 px cell height (10.5) is subtracted so the price line runs
                // through the box's middle. Ceiling then snaps it to a whole pixel.
                yLocation = yLocation - (_X_Rect.Height / 2);
                yLocation = (float)Math.Ceiling(yLocation);
                _mainRect = new RectangleF(xLocation, yLocation, mainRectWidth, 21);

                
                // The box must lie wholly inside the canvas clip rectangle. Otherwise nothing is
                // drawn, not even the axis label or the extension line.
                if (!_chartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Contains(Rectangle.Round(Rectangle.Ceiling(_mainRect))))
                    return;

                if (_chartControl.ChartWinControl1.Chart.MainArea.AxisY.Visible)
                    DrawYAxisLabel(g, OrderPrice);

                
                g.FillRectangle(new SolidBrush(BackColor), _mainRect.X, _mainRect.Y, _mainRect.Width, _mainRect.Height);
                g.DrawRectangle(new Pen(BorderColor), _mainRect.X, _mainRect.Y, _mainRect.Width, _mainRect.Height);


                // The full ClipRect is passed, not the narrowed mainRect, so the line runs through
                // the margin strip as well.
                DrawExtensionLine(g, _chartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect, _mainRect, QuantityBackColor);

                // The handle sits leftmost, and each cell then advances xLocation by its own width
                // so the cells abut.
                if(_moveHandle_Rect.Width > 0)
                {
                    _moveHandle_Rect.Location = new PointF(xLocation, yLocation);
                    DrawBarHandle(g, _moveHandle_Rect, BorderColor);

                    xLocation += _moveHandle_Rect.Width;
                }


                // The text and quantity cells share this middle-left format and are clipped to
                // their cell rectangles.
                StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.MiddleLeftAligned);
                _text_Rect.Location = new PointF(xLocation, yLocation);
                g.DrawString(stringToDraw, drawingFont, new SolidBrush(drawingColor), _text_Rect, stringFormat);

                xLocation += _text_Rect.Width;


                _quantity_Rect.Location = new PointF(xLocation, yLocation);
                g.FillRectangle(new SolidBrush(QuantityBackColor), _quantity_Rect.X, _quantity_Rect.Y, _quantity_Rect.Width, _quantity_Rect.Height);
                g.DrawString(quantityValue, NumbersFont, new SolidBrush(QuantityTextColor), _quantity_Rect, stringFormat);

                xLocation += _quantity_Rect.Width;


                _X_Rect.Location = new PointF(xLocation, yLocation);
                
                // RectangleF is a struct, so this shrinks a copy. Here 24×21 becomes 8×9, the area
                // for the cross diagonals.
                var inflatedRectangle = _X_Rect;
                inflatedRectangle.Inflate(-8, -6);

                // The smoothing mode is saved so that only the cross is antialiased and the
                // caller's setting is restored afterwards.
                var ss = g.SmoothingMode;
                g.DrawRectangle(new Pen(BorderColor), _X_Rect.X, _X_Rect.Y, _X_Rect.Width, _X_Rect.Height);


                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawLine(new Pen(BorderColor, 2), new PointF(inflatedRectangle.X, inflatedRectangle.Y), new PointF(inflatedRectangle.Right, inflatedRectangle.Bottom));
                g.DrawLine(new Pen(BorderColor, 2), new PointF(inflatedRectangle.Right, inflatedRectangle.Y), new PointF(inflatedRectangle.X, inflatedRectangle.Bottom));

                g.SmoothingMode = ss;
                
                // Push orders are dimmed by drawing BackColor over the box at 60% alpha; Matrix33
                // scales the alpha channel. The bitmap is one pixel larger because DrawRectangle
                // paints one pixel past the box's width and height.
                if (ChartOrderType == ChartOrderType.PushEntry || ChartOrderType == ChartOrderType.PushExit)
                {
                    using (Bitmap tempB = new Bitmap((int)_mainRect.Width + 1, (int)_mainRect.Height + 1))
                    {
                        using (Graphics g2 = Graphics.FromImage(tempB))
                        {
                            g2.FillRectangle(new SolidBrush(BackColor), 0, 0, tempB.Width, tempB.Height);
                        }


                        ColorMatrix cm = new ColorMatrix();
                        cm.Matrix33 = 0.6f;
                        ImageAttributes ia = new ImageAttributes();
                        ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                        g.DrawImage(tempB, new Rectangle((int)_mainRect.X, (int)_mainRect.Y, tempB.Width, tempB.Height), 0, 0, tempB.Width, tempB.Height, GraphicsUnit.Pixel, ia);
                    }
                }
                

            }
            catch (Exception ex)
            {
                // Any error during layout or painting is logged and swallowed, so a partly drawn
                // marker can remain.
                ServerLogger.Instance.LogError(ex);
            }
            
        }
        #endregion


        #region Draw Helper Method

        /// <summary>
        /// Every cell is 21 px high, with widths set here. The cross cell is fixed at 24. The
        /// quantity cell is at least 20 plus 4 padding, and the text cell at least 60 plus 4. For
        /// example, a text measuring 71.2 gives ceil 72 + 4 = 76.
        /// </summary>
        private void PrepareAllRectangles(Graphics g, string quantityValue, string stringToDraw, Font textFont)
        {
            _X_Rect = new RectangleF(0, 0, 24, 21);

            float quantity_rectWidth;
            SizeF size = g.MeasureString(quantityValue, NumbersFont);
            quantity_rectWidth = (float)Math.Ceiling(size.Width);
            if (quantity_rectWidth < 20)
                quantity_rectWidth = 20;
            quantity_rectWidth += 4;
            _quantity_Rect = new RectangleF(0, 0, quantity_rectWidth, 21);

            float text_rectWidth;
            size = g.MeasureString(stringToDraw, textFont);
            text_rectWidth = (float)Math.Ceiling(size.Width);
            if (text_rectWidth < 60)
                text_rectWidth = 60;
            text_rectWidth += 4;
            _text_Rect = new RectangleF(0, 0, text_rectWidth, 21);


            if (IsMoveable)
                _moveHandle_Rect = new RectangleF(0, 0, 8, 21);
        }

        /// <summary>
        /// Six 3×1 px bars are stacked 2 px apart and centred vertically. At height 21 the first
        /// starts 4.5 px down, the last at 14.5, and all are inset 4 px from the left.
        /// </summary>
        private void DrawBarHandle(Graphics g, RectangleF rect, Color handleColor)
        {
            int linesCount = 6;
            int barHeight = 1;
            int barWidth = 3;
            int barSpace = 2;

            float tempY = rect.Y + (rect.Height - (linesCount * barSpace)) / 2;

            for (int i = 1; i <= linesCount; i++)
            {
                using (var handleBrush = new SolidBrush(handleColor))
                    g.FillRectangle(handleBrush, new RectangleF(rect.X + 4, tempY, barWidth, barHeight));
                tempY += barSpace;
            }
        }

        private void DrawYAxisLabel(Graphics g, double price)
        {
            // The same colour is passed for both constructor arguments. When the label has no text
            // brush, QuantityTextColor is used instead.
            FormulaLabel newLabelOnYAxsis = new FormulaLabel(QuantityBackColor, QuantityBackColor);

            Brush newLabelOnYAxsisBrush = newLabelOnYAxsis.TextBrush;
            if (newLabelOnYAxsisBrush == null)
            {
                newLabelOnYAxsisBrush = new SolidBrush(QuantityTextColor);
            }

            string valueStr = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_chartControl.CompanySymbol, price);
            // The label spans the axis width less 2 px and is centred on the price's Y by half the
            // axis label font height.
            RectangleF rect = new RectangleF(_chartControl.ChartWinControl1.Chart.MainArea.AxisY.Rect.X,
                _chartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(price) - _chartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont.Height / 2,
                _chartControl.ChartWinControl1.Chart.MainArea.AxisY.Rect.Width - 2,
                _chartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont.Height);

            FormulaAlign formulaAlign;
            // Text aligns right unless the axis is on the left, so it sits against the plot side
            // of the axis.
            if (_chartControl.ChartWinControl1.Chart.MainArea.AxisY.AxisPos != AxisPos.Left)
            {
                formulaAlign = FormulaAlign.Right;
            }
            else
            {
                formulaAlign = FormulaAlign.Left;
            }

            newLabelOnYAxsis.DrawString(g, valueStr, _chartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont, newLabelOnYAxsisBrush, formulaAlign, rect, false);
        }

        /// <summary>
        /// Both segments lie at the box's vertical middle: one from the box's right edge to the
        /// plot's right edge, one from the plot's left edge to the box's left edge.
        /// </summary>
        private void DrawExtensionLine(Graphics g, RectangleF mainRect, RectangleF orderRect, Color lineColor)
        {
            PointF[] rightLine = new PointF[2];
            rightLine[0] = new PointF(orderRect.Right, orderRect.Y + (orderRect.Height / 2));
            rightLine[1] = new PointF(mainRect.Right, orderRect.Y + (orderRect.Height / 2));

            PointF[] leftLine = new PointF[2];
            leftLine[0] = new PointF(mainRect.X, orderRect.Y + (orderRect.Height / 2));
            leftLine[1] = new PointF(orderRect.X, orderRect.Y + (orderRect.Height / 2));


            using (var p = new Pen(lineColor))
            {
                // Both segments use the left-line dash style and width setting. The custom dash
                // patterns are in multiples of pen width: Dash is 5 on and 6 off, Dot is 1 on and
                // 2 off.
                p.DashStyle = _parent.OrderOnChartSettings.ExtendLinesLeftDashStyle;

                if (p.DashStyle == DashStyle.Dash)
                    p.DashPattern = new float[] { 5, 6 };

                if (p.DashStyle == DashStyle.Dot)
                    p.DashPattern = new float[] { 1, 2 };



                p.Width = _parent.OrderOnChartSettings.ExtendLinesLeftWidth;

                g.DrawLine(p, rightLine[0], rightLine[1]);

                // The right segment is always drawn. The left one appears only when the setting
                // asks for it or while the mouse hovers.
                if (_parent.OrderOnChartSettings.ExtendLinesLeft || _isMouseHover)
                    g.DrawLine(p, leftLine[0], leftLine[1]);
            }
        }

        #endregion


        #region Get Methods

        /// <summary>
        /// These return the geometry from the last Draw and do not recompute it, so they are empty
        /// before the first Draw.
        /// </summary>
        public RectangleF MainRect { get { return _mainRect; } }

        public RectangleF X_Rect { get { return _X_Rect; } }

        public RectangleF Quantity_Rect { get { return _quantity_Rect; } }

        public RectangleF Text_Rect { get { return _text_Rect; } }

        public RectangleF MoveHandle_Rect { get { return _moveHandle_Rect; } }

        #endregion


    }
}
