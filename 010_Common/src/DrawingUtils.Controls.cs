using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Common
{
    /// <summary>
    /// The drawing helpers that the custom controls (part 004) paint with.
    /// </summary>
    public static partial class DrawingUtils
    {
        /// <summary>
        /// A rounded rectangle inside rect, moved in by inset on every side.
        /// </summary>
        public static GraphicsPath RoundedRectangle(this Rectangle rect, int radius, int inset)
        {
            rect.Inflate(-inset, -inset);
            return RoundedRectangle(rect, radius);
        }

        /// <summary>
        /// A rectangle with only the chosen corners rounded.
        /// </summary>
        public static GraphicsPath RoundSpecificRectCorners(Rectangle rect, int radius, bool topLeft, bool topRight, bool bottomLeft, bool bottomRight)
        {
            var path = new GraphicsPath();
            int diameter = Math.Min(radius * 2, Math.Min(rect.Width, rect.Height));
            if (diameter <= 0)
            {
                path.AddRectangle(rect);
                return path;
            }
            if (topLeft)
                path.AddArc(rect.X, rect.Y, diameter, diameter, 180, 90);
            else
                path.AddLine(rect.X, rect.Y, rect.X, rect.Y);
            if (topRight)
                path.AddArc(rect.Right - diameter, rect.Y, diameter, diameter, 270, 90);
            else
                path.AddLine(rect.Right, rect.Y, rect.Right, rect.Y);
            if (bottomRight)
                path.AddArc(rect.Right - diameter, rect.Bottom - diameter, diameter, diameter, 0, 90);
            else
                path.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Bottom);
            if (bottomLeft)
                path.AddArc(rect.X, rect.Bottom - diameter, diameter, diameter, 90, 90);
            else
                path.AddLine(rect.X, rect.Bottom, rect.X, rect.Bottom);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Draws the outline of rect on its own pixels: the last row and column are rect's last
        /// ones, not one past them.
        /// </summary>
        public static void DrawActualRect(Graphics g, Rectangle rect, Pen pen)
        {
            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
        }

        public static void FillActualRect(Graphics g, Rectangle rect, Brush brush)
        {
            g.FillRectangle(brush, rect);
        }

        /// <summary>
        /// Fills rect, less the paddings, with one colour in a rounded rectangle and draws its
        /// border.
        /// </summary>
        public static void DrawSolidColoredHover(Graphics g, Rectangle rect, Color backColor, Color borderColor, int radius, int paddingLeft, int paddingRight, int paddingTop, int paddingBottom)
        {
            DrawGradientColoredHover(g, rect, backColor, backColor, borderColor, radius, paddingLeft, paddingRight, paddingTop, paddingBottom);
        }

        public static void DrawSolidColoredHover(Graphics g, Rectangle rect, Color backColor, Color borderColor)
        {
            DrawSolidColoredHover(g, rect, backColor, borderColor, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Draws the outline of rect, less the paddings, as a rounded rectangle.
        /// </summary>
        public static void DrawBorder(Graphics g, Rectangle rect, Color borderColor, int radius, int paddingLeft, int paddingRight, int paddingTop, int paddingBottom)
        {
            Rectangle area = Pad(rect, paddingLeft, paddingRight, paddingTop, paddingBottom);
            area.Width -= 1;
            area.Height -= 1;
            if (area.Width <= 0 || area.Height <= 0)
                return;
            using (GraphicsPath path = RoundedRectangle(area, radius))
            using (var pen = new Pen(borderColor))
            {
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Draws the rounded outline of rect; NONE leaves out no edge.
        /// </summary>
        public static void DrawBorder(Graphics g, Rectangle rect, Color borderColor, int radius, RectangleEdgeFlagsEnum edgesLeftOut)
        {
            DrawBorder(g, rect, borderColor, radius, 0, 0, 0, 0);
        }

        /// <summary>
        /// A copy of the image with its opacity multiplied by opacity (0 transparent, 1 as it is).
        /// </summary>
        public static Image SetImageOpacity(this Image image, float opacity)
        {
            var copy = new Bitmap(image.Width, image.Height);
            using (Graphics g = Graphics.FromImage(copy))
            {
                drawAlphaImage(g, image, new Rectangle(0, 0, image.Width, image.Height), opacity);
            }
            return copy;
        }

        public static Image CreateAlphaImage(this Image image, float alpha)
        {
            return SetImageOpacity(image, alpha);
        }

        /// <summary>
        /// The colour with red, green and blue multiplied by factor (above 1 lighter, below 1
        /// darker), each kept within 0 to 255; alpha stays.
        /// </summary>
        public static Color AdjustColor(Color color, float factor)
        {
            return Color.FromArgb(color.A, Scale(color.R, factor), Scale(color.G, factor), Scale(color.B, factor));
        }

        private static int Scale(int value, float factor)
        {
            return Math.Max(0, Math.Min(255, (int)Math.Round(value * factor)));
        }
    }

    /// <summary>
    /// The edges of a rectangle that a border leaves out.
    /// </summary>
    public enum RectangleEdgeFlagsEnum
    {
        NONE = 0
    }
}
