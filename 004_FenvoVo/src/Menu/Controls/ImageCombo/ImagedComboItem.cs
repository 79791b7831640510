/*
 * Draws a combo entry that shows only an image. When the pointer hovers, a rounded rectangle inset
 * from the client area is filled and outlined in the hover colors. The image is then drawn
 * unscaled and centered on the item's own bounds. Anti-aliasing is switched on for the rounded
 * shape, and the previous smoothing mode is restored in the finally block even if drawing throws.
 */
using FenvoVo.Menu.FlatMenu;
using System.Drawing;
using Common;
using ObtaRia;

namespace FenvoVo.Menu.Controls.ImageCombo
{
    public class ImagedComboItem : CustomImageComboItemBase
    {
        public ImagedComboItem(Image item)
            : base("")
        {
            Image = item;
            BackColor = Main.CurrentTheme.ComboBoxItemBackColor;
        }

        public override void DrawMenuItem(System.Drawing.Graphics g, System.Drawing.Rectangle ClientRect, bool isMouseHover,
                    bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color backColor1, Color backColor2, Color borderColor, Color arrowColor)
        {
            System.Drawing.Drawing2D.SmoothingMode oldSM = g.SmoothingMode;
            try
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                Rectangle newRect = ClientRect;
                // Inflate(-5, -2) shrinks the rectangle by 5 pixels on each side and 2 on top and
                // bottom, so a 100x24 client area becomes a 90x20 hover shape.
                newRect.Inflate(-5, -2);

                if (isMouseHover)
                {
                    using (System.Drawing.Drawing2D.GraphicsPath path = DrawingUtils.RoundedRectangle(newRect, 3, 0))
                    {
                        using (SolidBrush selectedBrush = new SolidBrush(MouseHoverBackColor1))
                        {
                            g.FillPath(selectedBrush, path);
                        }

                        using (Pen borderPen = new Pen(MouseHoverBorderColor))
                        {
                            g.DrawPath(borderPen, path);
                        }
                    }
                }

                // Centering uses Location, Width and Height rather than ClientRect. For example,
                // location (0,0), a 100x24 item and a 16x16 image give the rectangle (42, 4, 16,
                // 16).
                g.DrawImageUnscaledAndClipped(Image, new Rectangle(Location.X + Width / 2 - Image.Width / 2, Location.Y + Height / 2 - Image.Height / 2, Image.Width, Image.Height));
            }
            finally
            {
                g.SmoothingMode = oldSM;
            }
        }
 
    }
}
