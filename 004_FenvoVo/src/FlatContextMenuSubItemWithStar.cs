/*
 * Adds a clickable star to a context-menu sub-item, using the active and inactive star images from
 * the current theme. Each draw places the star at the item's edge: top-left in right-to-left
 * layout, otherwise near the bottom-right. It then draws the star at an alpha chosen from the
 * toggle state and the hover state. A press on the star flips `IsStarImageActivated` and invokes
 * `OnStarImageClickEvent` instead of the normal mouse-down handling. `OnClick` then uses the
 * recorded press location to suppress the menu click. `CalculateSize` widens the item so the star
 * has room.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.Menu.ContextMenu;
using ObtaRia;

namespace FenvoVo
{
    public class FlatContextMenuSubItemWithStar : FlatContextMenuSubItem
    {
        /// <summary>
        /// Holds both star images and the current location, hover and active state. Its image
        /// rectangle is used both for drawing and for hit tests.
        /// </summary>
        private StarImage castedStarImage;

        /// <summary>
        /// A public delegate field rather than an event; it is invoked with null event arguments.
        /// </summary>
        public EventHandler OnStarImageClickEvent;

        private bool _isStarImageActivated;
        /// <summary>
        /// The setter pushes the value into the star, so the next draw picks the matching image.
        /// </summary>
        public bool IsStarImageActivated
        {
            get
            {
                return _isStarImageActivated;
            }

            set
            {
                _isStarImageActivated = value;
                castedStarImage.IsActive = _isStarImageActivated;
            }
        }

        public FlatContextMenuSubItemWithStar()
        {
            castedStarImage = new StarImage();

            // Both images are read from the theme once, when the item is constructed.
            castedStarImage.ActiveImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Favorite_Selected;

            castedStarImage.InactiveImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Favorite_UnSelected;
        }

        protected override void DrawMenuItemTextAndIcon(Graphics g, Rectangle ClientRect, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color backColor1, Color backColor2, Color borderColor, Color arrowColor)
        {
            base.DrawMenuItemTextAndIcon(g, ClientRect, isMouseHover, isRightToLeft, alwaysRenderTextLeftToRight, backColor1, backColor2, borderColor, arrowColor);

            // Recomputed on every draw because the client size can change. For example, a 200x30
            // item with a 16x16 star, laid out left-to-right, puts the star at (175, 6).
            castedStarImage.ImageLocation = isRightToLeft ? new Point(10, 8) : new Point(ClientRect.Width - castedStarImage.ImageSize.Width - 9, ClientRect.Height - castedStarImage.ImageSize.Height - 8);

            castedStarImage.IsMouseOver = isMouseHover;

            Image img = castedStarImage.GetImage();
            if (img != null)
            {
                // An active star uses 0 while the whole item is hovered. An inactive star uses 0
                // only while the pointer is over the star itself. The value is 0.75 otherwise.
                float alpha = 0.0f;
                if (castedStarImage.IsActive)
                {
                    alpha = castedStarImage.IsMouseOver ? 0.0f : 0.75f;
                }
                else
                {
                    alpha = tempMouseLocationOverStarImage ? 0.0f : 0.75f;
                }
                DrawingUtils.drawAlphaImage(g, img, castedStarImage.ImageRect, alpha);
            }
        }

        /// <summary>
        /// Set by `OnMouseDown` and read by `OnClick` to tell whether the click began on the star.
        /// </summary>
        Point mouseClickLocationRecord;
        bool isThereAClickState;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            //record where have done the mouse operation
            mouseClickLocationRecord = e.Location;
            isThereAClickState = true;

            // A press on the star toggles it, invokes the handler and returns before
            // `base.OnMouseDown`, so the base item never handles that press.
            if (IsMouseOverStarImage(e.Location))
            {
                IsStarImageActivated = !IsStarImageActivated;

                if (OnStarImageClickEvent != null)
                {
                    OnStarImageClickEvent.Invoke(this, null);
                }

                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Clears the press flag that `OnClick` checks; this happens after the base handler has
            // run.
            isThereAClickState = false;
        }

        /// <summary>
        /// True only while a star image exists, the star is inactive and the pointer is over it; it
        /// drives the inactive alpha.
        /// </summary>
        bool tempMouseLocationOverStarImage;

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (castedStarImage.GetImage() != null && !castedStarImage.IsActive && IsMouseOverStarImage(e.Location))
            {
                tempMouseLocationOverStarImage = true;
            }
            else
            {
                tempMouseLocationOverStarImage = false;
            }

            // Repaints on every move so the star's alpha follows the pointer.
            this.Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            // Suppresses the item's click when the recorded press landed on the star.
            if (isThereAClickState && IsMouseOverStarImage(mouseClickLocationRecord))
            {
                //there was submission of a mouse click
                return;
            }

            base.OnClick(e);
        }

        public override Size CalculateSize(Graphics g)
        {
            Size acutalSize = base.CalculateSize(g);

            // Reserves the star's width plus a 5-pixel gap.
            acutalSize.Width += (castedStarImage.ImageSize.Width + 5);

            return acutalSize;
        }

        public bool IsMouseOverStarImage(Point newMouseLocation)
        {
            // Returns false when there is no image, which turns off every star hit test.
            if (castedStarImage.GetImage() != null)
            {
                return castedStarImage.ImageRect.Contains(newMouseLocation);
            }

            return false;
        }
    }
}
