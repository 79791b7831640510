/*
 * Draws a dashed horizontal line across the chart area at the price in Value, with a filled,
 * bordered label near the left edge that shows that price as formatted by the delegate passed to
 * the constructor. Draw turns Value into a pixel row through the Y axis of the first chart area,
 * then moves the label so it stays inside the area's vertical bounds. PacketIndex and RealValue
 * are only stored here; the owning control uses them to track its high and low lines.
 */
using System;
using TickerChartLib;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLib.TickerForm;
using RalreVel.TickerDrawing.TechnicalDrawing;

namespace TickerChartLive.Views.Controls.ChartControl.SingleAreaChart
{
    public partial class SingleAreaChartControl
    {

        public class HLineDrawing : RalreVel.TickerDrawing.TechnicalDrawing.Bases.BaseObject
        {
            #region Fields
            /// <summary>
            /// Turns Value into the label text; Draw calls it on every paint with a fixed
            /// value-type key.
            /// </summary>
            private DelegateFormatDouble _delegateFormatDouble;
            #endregion

            #region Properties
            public override int ControlPointNum
            {
                get { return 1; }
            }

            public int PacketIndex { get; set; }
            public double RealValue { get; set; }
            #region Double
            public Double Value { get; set; }
            #endregion
            public PenMapper LinePen { get; set; }
            public FontMapper ObjectFont { get; set; }
            public BrushMapper Brush { get; set; }
            public PenMapper TextBackPen { get; set; }
            #endregion

            #region Constructor
            public HLineDrawing(DelegateFormatDouble delegateFormatDouble)
            {

                // -1 means no data slot has been assigned yet; the owning control compares this
                // with slot indexes to tell when a tick starts a new minute.
                this.PacketIndex = -1;
                this._delegateFormatDouble = delegateFormatDouble;
                LinePen = new PenMapper(Color.White);
                LinePen.Width = 1;
                LinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                LinePen.DashPattern = new float[] { 4, 4, 4, 4 };
                TextBackPen = new PenMapper(Color.White);
                TextBackPen.Width = 1;
                Brush = new BrushMapper(Color.Red);
                ObjectFont = new FontMapper("Tahoma",8);
                ObjectFont.TextFont = new Font("Tahoma", 8, FontStyle.Bold);
                ObjectFont.TextBrush = new BrushMapper(Color.Black);
                // Holds one control point, sized from ControlPointNum; Draw replaces its Y with
                // Value on every paint and keeps its X.
                ControlPoints = new TickerChartLib.ObjectPoint[ControlPointNum];
            }

            public void InitHLine()
            {
                this.InitPoints = new System.Drawing.PointF[0];
            }
            #endregion

            #region Draw
            public override void Draw(Graphics g)
            {
                base.Draw(g);
                // The owning control's scan starts its last, max and min at these three values and
                // leaves them there when no sample is a number, so such a line and its label are
                // not drawn.
                if (Double.MaxValue == Value || Double.MinValue == Value || 0 == Value)
                    return;
                var area = this.Manager.Canvas.Chart.Areas[0];
                ControlPoints[0] = new TickerChartLib.ObjectPoint(ControlPoints[0].X, Value);

                double y = area.AxisY.CalcY(Value);
              
                g.DrawLine(this.LinePen.GetPen(), new System.Drawing.Point(0, (int)y)
                     , new System.Drawing.Point(this.Area.Rect.Width, (int)y));


                string sourceText = this._delegateFormatDouble("TickerChartLib.UI.ValueType.DOWNBID", Value);
                
                SizeF szStr = ObjectFont.Measure(g, sourceText);
                // Centres the label on the line: for y = 100 and a text height of 14, top = 100 -
                // 5 = 95 and bottom = 109.
                int top = (int)((int)y - (szStr.Height - 4) / 2);
                int bottom = top + (int)szStr.Height;

                // bottom is computed before this clamp, so the shift below still uses the
                // unclamped top.
                if (top < Area.Rect.Top)
                    top = Area.Rect.Top;
                // Moves the label up by the overflow plus 4 pixels: with bottom 109 and an area
                // bottom of 105, top becomes 95 - 8 = 87.
                if (bottom > Area.Rect.Bottom)
                    top = top - (bottom - Area.Rect.Bottom + 4);

                Rectangle drawRect = new Rectangle(area.Rect.X + 5, top, (int)(szStr.Width + 4), (int)szStr.Height);

                g.FillRectangle(this.Brush.GetBrush(), drawRect);
                g.DrawRectangle(this.TextBackPen.GetPen(), drawRect);
                // The box is filled and framed even without a font; only the text needs TextFont.
                if (null == ObjectFont.TextFont)
                    return;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                Common.TextUtils.DrawString(g, sourceText, ObjectFont.TextFont, drawRect, ObjectFont.TextBrush.Color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }


            #endregion
        }
    }
}
