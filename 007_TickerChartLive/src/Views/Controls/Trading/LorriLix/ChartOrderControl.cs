/*
 * Draws one order or position on a chart as a 21-pixel-high bar centred on the Y coordinate of
 * OrderPrice, with an optional price label on the Y axis and a horizontal extension line. Draw
 * first sizes the inner boxes in PrepareAllRectangles, then places the bar in the chart's free
 * width by a percentage from the parent's settings, then places the boxes left to right. The boxes
 * are kept in fields and exposed as read-only rectangles, so their values always describe the last
 * Draw call. The hover and dragging flags are separate state that only drives the chart cursor
 * through SetCursorShape.
 */
using System;
using System.Drawing;
using Common;
using Common.ServerLogger;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Trading.LorriLix
{
    /// <summary>
    /// Holds the styling, prices, quantity and flags that Draw reads on every paint. The parent
    /// supplies OrderOnChartSettings and the chart control supplies geometry, formatting symbol and
    /// cursor, so neither may be null when Draw or the cursor setters run.
    /// </summary>
    public class ChartOrderControl
    {
        //***************************************************************************
        // Fields
        //***************************************************************************
        private object m_Tag;
        private ChartOrderType m_ChartOrderType;
        private Font m_TextFont;
        private Font m_NumbersFont;
        private Color m_BackColor;
        private Color m_BorderColor;
        private Color m_TextColor;
        private Color m_QuantityBackColor;
        private Color m_QuantityTextColor;
        private double m_CurrentMarketPrice;
        private double m_OrderPrice;
        private int m_Quantity;
        private string m_Text;
        private bool m_ShowChangeValue;
        private bool m_ShowX;
        private bool m_IsPartiallyExecutedOrder;
        private bool m_IsMoveable;
        private bool m_InDeletingState;
        private Color m_PriceUpColor;
        private Color m_PriceDownColor;
        private bool m_InDraggingMode;
        private bool m_IsMouseHover;
        private float m_MouseLocationToRect; // percentage of the mouse location towards the control which in our case will be the Y value. (from 0f to 1f)
        /// <summary>
        /// Read only for OrderOnChartSettings: the horizontal placement percentage and the
        /// extension line style, width and left-extension switch.
        /// </summary>
        private PositionsAndOrdersOnChartControl m_Parent;
        private ChartControl4.TickerChartChartControl m_ChartControl;
        /// <summary>
        /// Whole bar in the coordinates of the Graphics passed to Draw, rebuilt on each Draw; the
        /// four inner rectangles below stay Empty (width 0) when their part is not shown.
        /// </summary>
        private RectangleF m_MainRect;
        private RectangleF m_X_Rect;
        private RectangleF m_Quantity_Rect;
        private RectangleF m_Text_Rect;
        private RectangleF m_MoveHandle_Rect;
        //***************************************************************************
        // Properties
        //***************************************************************************
        #region Properties

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
        public ChartOrderType ChartOrderType
        {
            get { return m_ChartOrderType; }
            set { m_ChartOrderType = value; }
        }
        public Font TextFont
        {
            get { return m_TextFont; }
            set { m_TextFont = value; }
        }
        public Font NumbersFont
        {
            get { return m_NumbersFont; }
            set { m_NumbersFont = value; }
        }
        public Color BackColor
        {
            get { return m_BackColor; }
            set { m_BackColor = value; }
        }
        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; }
        }
        public Color TextColor
        {
            get { return m_TextColor; }
            set { m_TextColor = value; }
        }
        public Color QuantityBackColor
        {
            get { return m_QuantityBackColor; }
            set { m_QuantityBackColor = value; }
        }
        public Color QuantityTextColor
        {
            get { return m_QuantityTextColor; }
            set { m_QuantityTextColor = value; }
        }
        public double CurrentMarketPrice
        {
            get { return m_CurrentMarketPrice; }
            set { m_CurrentMarketPrice = value; }
        }
        public double OrderPrice
        {
            get { return m_OrderPrice; }
            set { m_OrderPrice = value; }
        }
        public int Quantity
        {
            get { return m_Quantity; }
            set { m_Quantity = value; }
        }
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
        public bool ShowChangeValue
        {
            get { return m_ShowChangeValue; }
            set { m_ShowChangeValue = value; }
        }
        public bool ShowX
        {
            get { return m_ShowX; }
            set { m_ShowX = value; }
        }
        public bool IsPartiallyExecutedOrder
        {
            get { return m_IsPartiallyExecutedOrder; }
            set { m_IsPartiallyExecutedOrder = value; }
        }
        public bool IsMoveable
        {
            get { return m_IsMoveable; }
            set { m_IsMoveable = value; }
        }
        public bool InDeletingState
        {
            get { return m_InDeletingState; }
            set { m_InDeletingState = value; }
        }
        public Color PriceUpColor
        {
            get { return m_PriceUpColor; }
            set { m_PriceUpColor = value; }
        }
        public Color PriceDownColor
        {
            get { return m_PriceDownColor; }
            set { m_PriceDownColor = value; }
        }
        //***************************************************************************
        // Question:  Mouse Hover->
        // Answer1, y, Every time the mouse is over the control.
        // Answer2, n, When mouse moves depending on what you are doing with it: resizing/moving/clicking buttons.
        //***************************************************************************
        // Question:  Are we entering the Dragging Mode. ->
        // Answer1, y, When pressing and holding the Left-Mouse button.
        // Answer2, n, If we are just Hovering or Resizing the Control.
        //***************************************************************************
        public bool InDraggingMode
        {
            get { return m_InDraggingMode; }
            set
            {
                // Unlike IsMouseHover, this setter re-applies the cursor even when the value does
                // not change.
                m_InDraggingMode = value;
                SetCursorShape();
            }
        }
        public bool IsMouseHover
        {
            get { return m_IsMouseHover; }
            set
            {
                // Skipping unchanged values avoids re-applying the cursor on every mouse move
                // while the pointer stays over the bar.
                if (m_IsMouseHover == value)
                    return;
                m_IsMouseHover = value;
                SetCursorShape();
            }
        }
        /// <summary>
        /// Dragging wins over hover: Grabbing while dragging, otherwise Grab while hovered. When
        /// both flags are false nothing is applied, so this method never restores a default cursor.
        /// </summary>
        private void SetCursorShape()
        {
            if (m_InDraggingMode)
            {
                m_ChartControl.ApplyCurrentCursor(ChartControl4.ChartCursor.Grabbing);
            }
            else if (m_IsMouseHover)
            {
                m_ChartControl.ApplyCurrentCursor(ChartControl4.ChartCursor.Grab);
            }
        }
        public float MouseLocationToRect
        {
            get { return m_MouseLocationToRect; }
            set { m_MouseLocationToRect = value; }
        }
        #endregion

        /// <summary>
        /// Only stores the two collaborators; fonts, colours and prices must be set before Draw,
        /// otherwise measuring with a null font throws and Draw just logs the error.
        /// </summary>
        public ChartOrderControl(PositionsAndOrdersOnChartControl parent, ChartControl4.TickerChartChartControl chartControl)
        {
            m_Parent = parent;
            m_ChartControl = chartControl;
        }
        //***************************************************************************
        // Draw the Main Control and all the Inner Controls
        //***************************************************************************
        public void Draw(Graphics g)
        {
            try
            {
                // These early returns happen before the rectangles are reset, so the public
                // rectangles keep the layout from the previous Draw.
                if (!m_ChartControl.ChartWinControl1.Chart.MainArea.Visible)
                    return;
                if (m_ChartControl.ChartWinControl1.Chart.MainArea.Canvas == null)
                    return;
                var mainRect = m_ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect;
                // The usable width leaves out the right margin and, when the plus sign is shown,
                // its width, so the bar is placed left of them.
                mainRect.Width = mainRect.Width - m_ChartControl.ChartWinControl1.Chart.MarginWidth;
                if (TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties
                    .ChartGlobaleProperties.ShowPlusSign)
                    mainRect.Width = mainRect.Width - TickerChartLib.FormulaAxisY.PlusSignWidth;
                string strQuantityValue = Quantity.ToString();
                String strToDraw = Text;
                var textColor = TextColor;
                var textFont = TextFont;
                // Replaces the label with profit or loss: for CurrentMarketPrice 105, OrderPrice
                // 100 and Quantity 10 the difference is 5, the total 50, drawn in PriceUpColor
                // with NumbersFont. A zero difference uses PriceDownColor. With no market price
                // (zero or less) the text is "0.00" in the normal colour and font.
                if (ShowChangeValue)
                {
                    if (CurrentMarketPrice > 0)
                    {
                        var difference = CurrentMarketPrice - OrderPrice;
                        var total = Quantity * difference;
                        strToDraw = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(m_ChartControl.CompanySymbol, total);
                        textColor = difference > 0 ? PriceUpColor : PriceDownColor;
                        textFont = NumbersFont;
                    }
                    else
                        strToDraw = "0.00";
                }
                // PrepareAllRectangles assigns the X and move-handle boxes only when shown, so
                // this reset keeps hidden boxes Empty instead of carrying over an old size.
                m_X_Rect = RectangleF.Empty;
                m_Quantity_Rect = RectangleF.Empty;
                m_Text_Rect = RectangleF.Empty;
                m_MoveHandle_Rect = RectangleF.Empty;
                PrepareAllRectangles(g, strQuantityValue, strToDraw, textFont);
                var combinedWidth = m_X_Rect.Width + m_Quantity_Rect.Width + m_Text_Rect.Width +
                                    m_MoveHandle_Rect.Width;
                // The gap between the bar and the right edge is a percentage of the free space.
                // Width 800, combined 200 and 10 percent give (600 / 100) * 10 = 60, so the bar
                // starts 260 pixels left of Right. At 0 the bar touches the right edge; at 100 it
                // starts at the left edge.
                var width = (float)Math.Ceiling(((mainRect.Width - combinedWidth) / 100) * m_Parent.OrderOnChartSettings.ChartOrderXLocationPercentage);
                var currX = mainRect.Right - width - combinedWidth;
                var currY = m_ChartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(OrderPrice);
                // 10.5 is half of the 21-pixel bar height, so the bar is centred on the price
                // line; Ceiling then snaps it to a whole pixel.
                currY = currY - 10.5f;
                currY = (float)Math.Ceiling(currY);

                m_MainRect = new RectangleF(currX, currY, combinedWidth, 21);

                // A bar that is not fully inside the clip rectangle draws nothing, not even its
                // axis label or line. m_MainRect and the box sizes are already updated, but the
                // inner boxes keep their 0,0 origin because their locations are set only below.
                if (!m_ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Contains(Rectangle.Round(Rectangle.Ceiling(m_MainRect))))
                    return;

                if (m_ChartControl.ChartWinControl1.Chart.MainArea.AxisY.Visible)
                    DrawYAxisLabel(g, OrderPrice);

                using (var backBrush = new SolidBrush(BackColor))
                    g.FillRectangle(backBrush, m_MainRect.X, m_MainRect.Y, m_MainRect.Width, m_MainRect.Height);
                using (var borderPen = new Pen(BorderColor))
                    g.DrawRectangle(borderPen, m_MainRect.X, m_MainRect.Y, m_MainRect.Width, m_MainRect.Height);
                // Drawn after the bar fill, starting at its left and right edges, so the line
                // never crosses the bar.
                DrawExtensionLine(g, m_ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect, m_MainRect, QuantityBackColor);
                //***************************************************************************
                // 4 Draw Handle Rect (Optional)
                //***************************************************************************
                if (m_MoveHandle_Rect.Width > 0)
                {
                    // Boxes are placed left to right: handle, text, quantity, then X. Each step
                    // advances currX by the width just used, so the numbered headings count from
                    // the right.
                    m_MoveHandle_Rect.Location = new PointF(currX, currY);
                    DrawBarHandle(g, m_MoveHandle_Rect, BorderColor);
                    currX = currX + m_MoveHandle_Rect.Width;
                }
                //***************************************************************************
                // 3 Draw the Text Rect
                //***************************************************************************
                StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.CenterElipsis, StringAlignment.Center, StringAlignment.Center);
                m_Text_Rect.Location = new PointF(currX, currY);
                using (var textBrush = new SolidBrush(textColor))
                    g.DrawString(strToDraw, textFont, textBrush, m_Text_Rect, stringFormat);
                currX = currX + m_Text_Rect.Width;
                //***************************************************************************
                // 2 Draw the Quantity Rect
                //***************************************************************************
                m_Quantity_Rect.Location = new PointF(currX, currY);
                using (var quantityBackBrush = new SolidBrush(QuantityBackColor))
                    g.FillRectangle(quantityBackBrush, m_Quantity_Rect.X, m_Quantity_Rect.Y,
                        m_Quantity_Rect.Width, m_Quantity_Rect.Height);
                using (var quantityTextBrush = new SolidBrush(QuantityTextColor))
                    g.DrawString(strQuantityValue, NumbersFont, quantityTextBrush, m_Quantity_Rect, stringFormat);
                currX = currX + m_Quantity_Rect.Width;
                //***************************************************************************
                // 1 Draw X Rect (Optional)
                //***************************************************************************
                if (m_X_Rect.Width > 0)
                {
                    m_X_Rect.Location = new PointF(currX, currY);
                    var xRect = m_X_Rect;
                    // Shrinks the 24 by 21 box to an 8 by 9 area in its centre for the cross.
                    xRect.Inflate(-8, -6);

                    // The smoothing mode is restored after the cross so that anti-aliasing does
                    // not carry over to later drawing on the same Graphics.
                    var oldSmoothingMode = g.SmoothingMode;
                    using (var xBorderPen = new Pen(BorderColor))
                        g.DrawRectangle(xBorderPen, m_X_Rect.X, m_X_Rect.Y, m_X_Rect.Width, m_X_Rect.Height);
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    using (var xPen = new Pen(BorderColor, 2))
                    {
                        g.DrawLine(xPen, new PointF(xRect.X, xRect.Y), new PointF(xRect.Right, xRect.Bottom));
                        g.DrawLine(xPen, new PointF(xRect.Right, xRect.Y), new PointF(xRect.X, xRect.Bottom));
                    }
                    g.SmoothingMode = oldSmoothingMode;
                }
                // Take-profit and stop-loss bars get a BackColor wash over the whole bar, fading
                // what was drawn. The matrix scales only alpha by 0.6, so an opaque BackColor is
                // drawn at about 153 of 255. The bitmap is one pixel larger than the bar so it
                // also covers the border drawn at Right and Bottom.
                if (ChartOrderType == ChartOrderType.PositionSet_TakeProfit || ChartOrderType == ChartOrderType.PositionSet_StopLoss)
                {
                    using (var bm = new Bitmap((int)m_MainRect.Width + 1, (int)m_MainRect.Height + 1))
                    {
                        using (Graphics gx = Graphics.FromImage(bm))
                        {
                            using (var fillBrush = new SolidBrush(BackColor))
                                gx.FillRectangle(fillBrush, 0, 0, bm.Width, bm.Height);
                        }

                        float[][] matrixItems ={
                            new float[] {1, 0, 0, 0, 0},
                            new float[] {0, 1, 0, 0, 0},
                            new float[] {0, 0, 1, 0, 0},
                            new float[] {0, 0, 0, 0.6f, 0},
                            new float[] {0, 0, 0, 0, 1}};
                        var colorMatrix = new System.Drawing.Imaging.ColorMatrix(matrixItems);

                        var imageAttributes = new System.Drawing.Imaging.ImageAttributes();
                        imageAttributes.SetColorMatrix(colorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

                        g.DrawImage(bm, new Rectangle((int)m_MainRect.X, (int)m_MainRect.Y, bm.Width, bm.Height), 0, 0, bm.Width, bm.Height, GraphicsUnit.Pixel, imageAttributes);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends this bar's drawing partway and is logged, not rethrown, so
                // one bad order does not stop the rest of the chart from painting.
                ServerLogger.Instance.LogError(ex);
            }
        }

        //***************************************************************************
        // Helper internal methods
        //***************************************************************************
        private void PrepareAllRectangles(Graphics g, string quantityValue, String stringToDraw, Font textFont)
        {
            if (ShowX)
                m_X_Rect = new RectangleF(0, 0, 24, 21);
            var width = g.MeasureString(quantityValue, NumbersFont).Width;
            width = (float)Math.Ceiling(width);
            if (width < 20)
                width = 20;
            width = width + 4; // 2 pixel margin From both Left and Right sides.
            m_Quantity_Rect = new RectangleF(0, 0, width, 21);
            width = g.MeasureString(stringToDraw, textFont).Width;
            width = (float)Math.Ceiling(width);
            if (width < 60)
                width = 60;
            width = width + 4; // 2 pixel margin From both Left and Right sides.
            m_Text_Rect = new RectangleF(0, 0, width, 21);
            if (IsMoveable)
                m_MoveHandle_Rect = new RectangleF(0, 0, 8, 21);
        }
        /// <summary>Draws the short horizontal lines of the move handle </summary>
        private void DrawBarHandle(Graphics g, RectangleF rect, Color handleColor)
        {
            // Six lines two pixels apart span 12 pixels, so in a 21-pixel handle the first starts
            // 4.5 pixels down and the last at 14.5. The 4-pixel x offset in an 8-wide handle
            // leaves one pixel to its right.
            int noOfLines = 6;
            int height = 1;
            int width = 3;
            int distance = 2;
            var y = rect.Y + (rect.Height - ((noOfLines * distance))) / 2;
            for (int i = 1; i <= noOfLines; i++)
            {
                using (var handleBrush = new SolidBrush(handleColor))
                    g.FillRectangle(handleBrush, new RectangleF(rect.X + 4, y, width, height));
                y = y + distance;
            }
        }
        /// <summary>
        /// Draws the order price on the Y axis in the quantity colours, centred vertically on the
        /// same CalcY used for the bar. Alignment follows the side of the chart the axis is on.
        /// </summary>
        private void DrawYAxisLabel(Graphics g, double price)
        {
            var labelToDraw = new TickerChartLib.FormulaLabel(QuantityBackColor, QuantityBackColor);
            var brush = labelToDraw.TextBrush;
            // Falls back to a QuantityTextColor brush when the label gives no text brush.
            if (brush == null)
                brush = new SolidBrush(QuantityTextColor);
            var strToDraw = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(m_ChartControl.CompanySymbol, price);
            var labelRect = new RectangleF(
                m_ChartControl.ChartWinControl1.Chart.MainArea.AxisY.Rect.X,
                m_ChartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(price) -
                    m_ChartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont.Height / 2,
                m_ChartControl.ChartWinControl1.Chart.MainArea.AxisY.Rect.Width - 2,
                m_ChartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont.Height
                );

            labelToDraw.DrawString(g,
                strToDraw,
                m_ChartControl.ChartWinControl1.Chart.MainArea.AxisY.LabelFont,
                brush,
                m_ChartControl.ChartWinControl1.Chart.MainArea.AxisY.AxisPos == TickerChartLib.AxisPos.Right ? TickerChartLib.FormulaAlign.Right : TickerChartLib.FormulaAlign.Left,
                labelRect
                , false);
        }
        /// <summary>
        /// Both segments run at the bar's vertical middle. The right segment goes from the bar to
        /// the right of mainRect and is always drawn. The left one, from mainRect's left to the
        /// bar, appears only when ExtendLinesLeft is set or the bar is hovered. Draw passes the
        /// full clip rectangle, so the right segment also runs through the margin excluded from the
        /// bar layout.
        /// </summary>
        private void DrawExtensionLine(Graphics g, RectangleF mainRect, RectangleF orderRect, Color lineColor)
        {
            var rightLine = new PointF[2];
            rightLine[0] = new PointF(orderRect.Right, orderRect.Y + (orderRect.Height / 2));
            rightLine[1] = new PointF(mainRect.Right, orderRect.Y + (orderRect.Height / 2));
            var leftLine = new PointF[2];
            leftLine[0] = new PointF(mainRect.X, orderRect.Y + (orderRect.Height / 2));
            leftLine[1] = new PointF(orderRect.X, orderRect.Y + (orderRect.Height / 2));
            using (var leftLinePen = new Pen(lineColor))
            {
                leftLinePen.DashStyle = m_Parent.OrderOnChartSettings.ExtendLinesLeftDashStyle;
                // GDI+ scales dash pattern lengths by pen width, so with a width of 2 the dash
                // pattern becomes 10 on and 12 off.
                if (leftLinePen.DashStyle == System.Drawing.Drawing2D.DashStyle.Dash)
                    leftLinePen.DashPattern = new float[] { 5, 6 };
                if (leftLinePen.DashStyle == System.Drawing.Drawing2D.DashStyle.Dot)
                    leftLinePen.DashPattern = new float[] { 1, 2 };
                leftLinePen.Width = m_Parent.OrderOnChartSettings.ExtendLinesLeftWidth;
                // Both segments use the pen built from the left-line settings, so the right
                // segment follows the same dash style and width.
                g.DrawLine(leftLinePen, rightLine[0], rightLine[1]);
                if (m_Parent.OrderOnChartSettings.ExtendLinesLeft || IsMouseHover)
                    g.DrawLine(leftLinePen, leftLine[0], leftLine[1]);
            }
        }
        /// <summary>
        /// These getters expose the layout from the last Draw, in the coordinates of its Graphics.
        /// Hidden boxes read as Empty, and after an early return the inner boxes may have a size
        /// but a 0,0 location.
        /// </summary>
        public RectangleF MainRect
        {
            get { return m_MainRect; }
        }
        public RectangleF X_Rect
        {
            get { return m_X_Rect; }
        }
        public RectangleF Quantity_Rect
        {
            get { return m_Quantity_Rect; }
        }
        public RectangleF Text_Rect
        {
            get { return m_Text_Rect; }
        }
        public RectangleF MoveHandle_Rect
        {
            get { return m_MoveHandle_Rect; }
        }
    }
}
