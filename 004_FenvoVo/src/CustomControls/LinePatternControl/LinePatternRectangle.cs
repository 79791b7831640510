/*
 * Draws one segment of the line pattern picker: background and border along RectGraphicPath, then
 * a 2-pixel line across the middle in the segment's DashStyle. The rectangle, its path and the
 * colors come from ColorTabPaintedButton.
 */
using System.Drawing;

using Common;
namespace FenvoVo.CustomControls.LinePatternControl
{
    public class LinePatternRectangle : ColorTabPaintedButton
    {
        private int linePattern;
       

        private int lineLeftRightMargin;
        private Point leftPoint;
        private Point rightPoint;

        public int LinePattern
        {
            get { return linePattern; }
            set { linePattern = value; }
        }
        /// <summary>
        /// Points are recomputed on every Draw, so the Arabic swap in DrawLine never piles up
        /// between calls. Example: a rectangle 44 wide and 32 tall at the origin gives a line from
        /// (10,16) to (34,16).
        /// </summary>
        public override void Draw(System.Drawing.Graphics g)
        {
            DrawBackground(g);
            DrawBorder(g);
            int lineY = Rectangle.Top + (Rectangle.Bottom - Rectangle.Top) / 2;
            leftPoint = new Point(Rectangle.Left + lineLeftRightMargin, lineY);
            rightPoint = new Point(Rectangle.Right - lineLeftRightMargin, lineY);
            DrawLine(g);
        }
        private void DrawBackground(Graphics g)
        {
            using (SolidBrush brush = new SolidBrush(BackColor))
            {
                g.FillPath(brush, RectGraphicPath);
            }
        }
        private void DrawBorder(Graphics g)
        {
            using (Pen pen = new Pen(BorderColor))
            {
                g.DrawPath(pen, RectGraphicPath); 
            }
        }
        private void DrawLine(Graphics g)
        {
            // Swapping the ends makes the dash sequence start from the right in Arabic layout.
            if (GlobalFlags.IsArabic)
            {
                Point tmpP = leftPoint;
                leftPoint = rightPoint;
                rightPoint = tmpP;
            }
            using (Pen p = new Pen(LineColor, 2))
            {
                // LinePattern is cast straight to DashStyle, where 0 to 4 are Solid, Dash, Dot,
                // DashDot and DashDotDot.
                p.DashStyle = (System.Drawing.Drawing2D.DashStyle)LinePattern;
                g.DrawLine(p, leftPoint, rightPoint);
            }
        }
        public LinePatternRectangle()
        {
            // Inset in pixels between each segment edge and the ends of its line.
            lineLeftRightMargin = 10;
        }
    }
}
