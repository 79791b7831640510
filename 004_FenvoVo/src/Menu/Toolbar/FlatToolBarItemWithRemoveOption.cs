/*
 * A toolbar dropdown entry that also draws a small remove icon inside its bounds and handles
 * presses on that icon apart from the entry itself. Painting places the icon after the base
 * content. Mouse moves switch the icon's hover state and show or hide a tooltip above it. A press
 * on the icon raises RemoveImageClick in place of the normal press handling. A flag set on mouse
 * down and cleared on mouse up, together with the last pointer position, lets OnClick drop the
 * click that would otherwise follow a press on the icon.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.CustomControls;
using Common.ServerLogger;
using ObtaRia;
using FenvoVo.ToolTips;

namespace FenvoVo.Menu.Toolbar
{
    public class FlatToolBarItemWithRemoveOption : FlatToolbarSubItem
    {
        #region Events

        /// <summary>
        /// This is a public delegate field rather than an event. When the icon is pressed, it is
        /// invoked with this item as sender and null EventArgs.
        /// </summary>
        public EventHandler RemoveImageClick;
        #endregion
        #region Members

        private RemoveImage removeImage;

        private string removeOptionToolTipText;
        public string RemoveOptionToolTipText
        {
            get { return removeOptionToolTipText; }
            set { removeOptionToolTipText = value; }
        }

        private bool toolbarItemClicked;
        private Point mouseLocation;
        #endregion

        #region Constructor
        public FlatToolBarItemWithRemoveOption()
            : base()
        {
            removeImage = new RemoveImage();
            removeImage.IdleImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent;
            removeImage.HoverImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent_MouseEnter;
        }
        #endregion
        #region Methods
        protected override void DrawMenuItemTextAndIcon(Graphics g, Rectangle clientRect, bool isMouseHover,
            bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color backColor1, Color backColor2, Color borderColor, Color arrowColor)
        {
            try
            {
                base.DrawMenuItemTextAndIcon(g, clientRect, isMouseHover, isRightToLeft, alwaysRenderTextLeftToRight,
                backColor1, backColor2, borderColor, arrowColor);

                // The icon location is recomputed on every paint, so hit tests use the position
                // from the latest draw. Right-to-left uses a fixed (10,8). Otherwise the icon sits
                // at the bottom right: a 200x30 area and a 12x12 icon give (179,13).
                removeImage.ImageLocation = isRightToLeft ? new Point(10, 8) :
                    new Point(clientRect.Width - removeImage.ImageSize.Width - 9, clientRect.Height - removeImage.ImageSize.Height - 5);
                g.DrawImageUnscaledAndClipped(removeImage.GetImage(), removeImage.ImageRect);
            }
            catch (Exception ex)
            {
                // Any exception while drawing is logged to ServerLogger and not rethrown, so
                // painting continues.
                ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            mouseLocation = e.Location;

            // The item is repainted only when the hover state over the icon actually flips, not on
            // every move.
            bool isOverOld = removeImage.IsMouseOver;
            removeImage.IsMouseOver = IsMouseOverRemoveImage(e.Location);
            if (isOverOld != removeImage.IsMouseOver)
            {
                Invalidate();
            }

            if (removeImage.IsMouseOver)
            {
                CustomTextToolTip.Instance.ToolTipText = RemoveOptionToolTipText;
                // The tooltip's x is the icon's left edge, minus half the tooltip width, plus 5.
                // Its y is the item's top minus the tooltip height, which places it above the
                // item. Both are converted to screen coordinates through Parent.
                ToolTipService.Instance.Show(CustomTextToolTip.Instance, this.Parent, this.Parent.PointToScreen(new Point(removeImage.ImageLocation.X - CustomTextToolTip.Instance.Width / 2 +5,
                         this.Bounds.Y - CustomTextToolTip.Instance.Height)));
            }
            else if (!removeImage.IsMouseOver)
            {
                ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
            }
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            mouseLocation = e.Location;

            // Set on every press and cleared in OnMouseUp. OnClick reads it to tell a click that
            // follows a press from other clicks.
            toolbarItemClicked = true;

            // A press on the icon raises RemoveImageClick and returns before base.OnMouseDown, so
            // the entry's own press handling does not run.
            if (IsMouseOverRemoveImage(e.Location))
            {
                if (RemoveImageClick != null)
                {
                    RemoveImageClick(this, null);
                }

                return;
            }

            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            toolbarItemClicked = false;
        }
        protected override void OnClick(EventArgs e)
        {
            //To prevent to fire the Click Event of the
            //base "FlatToolbarItem".
            //Click Event Will be fired when OnMouseUp
            //event is handeled in the base "GenericDropDownButton
            //However, The mouse location will reset to -1,-1 when
            //DropDown is Displayed. In such case, the remove
            //image will shows its hover image even the mouse
            //is still over it, and this will lead the click event
            //to be fired incorrectly.
            if (toolbarItemClicked && IsMouseOverRemoveImage(mouseLocation))
            {
                return;
            }

            base.OnClick(e);
        }
        private bool IsMouseOverRemoveImage(Point newMouseLocation)
        {
            // Tests against the icon rectangle from the most recent paint.
            return removeImage.ImageRect.Contains(newMouseLocation);
        }
        #endregion
    }
}
