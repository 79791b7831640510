/*
 * Draws one cell of the line-size strip: a filled background and a border along RectGraphicPath,
 * then a horizontal line whose pen width is LineSize. Colours, the path and the rectangle come
 * from the ColorTabPaintedButton base.
 */
using System.Drawing;

namespace FenvoVo.CustomControls.CustomLineSizeControl
{
    public class LineSizeRectangle : ColorTabPaintedButton
    {
        private int LineExtraWidth;

        public int LineSize { get; set; }

        public override void Draw(Graphics g)
        {
            DrawBackground(g);
            DrawBorder(g);
            DrawLineSize(g);
        }

        private void DrawBackground(Graphics g)
        {
            using (var backbrush = new SolidBrush(BackColor))
            {
                g.FillPath(backbrush, RectGraphicPath);
            }
        }

        private void DrawBorder(Graphics g)
        {
            using (var borderPen = new Pen(BorderColor))
            {
                g.DrawPath(borderPen, RectGraphicPath);
            }
        }

        private void DrawLineSize(Graphics g)
        {
            // The line runs through the vertical middle of the cell and is inset LineExtraWidth
            // (10) from each side. For example, a 56 x 32 cell at x = 0 gets a line from x = 10 to
            // x = 46 at y = 16.
            var y = Rectangle.Top + (Rectangle.Bottom - Rectangle.Top)/2;
            using (var paint_pen = new Pen(LineColor, LineSize))
            {
                g.DrawLine(paint_pen, Rectangle.Left + LineExtraWidth, y, Rectangle.Right - LineExtraWidth, y);
            }
        }

        public LineSizeRectangle()
        {
            Helpers.RequiredClasses.load();
            LineExtraWidth = 10;
        }
    }
}
