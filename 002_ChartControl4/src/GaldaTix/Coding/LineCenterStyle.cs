/*
 * A text style that centers text vertically within a line. CalculateXY puts the anchor half a line
 * interval below the position and a third of a character width to the left. CalculateTextRectangle
 * then centers a box of height CharHeight on the text.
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
    public class LineCenterStyle : TextStyle
    {
        public LineCenterStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle) 
            : base(foreBrush, backgroundBrush, fontStyle) 
        { 
            r.bp.bca(); 
        }
        protected override PointF CalculateXY(Point position, Range range)
        {
            float y = (position.Y + range.tb.LineInterval / 2);
            return new PointF(position.X - range.tb.CharWidth / 3, y);
        }
        protected override RectangleF CalculateTextRectangle(Range range, float x, float y, SizeF strSize)
        {
            // Example: with y 50, CharHeight 14 and text height 12, the top is 50 + 7 - 6 = 51.
            // The box is 14 high and as wide as the text.
            return new RectangleF(x, y + range.tb.CharHeight / 2 - strSize.Height / 2, strSize.Width, range.tb.CharHeight);
        }
    }
}
