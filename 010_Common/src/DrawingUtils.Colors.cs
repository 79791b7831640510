using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Common
{
    public static partial class DrawingUtils
    {
        /// <summary>
        /// True when the colour is light, by its perceived brightness, so dark marks read on it.
        /// </summary>
        public static bool IsLightColor(Color color)
        {
            return (color.R * 299 + color.G * 587 + color.B * 114) / 1000 > 127;
        }

        /// <summary>
        /// True when the colour is dark, so light marks read on it.
        /// </summary>
        public static bool IsDarkColor(Color color)
        {
            return !IsLightColor(color);
        }

        /// <summary>
        /// The colour with red, green and blue inverted; its alpha is kept.
        /// </summary>
        public static Color GetNegativeColor(Color color)
        {
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }

        /// <summary>
        /// Count colours evenly spaced from the first colour to the last, both included (each
        /// channel, alpha too, moves in equal steps).
        /// </summary>
        public static Color[] GetGradiantsColors(Color fromColor, Color toColor, int count)
        {
            Color[] colors = new Color[count];
            for (int i = 0; i < count; i++)
            {
                double ratio = count > 1 ? (double)i / (count - 1) : 0;
                colors[i] = Color.FromArgb(
                    (int)Math.Round(fromColor.A + (toColor.A - fromColor.A) * ratio),
                    (int)Math.Round(fromColor.R + (toColor.R - fromColor.R) * ratio),
                    (int)Math.Round(fromColor.G + (toColor.G - fromColor.G) * ratio),
                    (int)Math.Round(fromColor.B + (toColor.B - fromColor.B) * ratio));
            }
            return colors;
        }

        /// <summary>
        /// The outline of the rectangle with a triangular tail of the given size centred on one
        /// side, pointing outwards. The seven points run from the top-left corner down the left
        /// side, along the bottom, up the right side and back along the top, with the tail's three
        /// points on its side.
        /// </summary>
        public static GraphicsPath AddTailToRectangle(Rectangle rect, int tailSize, TailLocation tailLocation)
        {
            int centerX = rect.Left + rect.Width / 2;
            int centerY = rect.Top + rect.Height / 2;
            Point topLeft = new Point(rect.Left, rect.Top);
            Point bottomLeft = new Point(rect.Left, rect.Bottom);
            Point bottomRight = new Point(rect.Right, rect.Bottom);
            Point topRight = new Point(rect.Right, rect.Top);
            Point[] points;
            switch (tailLocation)
            {
                case TailLocation.Left:
                    points = new Point[] { topLeft, new Point(rect.Left, centerY - tailSize), new Point(rect.Left - tailSize, centerY), new Point(rect.Left, centerY + tailSize), bottomLeft, bottomRight, topRight };
                    break;
                case TailLocation.Right:
                    points = new Point[] { topLeft, bottomLeft, bottomRight, new Point(rect.Right, centerY + tailSize), new Point(rect.Right + tailSize, centerY), new Point(rect.Right, centerY - tailSize), topRight };
                    break;
                case TailLocation.Top:
                    points = new Point[] { topLeft, bottomLeft, bottomRight, topRight, new Point(centerX + tailSize, rect.Top), new Point(centerX, rect.Top - tailSize), new Point(centerX - tailSize, rect.Top) };
                    break;
                default:
                    points = new Point[] { topLeft, bottomLeft, new Point(centerX - tailSize, rect.Bottom), new Point(centerX, rect.Bottom + tailSize), new Point(centerX + tailSize, rect.Bottom), bottomRight, topRight };
                    break;
            }
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points);
            return path;
        }
    }
}
