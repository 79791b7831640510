/*
 * A text style that draws text at the bottom of a line. CalculateXY moves the anchor down by one
 * character height and left by a third of a character width. CalculateTextRectangle then places
 * the text box just above that point, and classic-mode drawing aligns the text to the top of the
 * box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.TickerChartTextBox;
using r = ConvUtils.SpiderMonkey;
using q = ConvUtils.EJohnR0d3;
using ConvUtils;

namespace ChartControl4.GaldaTix.Coding
{
    public class LineBottomStyle : TextStyle
    {
        public LineBottomStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle) : base(foreBrush, backgroundBrush, fontStyle) 
        { 
            r.bp.bca(); 
        }
        protected override PointF CalculateXY(Point position, Range range)
        {
            // Example: with position (100, 40), CharHeight 15 and CharWidth 9, the result is (97,
            // 55).
            float y = (position.Y + range.tb.CharHeight);
            return new PointF(position.X - range.tb.CharWidth / 3, y);
        }
        protected override RectangleF CalculateTextRectangle(Range range, float x, float y, SizeF strSize)
        {
            // The box ends 1 pixel above y and is 20 pixels wider than the text. With y 55 and
            // text height 14, its top is 40.
            return new RectangleF(x, (y - strSize.Height) - 1f, strSize.Width + 20f, strSize.Height);
        }
        protected override void DrawClassicMode(Graphics gr, string tmpText, Font f, RectangleF rect)
        {
            // The alignment is set on the shared format before the base class draws, so the text
            // sits at the top of the rectangle.
            stringFormat.LineAlignment = StringAlignment.Near;
            base.DrawClassicMode(gr, tmpText, f, rect);
        }
    }
}
