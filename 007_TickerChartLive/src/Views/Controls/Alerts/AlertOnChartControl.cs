/*
 * Draws one price alert on a chart area. For each alert price it draws a horizontal line and a
 * label on the Y axis, and it adds a pointer at the area's right edge, an optional smart-order
 * icon and a hover tooltip. Prices come in through AlertPrices and are turned into pixel rows by
 * the area's Y axis; Draw recomputes those rows on every paint, so they follow axis rescaling.
 * Colours, dash style, width and line extension come from the owning manager's
 * AlertsOnChartProperties. The hover, drag and context-menu flags set the chart cursor and decide
 * whether the tooltip and the thicker hover outline appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive_Properties;
using ChartControl4;
using Common;
using Common.ServerLogger;
using TickerChartLib;
using ObtaRia;
using static ObtaRia.Main;
using System.Drawing;
using System.Drawing.Drawing2D;
using FinalClient = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Controls.Alerts
{
    public class AlertOnChartControl
    {
        #region Statics
        /// <summary>
        /// Pointer size in pixels. With one line it is the triangle's height and depth; with two
        /// lines it is the length of the bracket's corner arms.
        /// </summary>
        public const int POINTER_HEADLENGTH = 12;
        #endregion

        #region Fields
        /// <summary>
        /// Holds the alert this control draws; the drawing code shown here does not read it.
        /// </summary>
        private clsAlertInfo alertInfo = null;
        /// <summary>
        /// Key into the chart's Areas collection; Area, and so every drawing and price-to-pixel
        /// step, depends on it being set.
        /// </summary>
        private string areaID = null;
        private bool haveSmartOrder = false;

        private Color toolTipForeColor = Color.Empty;
        private Color toolTipBackColor = Color.Empty;
        private Color toolTipBorderColor = Color.Empty;

        private string toolTipText = null;
        private Font toolTipFont = null;

        private bool inDeletingState = false;
        private bool inDraggingMode = false;
        private bool isMouseHover = false;
        private bool isContextMenuShown = false;

        private int hoverLineIndex = 0;

        /// <summary>
        /// Alert prices in chart units; one or two entries give a pointer shape, any other count
        /// draws lines and labels but no pointer.
        /// </summary>
        private List<double> alertPrices = null;
        /// <summary>
        /// Pixel rows matching alertPrices index by index, in the same order.
        /// </summary>
        private List<float> linesY = null;

        private float mouseYLocationToRect = 0;
        private Point mouseLocation = Point.Empty;
        /// <summary>
        /// Bounds of the last drawn smart-order icon; it stays empty until an icon has been drawn
        /// and keeps its old value when the icon is no longer drawn.
        /// </summary>
        public Rectangle SmartOrderImageRect = Rectangle.Empty;

        private AlertsOnChartManager parent = null;
        private TickerChartChartControl chartControl = null;
        #endregion

        #region Properties
        /// <summary>Gets or sets AlertInfo.</summary>
        public clsAlertInfo AlertInfo
        {
            get { return alertInfo; }
            set { alertInfo = value; }
        }

        public string AreaID
        {
            get
            {
                return areaID;
            }
            set
            {
                areaID = value;
            }
        }

        public bool HaveSmartOrder
        {
            get
            {
                return haveSmartOrder;
            }

            set
            {
                haveSmartOrder = value;
            }
        }

        /// <summary>
        /// Looked up on each access from the chart by AreaID, so it reflects the area currently
        /// registered under that key.
        /// </summary>
        public FormulaArea Area
        {
            get
            {
                return this.chartControl.ChartWinControl1.Chart.Areas[this.AreaID];
            }
        }

        public Color ToolTipForeColor
        {
            get
            {
                return toolTipForeColor;
            }
            set
            {
                toolTipForeColor = value;
            }
        }

        public Color ToolTipBackColor
        {
            get
            {
                return toolTipBackColor;
            }
            set
            {
                toolTipBackColor = value;
            }
        }

        public Color ToolTipBorderColor
        {
            get
            {
                return toolTipBorderColor;
            }
            set
            {
                toolTipBorderColor = value;
            }
        }

        public string ToolTipText
        {
            get
            {
                return toolTipText;
            }
            set
            {
                toolTipText = value;
            }
        }

        public Font ToolTipFont
        {
            get
            {
                return toolTipFont;
            }
            set
            {
                toolTipFont = value;
            }
        }

        /// <summary>Gets or sets InDeletingState.</summary>
        public bool InDeletingState
        {
            get { return inDeletingState; }
            set { inDeletingState = value; }
        }

        /// <summary>
        /// The setter always refreshes the cursor, even when the value does not change.
        /// </summary>
        public bool InDraggingMode
        {
            get
            {
                return inDraggingMode;
            }
            set
            {
                inDraggingMode = value;

                SetCursorShape();
            }
        }

        public bool IsMouseHover
        {
            get
            {
                return isMouseHover;
            }

            set
            {
                // Skips the cursor update when nothing changed, so repeated hover events do not
                // keep reapplying the cursor.
                if (this.isMouseHover == value)
                {
                    return;
                }

                isMouseHover = value;

                SetCursorShape();
            }
        }

        public bool IsContextMenuShown
        {
            get
            {
                return isContextMenuShown;
            }

            set
            {
                if (this.isContextMenuShown == value)
                {
                    return;
                }

                isContextMenuShown = value;
                SetCursorShape();
            }
        }

        public int HoverLineIndex
        {
            get
            {
                return hoverLineIndex;
            }

            set
            {
                hoverLineIndex = value;
            }
        }


        public List<double> AlertPrices
        {
            get
            {
                return alertPrices;
            }

            // AreaID and the chart control must already be set, because each price is converted
            // right away through the area's Y axis; a null list throws in the loop.
            set
            {
                alertPrices = value;


                List<float> ys = new List<float>();
                foreach (var item in this.alertPrices)
                {
                    ys.Add(this.Area.AxisY.CalcY(item));
                }

                this.linesY = ys;
            }
        }

        public List<float> LinesY
        {
            get
            {
                return linesY;
            }
        }

        /// <summary>
        /// Dragging wins over every other state. Hover shows the hand cursor only while no context
        /// menu is open; in all other cases the cursor is left as it is.
        /// </summary>
        private void SetCursorShape()
        {
            if (InDraggingMode)
            {
                this.chartControl.ApplyCurrentCursor(ChartCursor.Drag);

                return;
            }

            if (isMouseHover && isContextMenuShown == false)
            {
                this.chartControl.ApplyCurrentCursor(ChartCursor.Hand);
            }
        }

        public float MouseYLocationToRect
        {
            get
            {
                return mouseYLocationToRect;
            }
            set
            {
                mouseYLocationToRect = value;
            }
        }

        public Point MouseLocation
        {
            get
            {
                return mouseLocation;
            }
            set
            {
                mouseLocation = value;
            }
        }

        #endregion

        #region Constructors
        /// <summary>Constructs an AlertOnChartControl.</summary>
        public AlertOnChartControl(
            AlertsOnChartManager parent,
            TickerChartChartControl chartControl)
        {
            // Lists start empty, so Draw's loops do nothing until prices are assigned.
            this.alertPrices = new List<double>();
            this.linesY = new List<float>();

            this.parent = parent;
            this.chartControl = chartControl;
        }
        #endregion

        public void Draw(Graphics g)
        {
            // Nothing can be placed without a visible area that has a canvas, so the whole paint,
            // including axis labels, is skipped.
            if (this.Area == null ||
                this.Area.Visible == false ||
                this.Area.Canvas == null)
            {
                return;
            }
 
            Region prevClip = null;
            SmoothingMode prevMode = g.SmoothingMode;

            try
            {
                // The current clip is saved before it is narrowed, so the finally block can
                // restore it for the caller's later drawing.
                prevClip = g.Clip;
                // Intersecting with the canvas rectangle keeps lines, pointer and tooltip from
                // spilling into the axes or neighbouring areas.
                g.SetClip(this.Area.Canvas.Rect, System.Drawing.Drawing2D.CombineMode.Intersect);

                Rectangle rectArea = this.Area.Canvas.ClipRect;


                // Rows are recomputed on each paint from the current axis scale, so they do not go
                // stale after the chart is scrolled or rescaled.
                List<float> calculatedLinesY = new List<float>();
                foreach (var item in this.alertPrices)
                {
                    DrawYAxisLabel(g, item);


                    calculatedLinesY.Add(this.Area.AxisY.CalcY(item));
                }
                this.linesY = calculatedLinesY;


                foreach (var lineY in this.linesY)
                {
                    DrawExtensionLine(g, rectArea, lineY);
                }

                // Anti-aliasing is turned on only after the straight lines, so only the pointer,
                // icon and tooltip are smoothed.
                g.SmoothingMode = SmoothingMode.AntiAlias;



                DrawPointer(g, rectArea);

                if (this.HaveSmartOrder)
                {
                    DrawSmartOrderIcon(g, rectArea);
                }

                // The tooltip is hidden while dragging or while a context menu is open, even if
                // the mouse is still over the alert.
                if (isMouseHover && InDraggingMode == false && IsContextMenuShown == false)
                {
                    // HoverLineIndex must be a valid index into linesY; otherwise the exception is
                    // caught and logged below and the tooltip is not drawn.
                    DrawToolTip(g, linesY[HoverLineIndex], this.ToolTipText, this.ToolTipForeColor, this.ToolTipBackColor, this.ToolTipBorderColor, this.ToolTipFont);

                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                g.SmoothingMode = prevMode;

                // Restores the caller's clip in full with Replace, undoing the Intersect above.
                if (prevClip != null)
                    g.SetClip(prevClip, System.Drawing.Drawing2D.CombineMode.Replace);

            }


            // This pass runs after the clip has been restored, so labels drawn over the Y axis are
            // not limited to the canvas rectangle.
            try
            {
                foreach (var item in this.alertPrices)
                {
                    DrawYAxisLabel(g, item);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void DrawPointer(Graphics g, Rectangle rectArea)
        {

            using (GraphicsPath path = CreatePointerPath(rectArea, POINTER_HEADLENGTH))
            {
                // The pointer is filled in the same colour as the alert lines.
                using (SolidBrush sb = new SolidBrush(this.parent.AlertsOnChartProperties.LinesColor))
                {
                    g.FillPath(sb, path);
                }
            }
        }

        private void DrawSmartOrderIcon(Graphics g, Rectangle rectArea)
        {
            Image img = CurrentTheme.SmartOrder_12;
            // The icon's right edge sits 5 pixels inside the area's right edge, and its bottom
            // sits 5 pixels above the first alert line. The first entry of linesY is always used,
            // even when there are two lines.
            this.SmartOrderImageRect = new Rectangle(rectArea.X + rectArea.Width - 5 - img.Width, (int)linesY[0] - 5 - img.Height, img.Width, img.Height);

            g.DrawImageUnscaledAndClipped(img, SmartOrderImageRect);
        }

        private void DrawToolTip(Graphics g, float locationY, string toolTipText,
            Color toolTipForeColor, Color toolTipBackColor,
            Color toolTipBorderColor, Font toolTipFont)
        {
            SizeF textSize = g.MeasureString(toolTipText, toolTipFont);
            int textWidth = (int)Math.Ceiling(textSize.Width);
            // The box is the text width plus 20 wide and 22 high, centred on the line. Its right
            // edge is 20 pixels left of the mouse, leaving room for the tail. Example: text width
            // 60.3 rounds up to 61 and mouse X is 400, so X = 400 - 101 = 299, width 81, right
            // edge 380.
            Rectangle rect = new Rectangle(MouseLocation.X - (textWidth + 20 + 20), (int)(locationY - 11), textWidth + 20, 22);
            using (GraphicsPath path = DrawingUtils.AddTailToRectangle(rect, 8, TailLocation.Right))
            {
                using (SolidBrush sb = new SolidBrush(toolTipBackColor))
                {
                    g.FillPath(sb, path);
                }

                using (Pen p = new Pen(toolTipBorderColor))
                {
                    g.DrawPath(p, path);
                }
            }
            StringFormat sf = null;
            // Arabic UI lays the tooltip text out right to left; both branches centre the text in
            // the box.
            if (GlobalFlags.IsArabic)
            {
                sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Default, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
            }
            else
            {
                sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Default, StringAlignment.Center, StringAlignment.Center);
            }
            using (SolidBrush sb = new SolidBrush(toolTipForeColor))
            {
                g.DrawString(toolTipText, toolTipFont, sb, rect, sf);
            }
        }

        private void DrawExtensionLine(Graphics g, RectangleF rectArea, float y)
        {

            // When extension is off, only the pointer and axis label mark the alert.
            if (parent.AlertsOnChartProperties.ExtendLine == false)
                return;


            using (Pen p = new Pen(parent.AlertsOnChartProperties.LinesColor))
            {
                p.DashStyle = parent.AlertsOnChartProperties.LinesDashStyle;

                // Dash and Dot get fixed patterns here; other dash styles keep the pen's default
                // pattern.
                if (p.DashStyle == DashStyle.Dash)
                {
                    p.DashPattern = new float[] { 5, 6 };
                }
                if (p.DashStyle == DashStyle.Dot)
                {
                    p.DashPattern = new float[] { 1, 2 };
                }

                p.Width = parent.AlertsOnChartProperties.LinesWidth;


                // Hovering widens the line by 2 pixels as feedback, on top of the configured
                // width.
                if (isMouseHover)
                    p.Width = p.Width + 2;

                PointF[] pointsF = new PointF[2] { 
                    new PointF(rectArea.X, y), 
                        new PointF(rectArea.X+ rectArea.Width,y)};


                g.DrawLine(p, pointsF[0], pointsF[1]);

            }
        }

        private GraphicsPath CreatePointerPath(Rectangle rectArea, int pointerHeadLength)
        {
            GraphicsPath gp = new GraphicsPath();

            // One line gives a left-pointing triangle whose tip lies on the line. Example: area X
            // 0 and width 500, row 100, head 12: points (499,94), (499,106) and (487,100). Hover
            // grows each side by 1, giving (500,93), (500,107) and (486,100).
            if (linesY.Count == 1)
            {
                int side = 0;

                if (isMouseHover)
                    side = side + 1;

                PointF[] pointsF = new PointF[3] { 
            new PointF(rectArea.X+ rectArea.Width-1+side,linesY[0]-pointerHeadLength/2f-side), 
            new PointF(rectArea.X+ rectArea.Width-1+side,linesY[0]+pointerHeadLength/2f+side), 
            new PointF(rectArea.X+ rectArea.Width-pointerHeadLength-1-side,linesY[0]) 
                };

                gp.AddLine(pointsF[0], pointsF[1]);
                gp.AddLine(pointsF[1], pointsF[2]);
                gp.AddLine(pointsF[2], pointsF[0]);
            }
            else if (linesY.Count == 2)
            {
                int topExtraThickness = parent.AlertsOnChartProperties.LinesWidth / 2;

                int horizontalExtraThickness = 0;
                if (isMouseHover)
                {
                    topExtraThickness = topExtraThickness + 1;
                    horizontalExtraThickness = horizontalExtraThickness + 1;
                }
                PointF[] pointsF = new PointF[6] {           
                    new PointF(rectArea.X+ rectArea.Width-1, linesY[0]-topExtraThickness),
                        new PointF(rectArea.X+ rectArea.Width-pointerHeadLength-1-horizontalExtraThickness, linesY[0]-topExtraThickness),
                    new PointF(rectArea.X+ rectArea.Width-2, linesY[0]-topExtraThickness+pointerHeadLength),
                        new PointF(rectArea.X+ rectArea.Width-2, linesY[0]+(linesY[1]-linesY[0])-pointerHeadLength),
                        new PointF(rectArea.X+ rectArea.Width-pointerHeadLength-1-horizontalExtraThickness, linesY[1]+topExtraThickness),
                        new PointF(rectArea.X+ rectArea.Width-1, linesY[1]+topExtraThickness)}; 


                gp.AddLine(pointsF[0], pointsF[1]);
                gp.AddLine(pointsF[1], pointsF[2]);
                gp.AddLine(pointsF[2], pointsF[3]);
                gp.AddLine(pointsF[3], pointsF[4]);
                gp.AddLine(pointsF[4], pointsF[5]);
                gp.AddLine(pointsF[5], pointsF[0]);
            }


            // For any other line count the path is returned empty, so FillPath draws nothing.
            return gp;


        }

        private void DrawYAxisLabel(Graphics g, double price)
        {


            // With the axis hidden there is nowhere to put the label.
            if (this.Area.AxisY.Visible == false)
                return;

            FormulaLabel fl = new FormulaLabel(parent.AlertsOnChartProperties.LinesColor, parent.AlertsOnChartProperties.LinesColor);
            Brush sb = fl.TextBrush;



            //Final text
            RectangleF rect = new RectangleF(this.Area.AxisY.Rect.X,
                this.Area.AxisY.CalcY(price) - (this.Area.AxisY.LabelFont.Height / 2),
                this.Area.AxisY.Rect.Width - 2,
                this.Area.AxisY.LabelFont.Height);

            // Falls back to a brush in the tooltip background colour when the label gives no text
            // brush.
            if (sb == null)
            {
                sb = new SolidBrush(this.ToolTipBackColor);
            }


            fl.DrawString(g, //g
               FinalClient.Instance.ToStringFormattedAccordingToMarket(this.chartControl.CompanySymbol, price, 3), //text
               this.Area.AxisY.LabelFont, //font
                   sb, //brush
                    (this.Area.AxisY.AxisPos != AxisPos.Left) ? FormulaAlign.FarAlign : FormulaAlign.NearAlign, //align
                    rect, //position
                    false //transpose
               );
        }
    }
}
