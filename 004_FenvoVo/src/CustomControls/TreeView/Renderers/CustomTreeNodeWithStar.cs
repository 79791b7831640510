/*
 * Extends the tree node with a star image drawn at the node's lower right corner, and the star
 * acts as its own click target. IsStarImageActivated keeps the node's active state in step with
 * the star. Mouse enter and leave mark the star as hovered, and mouse moves track whether the
 * pointer is over an inactive star, then repaint. Clicks inside the star raise
 * OnStarImageClickEvent instead of going through the node's normal click handling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo.CustomControls.TreeView.Renderers
{
    public class CustomTreeNodeWithStar : CustomTreeNode
    {
        #region Fields

        private StarImage starImage;
        public EventHandler OnStarImageClickEvent;
        private bool isStarImageActivated;
        private bool isHoveringInactiveStar;
        private Point lastClickLocation;

        #endregion

        #region Properties

        public bool IsStarImageActivated
        {
            get => isStarImageActivated;
            // Setting this also updates the star's IsActive, so the star chooses between its
            // active and inactive image from this value.
            set
            {
                isStarImageActivated = value;
                starImage.IsActive = isStarImageActivated;
            }
        }

        #endregion

        #region C'tor

        public CustomTreeNodeWithStar()
        {
            Utils.ValidateWindow();
            starImage = new StarImage();
            starImage.ActiveImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Favorite_Selected;
            starImage.InactiveImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_TechnicalDrawings_Favorite_UnSelected;
            HasStar = true;
        }

        #endregion

        protected override void DrawNode(Graphics g)
        {
            // After the base drawing, the star is placed 5 pixels in from the right edge and 4 up
            // from the bottom. For a 200x24 client rectangle at (0,0) and a 16x16 image, it lands
            // at (179, 4).
            base.DrawNode(g);

            // the star:
            starImage.ImageLocation = new Point(ClientRectangle.X + ClientRectangle.Width - starImage.ImageSize.Width - 5, ClientRectangle.Y + ClientRectangle.Height - starImage.ImageSize.Height - 4);
            Image currentStarImage = starImage.GetImage();
            if (currentStarImage != null)
            {
                // An active star gets 0 while IsMouseOver is set, and that flag follows the
                // pointer entering the whole node. An inactive star gets 0 only while the pointer
                // is inside the star itself. Every other case passes .75 to drawAlphaImage.
                float Op = 0;
                if (starImage.IsActive)
                {
                    if (starImage.IsMouseOver)
                    {
                        Op = 0;
                    }
                    else
                    {
                        Op = .75f;
                    }
                }
                else
                {
                    if (isHoveringInactiveStar)
                        Op = 0;
                    else
                        Op = .75f;
                }
                Common.DrawingUtils.drawAlphaImage(g, currentStarImage, starImage.ImageRect, Op);
            }
        }

        #region Mouse events

        protected internal override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
            starImage.IsMouseOver = true;
        }

        protected internal override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            starImage.IsMouseOver = false;
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // The flag is recomputed on every move and followed by Invalidate, so the node
            // repaints with each pointer movement even when the flag does not change.
            if (starImage.GetImage() != null && !starImage.IsActive && IsMouseOverStarImage(e.Location))
            {
                isHoveringInactiveStar = true;
            }
            else
            {
                isHoveringInactiveStar = false;
            }
            Invalidate();
        }
        public bool IsMouseOverStarImage(Point newMouseLocation)
        {
            // Hit-tests against ImageRect, whose location is set in DrawNode, so the test follows
            // the star position from the most recent paint.
            if (starImage.ImageRect.Contains(newMouseLocation))
            {
                return true;
            }
            return false;
        }

        protected internal override void OnMouseClick(MouseEventArgs e)
        {
            lastClickLocation = e.Location;
            // A click on the star raises the handler with this node as sender and returns without
            // calling the base, so it does not count as a click on the node itself.
            if (IsMouseOverStarImage(lastClickLocation))
            {
                if (OnStarImageClickEvent != null)
                    OnStarImageClickEvent(this, e);
                return;
            }
            else
            {
                base.OnMouseClick(e);
            }
        }
        #endregion
    }
}
