/*
 * Base type for an icon painted inside a grid cell. Subclasses set the image and alignment and
 * supply the icon type and tooltip show and hide behaviour. A caller assigns Bounds before calling
 * Draw.
 */
using System;
using System.Drawing;
using EvteRio.Windows.iGridLib;
using System.Windows.Forms;

namespace FenvoVo.CustomControls.CustomGridControl
{
    public abstract class GridIconInfo
    {
        private Image icon;
        public Image Icon
        {
            get
            {
                return icon;
            }
            protected set
            {
                icon = value;
            }
        }

        private GridIconAlignment alignment;
        public GridIconAlignment Alignment
        {
            get
            {
                return alignment;
            }
            protected set
            {
                alignment = value;
            }
        }

        private Rectangle bounds;
        public Rectangle Bounds
        {
            get
            {
                return bounds;
            }
            set
            {
                bounds = value;
            }
        }

        /// <summary>
        /// Returns true by default; subclasses can override it to report that their icon should not
        /// be drawn.
        /// </summary>
        public virtual bool IsShouldBeDrawn()
        {
            return true;
        }

        public void Draw(Graphics g)
        {
            // A zero or negative width, as with the default empty Bounds, skips drawing. The image
            // is drawn at its own size and clipped to Bounds, not scaled.
            if (Bounds.Width > 0)
            {
                g.DrawImageUnscaledAndClipped(Icon, Bounds);
            }
        }

        public abstract void ShowToolTip(Control parent, Rectangle cellBounds);
        public abstract void HideToolTip();

        public abstract GridIconType Type
        {
            get;
        }
    }
}
