/*
 * Holds an image pair with a location and a hover flag, returning the highlighted image while the
 * mouse is over it and the inactive one otherwise.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;

namespace FenvoVo
{
    public class CustomPurposeImage
    {
        public Image InactiveImage { get; set; }
        public Image HighlightedImage { get; set; }

        public bool IsMouseOver { get; set; }

        public Rectangle ImageRect
        {
            get
            {
                return new Rectangle(ImageLocation, ImageSize);
            }
        }

        public Point ImageLocation { get; set; }
        /// <summary>
        /// The size, and therefore ImageRect, comes from InactiveImage, which must be set before
        /// either is read.
        /// </summary>
        public Size ImageSize
        {
            get { return InactiveImage.Size; }
        }

        public Image GetImage()
        {
            if (IsMouseOver)
            {
                return HighlightedImage;
            }

            return InactiveImage;
        }

        public CustomPurposeImage()
        {
        }
    }
}
