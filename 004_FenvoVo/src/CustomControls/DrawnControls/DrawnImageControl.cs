/*
 * Positions and paints an image with an optional one-pixel border on a caller-supplied Graphics,
 * without being a real control. A caller first calls one of the Prepare overloads, which builds
 * Rect from a location and size, passes it through DrawingUtils.rtl with the IsArabic flag and the
 * parent rectangle, and derives BorderRect from it. Draw then paints the image according to
 * SizeMode and the border according to BorderType. Draw does nothing while Rect is empty, so it
 * has no effect before Prepare has run.
 */
using System.Drawing;

namespace FenvoVo.CustomControls.DrawnControls
{
    public class DrawnImageControl
    {
        public bool IsMouseHover { get; set; }

        /// <summary>
        /// add border:
        /// NeverShow       means: never show border.
        /// AlwaysShow      means: always show border.
        /// ShowIfNoImage   means: don't care if Image is not set, so show border.
        /// </summary>
        public DrawnImageBorderType BorderType { get; set; }
        public DrawnImageSizeMode SizeMode { get; set; }
        public Color BorderColor { get; set; }
        public Image Image { get; set; }
        public Rectangle Rect { get; set; }

        /// <summary>
        /// just a border: used only if border is drawn.
        /// </summary>
        public Rectangle BorderRect { get; set; }

        #region constructors

        public DrawnImageControl()
            : base()
        {
            // With these defaults a fresh instance stretches its image to Rect and never draws a
            // border.
            this.BorderType = DrawnImageBorderType.NeverShow;
            this.SizeMode = DrawnImageSizeMode.StretchImage;
        }
        #endregion

        public void Prepare(Graphics g, Rectangle parentRect,
            Point location, Size size)
        {
            Rect = new Rectangle(location, size);
            Rect = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, Rect, parentRect);
            // BorderRect is one pixel narrower and shorter because DrawRectangle extends the
            // outline one pixel past the given width and height; e.g. Rect 50x20 gives 49x19, so
            // the drawn border lands inside Rect.
            BorderRect = new Rectangle(
                Rect.X, Rect.Y, Rect.Width - 1, Rect.Height - 1);
        }
        public void Prepare(Rectangle parentRect, Point location, Size size)
        {
            Rect = new Rectangle(location, size);
            Rect = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic, Rect, parentRect);
            BorderRect = new Rectangle(
                Rect.X, Rect.Y, Rect.Width - 1, Rect.Height - 1);
        }

        public void Draw(Graphics g)
        {
            if (Rect.IsEmpty) return;
            if (Image != null)
            {
                switch (SizeMode)
                {
                    case DrawnImageSizeMode.CenterImage:
                        // Centers the image at its own size: for Rect at (10,20) sized 100x50 and
                        // a 40x30 image, X = 10 + (50 - 20) = 40 and Y = 20 + (25 - 15) = 30. An
                        // image larger than Rect gives negative offsets and extends beyond Rect.
                        Rectangle imageRect = new Rectangle(
                            Rect.X + (Rect.Width / 2 - Image.Width / 2),
                            Rect.Y + (Rect.Height / 2 - Image.Height / 2),
                            Image.Width,
                            Image.Height);
                        g.DrawImageUnscaledAndClipped(Image, imageRect);
                        break;
                    case DrawnImageSizeMode.StretchImage:
                        g.DrawImage(Image, Rect);
                        break;
                    // Any other SizeMode value draws no image, though the border rules below still
                    // apply.
                    default:
                        break;
                }
            }

            switch (BorderType)
            {
                case DrawnImageBorderType.AlwaysShow:
                    using (Pen borderPen = new Pen(this.BorderColor))
                    {
                        g.DrawRectangle(borderPen, BorderRect);
                    }
                    break;
                case DrawnImageBorderType.ShowIfNoImage:
                    if (Image == null)
                    {
                        using (Pen borderPen = new Pen(this.BorderColor))
                        {
                            g.DrawRectangle(borderPen, BorderRect);
                        }
                    }
                    break;
                case DrawnImageBorderType.ShowIfThereIsImage:
                    if (Image != null)
                    {
                        using (Pen borderPen = new Pen(this.BorderColor))
                        {
                            g.DrawRectangle(borderPen, BorderRect);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }
}
