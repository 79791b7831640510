/*
 * Draws a remove image over a flat context menu entry and keeps presses on it away from the
 * entry's click. Each paint places the image. Mouse moves switch its hover state and show or hide
 * its tooltip. A mouse down over the image raises RemoveImageClick and skips the base press
 * handling. itemClicked and mouseLocation carry the press from OnMouseDown to OnClick, which drops
 * the click when the press was over the image.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Common.ServerLogger;
using ObtaRia;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;

namespace FenvoVo.Menu.ContextMenu
{
    /// <summary>
    /// Context menu entry that draws a remove image, as FlatToolBarItemWithRemoveOption does on the
    /// toolbar; a press on that image raises RemoveImageClick instead of the normal click.
    /// </summary>
    public class FlatContextMenuItemWithRemoveOption : FlatContextMenuSubItem
    {
        /// <summary>
        /// Raised from OnMouseDown with null event data.
        /// </summary>
        public EventHandler RemoveImageClick;

        private RemoveImage removeImage;

        public string RemoveOptionToolTipText { get; set; }

        private bool itemClicked;
        private Point mouseLocation;

        public FlatContextMenuItemWithRemoveOption()
            : base()
        {
            removeImage = new RemoveImage();
            removeImage.IdleImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent;
            removeImage.HoverImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_RemoveRecent_MouseEnter;
        }

        protected override void DrawMenuItemTextAndIcon(Graphics g, Rectangle clientRect, bool isMouseHover,
            bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color backColor1, Color backColor2, Color borderColor, Color arrowColor)
        {
            try
            {
                base.DrawMenuItemTextAndIcon(g, clientRect, isMouseHover, isRightToLeft, alwaysRenderTextLeftToRight,
                backColor1, backColor2, borderColor, arrowColor);

                // In right-to-left menus the image sits at a fixed offset near the left. Otherwise
                // it sits near the right and bottom edges: in an entry 200 wide and 24 high, a 12
                // by 12 image lands at (179, 7). The location is set only here, during painting.
                removeImage.ImageLocation = isRightToLeft ? new Point(10, 8) :
                    new Point(clientRect.Width - removeImage.ImageSize.Width - 9, clientRect.Height - removeImage.ImageSize.Height - 5);
                g.DrawImageUnscaledAndClipped(removeImage.GetImage(), removeImage.ImageRect);
            }
            catch (Exception ex)
            {
                // A drawing error is logged and not rethrown, so it does not leave the paint
                // handler.
                ServerLogger.Instance.LogError(ex);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            mouseLocation = e.Location;

            bool isOverOld = removeImage.IsMouseOver;
            removeImage.IsMouseOver = IsMouseOverRemoveImage(e.Location);
            if (isOverOld != removeImage.IsMouseOver)
            {
                // Repaints only when the hover state flips, not on every move.
                Invalidate();
            }

            if (removeImage.IsMouseOver)
            {
                CustomTextToolTip.Instance.ToolTipText = RemoveOptionToolTipText;
                // The tooltip is centred near the image's x and placed just above the entry's top,
                // converted from the parent menu's coordinates to the screen.
                ToolTipService.Instance.Show(CustomTextToolTip.Instance, this.Parent, this.Parent.PointToScreen(new Point(removeImage.ImageLocation.X - CustomTextToolTip.Instance.Width / 2 + 5,
                         this.Bounds.Y - CustomTextToolTip.Instance.Height)));
            }
            else
            {
                ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            mouseLocation = e.Location;

            itemClicked = true;

            if (IsMouseOverRemoveImage(e.Location))
            {
                if (RemoveImageClick != null)
                {
                    RemoveImageClick(this, null);
                }
                // Returning before the base call keeps a press on the image from being handled as
                // a press on the entry.
                return;
            }

            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            itemClicked = false;
        }

        protected override void OnClick(EventArgs e)
        {
            // A press on the remove image is not a click on the entry.
            if (itemClicked && IsMouseOverRemoveImage(mouseLocation))
            {
                return;
            }

            base.OnClick(e);
        }

        private bool IsMouseOverRemoveImage(Point newMouseLocation)
        {
            return removeImage.ImageRect.Contains(newMouseLocation);
        }
    }
}
