/*
 * Draws one paper-trading transaction marker image on the chart, above a candle's high or below
 * its low, and can draw a bubble tooltip above it. Several markers on the same candle side are
 * stacked outward using Index. Draw works out the marker's pixel rectangle from NearestCandleDate
 * and the chosen price and stores it in ImageRect. DrawToolTipIfNeeded reads ImageRect, so Draw
 * must run first in each paint or the tooltip sits at a stale position. Turning ShowToolTip on
 * also resets the chart cursor to the default shape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLib;
using Common;
using System.Drawing.Drawing2D;
using Common.ServerLogger;
using ChartControl4;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl
{
    public class ChartTransactionControl
    {
        /// <summary>
        /// Pixel gap added between stacked markers, on top of each marker's own height.
        /// </summary>
        const int DistanceToCandle = 5;

        public TickerChartLive_Properties.cls_PaperTradingAccountTransactions Tag;

        //بيعرف هل هذه الفرخة خاصة بقاع الشمعة أم قمتها وفي حال كانت حسابات شراء وبيع على نفس الشمعة إذا هي على قاع الشمعة يعني شراء بينما العكس بيع
        public bool IsBellowCandle;

        //نستخدم هذه الخاصية للمساعدة في حساب الموضع المناسب للفرخة
        public int Index;

        public Image TransationImage;

        public Color ToolTipForeColor;

        public Color ToolTipBackColor;

        public Color ToolTipBorderColor;

        public string ToolTipText;

        public Font ToolTipFont;

        public bool ShowToolTip
        {
            get { return this.showToolTip; }
            set
            {
                // Acts only on a real change, so setting the same value again leaves the cursor
                // alone.
                if (this.showToolTip != value)
                {
                    this.showToolTip = value;
                    this.SetCursorShape();
                }
            }
        }

        //نستخدمها حتى نعرف الموضع الجديد عند الرسم
        public Rectangle ImageRect;

        private bool showToolTip;

        //important to show the right position when chart is selected from observer 
        public double LowPrice;

        //important to show the right position when chart is selected from observer 
        public double HighPrice;

        //important to show the right position when chart is selected from observer 
        public DateTime NearestCandleDate;

        TickerChartChartControl chartControl;

        /// <summary>
        /// Only showing the tooltip changes the cursor; hiding it leaves whatever cursor is
        /// current.
        /// </summary>
        void SetCursorShape()
        {
            if (this.showToolTip)
            {
                this.chartControl.ApplyCurrentCursor(ChartCursor.Default);
            }
        }

        public ChartTransactionControl(TickerChartChartControl chartControl)
        {
            this.chartControl = chartControl;
        }

        public void Draw(Graphics g)
        {
            try
            {
                // Fixed pixel offset between the candle's high or low and the nearest marker.
                int top = 25;
                if (!this.chartControl.ChartWinControl1.Chart.MainArea.Visible ||
                    this.chartControl.ChartWinControl1.Chart.MainArea.Canvas == null)
                    return;

                FormulaChart chart = this.chartControl.ChartWinControl1.Chart;
                string areaId = this.chartControl.ChartWinControl1.Chart.MainArea.AreaID;
                double xValue = NearestCandleDate.ToOADate();
                // Markers below the candle anchor to LowPrice, markers above to HighPrice.
                double yValue = !(this.IsBellowCandle) ? this.HighPrice : this.LowPrice;
                PointF _curPoint = chart.GetPointAt(areaId, xValue, null, yValue);

                if (this.IsBellowCandle)
                {
                    // Example with image height 16 and Index 1: the top edge moves down by 25 + 21
                    // - 16 = 30 px. At Index 0 it moves down by 9 px, matching the 9 px gap left
                    // by the above-candle branch.
                    _curPoint.Y += top + ((this.TransationImage.Height + DistanceToCandle) * Index) - this.TransationImage.Height;
                }
                else
                {
                    // The above-candle branch moves the top edge up; with height 16 and Index 0
                    // the image bottom ends 9 px above the high.
                    _curPoint.Y -= top + ((this.TransationImage.Height + DistanceToCandle) * Index);
                }

                // Centres the image horizontally on the candle's x position.
                _curPoint.X -= this.TransationImage.Width / 2f;

                // Kept in a field so that DrawToolTipIfNeeded can place the tooltip relative to
                // this marker.
                this.ImageRect = Rectangle.Round(new RectangleF(_curPoint, this.TransationImage.Size));

                g.DrawImageUnscaledAndClipped(this.TransationImage, this.ImageRect);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so ImageRect keeps its value from the last
                // successful draw.
                ServerLogger.Instance.LogError(ex);
            }
        }

        void DrawToolTip(Graphics g, float x, float y)
        {
            // Saved so the finally block can restore the caller's smoothing mode even if drawing
            // throws.
            var oldsmoothing = g.SmoothingMode;
            try
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;

                int width;

                var size = g.MeasureString(this.ToolTipText, this.ToolTipFont);
                width = (int)Math.Ceiling(size.Width);

                // When the chart's crosshair is off, a dashed vertical guide is drawn through x,
                // from the top of the first area to the bottom of the last area.
                if (!this.chartControl.Chart_CrossHair)
                {
                    PointF pointerTopLocation = new PointF(x, this.chartControl.ChartWinControl1.Chart.Areas[0].Canvas.ClipRect.Top);
                    PointF pointerBottomLocation = new PointF(x, this.chartControl.ChartWinControl1.Chart.Areas[this.chartControl.ChartWinControl1.Chart.Areas.Count - 1].Canvas.ClipRect.Bottom);

                    using (var borderPen = new Pen(this.ToolTipBorderColor))
                    {
                        borderPen.DashStyle = DashStyle.Dash;
                        borderPen.DashPattern = new float[] { 5, 6 };
                        g.DrawLine(borderPen, pointerTopLocation, pointerBottomLocation);
                    }
                }
                // The bubble is 22 px high and as wide as the text plus 20 px, centred on x. Its
                // bottom edge is at y - 9, so the 8 px tail ends 1 px above the marker's top.
                Rectangle rec = new Rectangle((int)x - width / 2 - 10, (int)(y - 22 - 8 - 1), width + 20, 22);
                using (var path = DrawingUtils.AddTailToRectangle(rec, 8f, TailLocation.Bottom))
                {
                    using (SolidBrush solidBrush = new SolidBrush(this.ToolTipBackColor))
                    {
                        g.FillPath(solidBrush, path);
                    }

                    using (Pen p = new Pen(this.ToolTipBorderColor))
                    {
                        g.DrawPath(p, path);
                    }

                    StringFormat stringFormat = null;
                    // Arabic mode draws the text right-to-left.
                    if (GlobalFlags.IsArabic)
                        stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic,
                            StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                    else
                        stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic,
                            StringAlignment.Center, StringAlignment.Center);

                    using (SolidBrush brush = new SolidBrush(this.ToolTipForeColor))
                    {
                        g.DrawString(this.ToolTipText, this.ToolTipFont, brush, rec, stringFormat);
                    }
                }
            }
            finally
            {
                g.SmoothingMode = oldsmoothing;
            }
        }

        public void DrawToolTipIfNeeded(Graphics g)
        {
            if (this.ShowToolTip)
                this.DrawToolTip(g, this.ImageRect.X + (this.ImageRect.Width / 2), this.ImageRect.Y);
        }
    }
}
