/*
 * Holds the state and pictures of a star icon: an active image, an inactive image, a hover flag
 * and a location. From these it yields the rectangle to draw in and the picture to show.
 */
namespace FenvoVo.CustomControls
{
    #region namespaces used

    using System.Drawing;

    #endregion //namespaces used

    /// <summary>
    /// Represents the image of the Favorite Stock
    /// </summary>
    public class StarImage
	{
        public bool IsActive;
        Image inactiveImage;
        Image activeImage;
        bool isMouseOver;
        Point imageLocation;

        public Image InactiveImage
        {
            get
            {
                return inactiveImage;
            }
            set
            {
                  inactiveImage = value;
            }
        }

        public Image ActiveImage
        {
            get
            {
                return activeImage;
            }
            set
            {
                   activeImage = value;
            }
        }
        
        public bool IsMouseOver
        {
            get
            {
                return isMouseOver;
            }
            set
            {
                isMouseOver = value;
            }
        }

        public Rectangle ImageRect
        {
            get
            {
               return new Rectangle(this.ImageLocation, ImageSize);
            }
        }

        public Point ImageLocation
        {
            get
            {
                return imageLocation;
            }
            set
            {
                imageLocation = value;
            }
        }

        public Size ImageSize
        {
            get
            {
                // Both images share the inactive image's size, so InactiveImage must be set before
                // ImageSize or ImageRect is read; if it is null, reading them throws.
                return this.InactiveImage.Size;
            }
        }
		
        public Image GetImage() //returns the image If IsActive
        { 
            // Active wins over hover. An inactive star yields its inactive image only while
            // hovered, and null otherwise.
            if (this.IsActive)
                   return activeImage;
            else if (this.IsMouseOver)
                   return inactiveImage;
            else
                return null;
        } 
    }
}
