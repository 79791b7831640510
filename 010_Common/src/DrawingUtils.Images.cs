using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;

namespace Common
{
    public static partial class DrawingUtils
    {
        /// <summary>
        /// The rectangle with its location and size multiplied by the screen's scaling factor,
        /// e.g. 1920 x 1080 at 125% gives 2400 x 1350.
        /// </summary>
        public static Rectangle ScaleRectToScreenFactor(Screen screen, Rectangle rect)
        {
            float factor = Win32Functions.Helpers.GetScreenScalingFactor(screen);
            return new Rectangle((int)(rect.X * factor), (int)(rect.Y * factor), (int)(rect.Width * factor), (int)(rect.Height * factor));
        }

        /// <summary>
        /// The image drawn into a new bitmap of the given size on the given back colour, scaled to
        /// fit whole inside it with its proportions kept, and centred.
        /// </summary>
        public static Image ScaleImage(Image image, Size size, Color backColor)
        {
            Bitmap result = new Bitmap(System.Math.Max(1, size.Width), System.Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(backColor);
                if (image != null && image.Width > 0 && image.Height > 0)
                {
                    float scale = System.Math.Min((float)result.Width / image.Width, (float)result.Height / image.Height);
                    float width = image.Width * scale;
                    float height = image.Height * scale;
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, (result.Width - width) / 2, (result.Height - height) / 2, width, height);
                }
            }
            return result;
        }

        /// <summary>
        /// A picture of the control as it is drawn, scaled to fit the given size on the control's
        /// back colour.
        /// </summary>
        public static Image CreateThumbnialOfControl(Control control, Size size)
        {
            using (Bitmap picture = new Bitmap(System.Math.Max(1, control.Width), System.Math.Max(1, control.Height)))
            {
                control.DrawToBitmap(picture, new Rectangle(Point.Empty, picture.Size));
                return ScaleImage(picture, size, control.BackColor);
            }
        }

        /// <summary>
        /// The image drawn into a new bitmap of the given height, its width scaled to keep the
        /// image's proportions.
        /// </summary>
        public static Image ScaleImageToCertainHeight(Image image, int height)
        {
            int width = System.Math.Max(1, (int)System.Math.Round((double)image.Width * height / image.Height));
            Bitmap result = new Bitmap(width, System.Math.Max(1, height));
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, result.Width, result.Height);
            }
            return result;
        }

        /// <summary>
        /// Whether the control's style lets it take a transparent back colour.
        /// </summary>
        public static bool DoseControlSupportsTransparentBackColor(Control control)
        {
            MethodInfo getStyle = typeof(Control).GetMethod("GetStyle", BindingFlags.Instance | BindingFlags.NonPublic);
            return (bool)getStyle.Invoke(control, new object[] { ControlStyles.SupportsTransparentBackColor });
        }
    

        /// <summary>
        /// Draws the outline of rect with its two top corners rounded, the outline of a fill made
        /// with RoundSpecificRectCorners(rect, 5, true, true, false, false).
        /// </summary>
        public static void DrawBorderSemiRoundCorners(Graphics g, Rectangle rect, Color borderColor)
        {
            Rectangle area = new Rectangle(rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
            if (area.Width <= 0 || area.Height <= 0)
                return;
            using (GraphicsPath path = RoundSpecificRectCorners(area, 5, true, true, false, false))
            using (Pen pen = new Pen(borderColor))
            {
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// The same outline with the top corners rounded by radius, drawn inside rect moved in by
        /// the given insets on the left, top, right and bottom.
        /// </summary>
        public static void DrawBorderSemiRoundCorners(Graphics g, Rectangle rect, Color borderColor, int radius, int leftInset, int topInset, int rightInset, int bottomInset)
        {
            Rectangle area = new Rectangle(rect.X + leftInset, rect.Y + topInset, rect.Width - leftInset - rightInset - 1, rect.Height - topInset - bottomInset - 1);
            if (area.Width <= 0 || area.Height <= 0)
                return;
            using (GraphicsPath path = RoundSpecificRectCorners(area, radius, true, true, false, false))
            using (Pen pen = new Pen(borderColor))
            {
                g.DrawPath(pen, path);
            }
        }
    }
}
