/*
 * Draws one paper-trading smart order as a marker on a chart area at the pixel height of
 * AlertPrice. The marker is a 21-pixel-high box holding, from left to right, a move handle, the
 * Text, the OrderText label and an X button, plus a horizontal line through the box and a price
 * label on the Y axis. Draw rebuilds the part rectangles on each call and keeps them in fields
 * that MainRect, X_Rect, Order_Rect, Text_Rect and MoveHandle_Rect expose. AreaID must name an
 * area of the chart before AlertPrice is set or Draw runs, because both read Area. The hover,
 * context-menu and dragging flags update the chart cursor when they change.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;

using TickerChartLive.Services.ApplicationProperties;

using TickerChartLive.Services.Trading.PaperTrading;

using ChartControl4;
using TickerChartLib;

using Common.ServerLogger;
using Common;
using TickerChartLive_Properties;


namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
    public class SmartOrderOnChart
    {
        #region Fields

        private clsAlertInfo alertInfo;
        private clsSmartOrderInfo smartOrderInfo;

        /// <summary>
        /// Key into the chart's Areas collection; Area looks the area up with it on every read.
        /// </summary>
        private string areaID;

        private Color textForeColor;
        private Color textBackColor;

        private Color borderColor;
        private Color lineColor;

        private string orderText;

        private string text;

        private Font font;
        private Font numbersFont;

        private bool inDeletingState;
        private bool inDraggingMode;
        private bool isMouseHover;

        private bool isContextMenuShown;

        private double alertPrice;
        /// <summary>
        /// Pixel Y of alertPrice on Area's Y axis. It is recomputed when AlertPrice is set and
        /// again in each Draw that shows the box.
        /// </summary>
        private float lineY;

        private float mouseLocationAjustment;
        private Point mouseLocation;

        private SmartOrdersOnChartManager Parent;
        private TickerChartChartControl ChartControl;

        /// <summary>
        /// Set by each Draw: sizes come from PrepareAllRectangles, and locations are assigned only
        /// when the box fits inside the main area.
        /// </summary>
        private RectangleF MainRectangle;
        private RectangleF X_Rectangle;
        private RectangleF Order_Rectangle;
        private RectangleF Text_Rectangle;
        private RectangleF MoveHandle_Rectangle;

        #endregion

        #region Properties

        public clsAlertInfo AlertInfo
        {
            get { return alertInfo; }
            set { alertInfo = value; }
        }

        public clsSmartOrderInfo SmartOrderInfo
        {
            get { return smartOrderInfo; }
            set { smartOrderInfo = value; }
        }

        public string AreaID
        {
            get { return areaID; }
            set { areaID = value; }
        }

        /// <summary>
        /// Resolved on every read rather than cached; Draw checks it for null before using it.
        /// </summary>
        public TickerChartLib.FormulaArea Area
        {
            get {
                return ChartControl.ChartWinControl1.Chart.Areas[areaID];
            }
        }

        public Color TextForeColor
        {
            get { return textForeColor; }
            set { textForeColor = value; }
        }

        public Color TextBackColor
        {
            get { return textBackColor; }
            set { textBackColor = value; }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public Color LineColor
        {
            get { return lineColor; }
            set { lineColor = value; }
        }

        public string OrderText
        {
            get { return orderText; }
            set { orderText = value; }
        }

        public string Text
        {
            get { return text; }
            set { 
                text = value;
            }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public Font NumbersFont
        {
            get { return numbersFont; }
            set { numbersFont = value; }
        }

        public bool InDeletingState
        {
            get { return inDeletingState; }
            set { inDeletingState = value; }
        }

        /// <summary>
        /// Unlike IsMouseHover and IsContextMenuShown, this setter reapplies the cursor even when
        /// the value does not change.
        /// </summary>
        public bool InDraggingMode
        {
            get { return inDraggingMode; }
            set { 
                inDraggingMode = value;

                this.SetCursorShape();
            }
        }

        public bool IsMouseHover
        {
            get { return isMouseHover; }
            set {
                if (isMouseHover == value) return;

                isMouseHover = value;

                this.SetCursorShape();
            }
        }

        public bool IsContextMenuShown
        {
            get { return isContextMenuShown; }
            set {
                if (isContextMenuShown == value) return;

                isContextMenuShown = value;

                this.SetCursorShape();
            }
        }

        public double AlertPrice
        {
            get { return alertPrice; }
            // Also converts the price to a pixel Y through Area, so Area must resolve at the
            // moment this is assigned.
            set { 
                alertPrice = value;
                lineY = Area.AxisY.CalcY(alertPrice);
            }
        }

        public float LineY
        {
            get { return lineY; }
        }

        /// <summary>
        /// Dragging takes priority. Otherwise the drawing cursor is applied only while hovering
        /// with no context menu open, and in every other case the current cursor is left unchanged.
        /// </summary>
        private void SetCursorShape()
        {
            if (this.InDraggingMode)
            {
                ChartControl.ApplyCurrentCursor(ChartCursor.ChartResizingOrDragging);
            }
            else
            {
                if (this.isMouseHover && !this.isContextMenuShown)
                {
                    ChartControl.ApplyCurrentCursor(ChartCursor.ChartDrawDrawings);
                }

                return;
            }
        }

        public float MouseYLocationToRect
        {
            get { return mouseLocationAjustment; }
            set { mouseLocationAjustment = value; }
        }

        public Point MouseLocation
        {
            get { return mouseLocation; }
            set { mouseLocation = value; }
        }

        public RectangleF MainRect
        {
            get { return MainRectangle; }
        }

        public RectangleF X_Rect
        {
            get { return X_Rectangle; }
        }

        public RectangleF Order_Rect
        {
            get { return Order_Rectangle; }
        }

        public RectangleF Text_Rect
        {
            get { return Text_Rectangle; }
        }

        public RectangleF MoveHandle_Rect
        {
            get { return MoveHandle_Rectangle; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores the owner and chart; area, price, colours, fonts and texts are all assigned
        /// afterwards through the properties.
        /// </summary>
        public SmartOrderOnChart(TickerChartLive.Services.Trading.PaperTrading.SmartOrdersOnChartManager parent, TickerChartChartControl chartControl )
		{
            Parent = parent;
            ChartControl = chartControl;
        }

		#endregion
		
		#region Functions

        /// <summary>
        /// Paints the box, its line and the axis label in two guarded parts. Exceptions from either
        /// part are logged and do not leave Draw, and the first part's clip and smoothing changes
        /// are undone in its finally block.
        /// </summary>
        public void Draw(Graphics g)
        {
            if (Area == null) return;
            if (  !Area.Visible ||  Area.Canvas == null ) return;

            Region OldClip = null;

            SmoothingMode OldSmoothingMode = g.SmoothingMode;

            try
            {
                OldClip = g.Clip;
                g.SetClip(Area.Canvas.Rect, CombineMode.Intersect);
                g.SmoothingMode = SmoothingMode.AntiAlias;

                Rectangle ClipRect = Area.Canvas.ClipRect;
                // Narrows the usable width by the chart margin and, when the plus sign is shown,
                // by its width, so the box is placed to the left of both.
                ClipRect.Width = ClipRect.Width - ChartControl.ChartWinControl1.Chart.MarginWidth;

                if (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ShowPlusSign)
                {
                    ClipRect.Width = ClipRect.Width - TickerChartLib.FormulaAxisY.PlusSignWidth;
                }

                // Cleared first so a failure inside PrepareAllRectangles leaves empty rectangles
                // instead of those from the previous draw.
                X_Rectangle = RectangleF.Empty;
                Order_Rectangle = RectangleF.Empty;
                Text_Rectangle = RectangleF.Empty;
                MoveHandle_Rectangle = RectangleF.Empty;

                PrepareAllRectangles(g);

                float MainWidth = X_Rectangle.Width + Order_Rectangle.Width + Text_Rectangle.Width + MoveHandle_Rectangle.Width;
                // ChartOrderXLocationPercentage moves the box left by that share of the free
                // width. Example: ClipRect.Width 800 and MainWidth 160 (24 + 64 + 64 + 8) at 10
                // percent give RightLeft = ceil(640 / 100 * 10) = 64, so X = ClipRect.Right - 224.
                // At 0 the box touches the right edge; at 100 it starts at ClipRect.X.
                float RightLeft = (float)Math.Ceiling((float)(ClipRect.Width - MainWidth) / 100 * this.Parent.DrawingsInfo.ChartOrderXLocationPercentage);
                float X = ClipRect.Right - RightLeft - MainWidth;

                // Centres the 21-pixel box on the price: a price at Y 200.3 gives 200.3 - 10.5 =
                // 189.8, rounded up to 190. This Y comes from the main area's axis, while lineY
                // and the axis label use Area.
                float Y = ChartControl.ChartWinControl1.Chart.MainArea.AxisY.CalcY(alertPrice);
                Y = Y - 10.5F;
                Y = (float)Math.Ceiling(Y);

                MainRectangle = new RectangleF(X, Y, MainWidth, 21);

                // The box, line and X button are drawn only when the whole box lies inside the
                // main area's clip rectangle. Otherwise the part rectangles keep the unplaced
                // locations set by PrepareAllRectangles.
                if (ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect.Contains(Rectangle.Round(Rectangle.Ceiling(this.MainRectangle))))
                {


                    using (SolidBrush BackColor = new SolidBrush(this.TextBackColor))
                    {
                        g.FillRectangle(BackColor, MainRectangle.X, MainRectangle.Y, MainRectangle.Width, MainRectangle.Height);
                    }

                    using (Pen Border = new Pen(this.BorderColor))
                    {
                        g.DrawRectangle(Border, MainRectangle.X, MainRectangle.Y, MainRectangle.Width, MainRectangle.Height);
                    }

                    this.lineY = Area.AxisY.CalcY(this.alertPrice);

                    // The main area's clip rectangle bounds the extension line on both sides.
                    DrawExtensionLine(g, (RectangleF)ChartControl.ChartWinControl1.Chart.MainArea.Canvas.ClipRect, MainRectangle, LineColor);


                    // Parts are laid out left to right, each advancing X by its width: handle,
                    // text, order label, X button.
                    if (this.MoveHandle_Rectangle.Width > 0)
                    {
                        this.MoveHandle_Rectangle.Location = new PointF(X, Y);

                        DrawBarHandle(g, this.MoveHandle_Rectangle, BorderColor);

                        X = X + this.MoveHandle_Rectangle.Width;
                    }

                    StringFormat S = null;

                    // Arabic adds right-to-left direction; both formats centre the text without
                    // wrapping.
                    if (GlobalFlags.IsArabic)
                    {
                        S = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                    }
                    else
                    {
                        S = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoWrap, StringAlignment.Center, StringAlignment.Center);
                    }

                    // Two pixels lower so the text sits just below the box top; the rectangle
                    // keeps its 21-pixel height.
                    Text_Rectangle.Location = new PointF(X, Y + 2);

                    using (SolidBrush ForeColor = new SolidBrush(this.TextForeColor))
                    {
                        g.DrawString(this.Text, Font, ForeColor, Text_Rectangle, S);
                    }

                    X = X + Text_Rectangle.Width;

                    this.Order_Rectangle.Location = new PointF(X, Y);

                    // The order label is drawn inverted: filled with the border colour and written
                    // in the background colour.
                    using (SolidBrush Border = new SolidBrush(this.BorderColor))
                    {
                        g.FillRectangle(Border, this.Order_Rectangle.X, this.Order_Rectangle.Y, this.Order_Rectangle.Width, this.Order_Rectangle.Height);
                    }

                    using (SolidBrush BackColor = new SolidBrush(this.TextBackColor))
                    {
                        g.DrawString(this.OrderText, this.Font, BackColor, new RectangleF(this.Order_Rectangle.X, this.Order_Rectangle.Y + 2, this.Order_Rectangle.Width, this.Order_Rectangle.Height - 2), S);
                    }

                    X = X + Order_Rectangle.Width;
                    this.X_Rectangle.Location = new PointF(X, Y);

                    RectangleF XrRect = this.X_Rectangle;

                    // Shrinks the 24 by 21 button to an 8 by 9 area for the cross, leaving margins
                    // of 8 and 6 pixels.
                    XrRect.Inflate(-8, -6);

                    var oldSmothing = g.SmoothingMode;

                    using (Pen Border = new Pen(this.BorderColor))
                    {
                        g.DrawRectangle(Border, this.X_Rectangle.X, this.X_Rectangle.Y, this.X_Rectangle.Width, this.X_Rectangle.Height);
                    }

                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    using (Pen Border = new Pen(this.BorderColor, 2))
                    {
                        g.DrawLine(Border, new PointF(XrRect.X, XrRect.Y), new PointF(XrRect.Right, XrRect.Bottom));
                        g.DrawLine(Border, new PointF(XrRect.Right, XrRect.Y), new PointF(XrRect.X, XrRect.Bottom));
                    }

                    g.SmoothingMode = oldSmothing;
                }


            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Restores the caller's smoothing. The clip is put back only if it was read before
                // any failure.
                g.SmoothingMode = OldSmoothingMode;

                if (OldClip != null)
                {
                    g.SetClip(OldClip, System.Drawing.Drawing2D.CombineMode.Replace);
                }

            }

            try
            {
                // Runs after the clip is restored, so the price label is not limited to
                // Area.Canvas.Rect. It also runs when the box itself was not drawn.
                if (ChartControl.ChartWinControl1.Chart.MainArea.AxisY.Visible)
                {
                    this.DrawYAxisLabel(g, this.alertPrice);
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Sizes every part 21 pixels high. The X button is 24 wide and the move handle 8. The text
        /// and order label each take their measured width rounded up, with a floor of 60, plus 4.
        /// Example: a text measuring 71.3 gives 72 + 4 = 76, and a label measuring 30 gives 64.
        /// </summary>
        private void PrepareAllRectangles(Graphics g)
        {
            this.X_Rectangle = new RectangleF(0, 0, 24, 21);

            float OrderTextWidth;
            float TextWidth;

            SizeF FS = g.MeasureString(this.OrderText, Font);

            OrderTextWidth = (float)Math.Ceiling(FS.Width);

            if (OrderTextWidth < 60)
            {
                OrderTextWidth = 60;
            }

            OrderTextWidth = OrderTextWidth + 4;

            this.Order_Rectangle = new RectangleF(0, 0, OrderTextWidth, 21);


            FS = g.MeasureString(this.Text, Font);

            TextWidth = (float)Math.Ceiling(FS.Width);

            if (TextWidth < 60)
            {
                TextWidth = 60;
            }

            TextWidth = TextWidth + 4;

            // Its Y of 2 is replaced in Draw, which puts the text at the box top plus 2.
            this.Text_Rectangle = new RectangleF(0, 2, TextWidth, 21);

            this.MoveHandle_Rectangle = new RectangleF(0, 0, 8, 21);

        }

        /// <summary>
        /// Writes the price, formatted for the chart's symbol, in TextBackColor at the price's
        /// height on Area's Y axis, centred vertically on that height.
        /// </summary>
        private void DrawYAxisLabel(Graphics g, double price)
        {
            if (!this.Area.AxisY.Visible) return;

            string sprice = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(this.ChartControl.CompanySymbol, price, "");
             
            FormulaLabel Lbl = new FormulaLabel(this.lineColor, this.lineColor);

            PointF P = new PointF(Area.AxisY.Rect.X, Area.AxisY.CalcY(price) - Area.AxisY.LabelFont.Height / 2);

            // The label spans the axis width less 2 pixels and one label-font line. It is
            // right-aligned when the axis is on the left and centred otherwise.
            SizeF S = new Size((Area.AxisY.Rect.Width - 2), Area.AxisY.LabelFont.Height);

            using (SolidBrush Brush = new SolidBrush(this.TextBackColor))
            {
                Lbl.DrawString(g, sprice, Area.AxisY.LabelFont, Brush, (Area.AxisY.AxisPos == AxisPos.Left) ? FormulaAlign.Right : FormulaAlign.Center, new RectangleF(P.X, P.Y, S.Width, S.Height), false);
            }
            
        }

        /// <summary>
        /// Draws a horizontal line at the box's vertical centre from the box's right edge to the
        /// right side of mainRect. A second segment, from the left side of mainRect to the box's
        /// left edge, is drawn only when ExtendLinesLeft is on or the mouse hovers the marker. Both
        /// use the configured dash style and width.
        /// </summary>
        private void DrawExtensionLine(Graphics g, RectangleF mainRect, RectangleF stopLossRect, Color lineColor)
        {
            PointF[] Points = new PointF[2];
            Points[0] = new PointF(stopLossRect.Right, stopLossRect.Y + stopLossRect.Height / 2);
            Points[1] = new PointF(mainRect.Right, stopLossRect.Y + stopLossRect.Height / 2);

            PointF[] Points2 = new PointF[2];
            Points2[0] = new PointF(mainRect.X, stopLossRect.Y + stopLossRect.Height / 2);
            Points2[1] = new PointF(stopLossRect.X, stopLossRect.Y + stopLossRect.Height / 2);

            using (Pen LinesPen = new Pen(lineColor))
            {
                LinesPen.DashStyle = this.Parent.DrawingsInfo.ExtendLinesLeftDashStyle;

                // Dash and dot styles get explicit patterns of 5 on, 6 off and 1 on, 2 off,
                // measured in multiples of the pen width.
                if (LinesPen.DashStyle == DashStyle.Dash)
                {
                    LinesPen.DashPattern = new float[] { 5, 6 };
                }

                if (LinesPen.DashStyle == DashStyle.Dot)
                {
                    LinesPen.DashPattern = new float[] { 1, 2 };
                }

                LinesPen.Width = this.Parent.DrawingsInfo.ExtendLinesLeftWidth;

                g.DrawLine(LinesPen, Points[0], Points[1]);

                if (this.Parent.DrawingsInfo.ExtendLinesLeft || this.IsMouseHover)
                {
                    g.DrawLine(LinesPen, Points2[0], Points2[1]);
                }
            }
        }

        /// <summary>
        /// Draws six 3-by-1 bars spaced two pixels apart, four pixels in from the rect's left edge,
        /// centred vertically. For a 21-pixel rect the 12-pixel block starts at rect.Y + 4.5.
        /// </summary>
        private void DrawBarHandle(Graphics g, RectangleF rect, Color handleColor)
        {
            int Lines = 6;
            int Width = 1; int TotalWidth = 3;
            int CircleDia = 2;
            float Y;

            Y = rect.Y + (rect.Height - (Lines * CircleDia)) / 2;

            for (int i = 1; i <= Lines; i++)
            {
                using (SolidBrush Brush = new SolidBrush(handleColor))
                {
                    g.FillRectangle(Brush, new RectangleF(rect.X + 4, Y, TotalWidth, Width));
                }

                Y = Y + CircleDia;
            }
        }

                #endregion

    }
}
