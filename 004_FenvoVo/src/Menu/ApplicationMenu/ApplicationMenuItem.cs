using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.ApplicationMenu;

namespace FenvoVo.Menu.ApplicationMenu
{
    /// <summary>
    /// Menu item control which creates ApplicationFlatMenu as its popup.
    /// </summary>
    public class ApplicationMenuItem : FlatMenuItem
    {
        #region Variables

        private ApplicationFlatMenu popup;
        private ApplicationMenuContainer popHost;        
        private ToolStripDropDown dropDown;

        #endregion

        #region Methods

        /// <summary>
        /// Items added to this list are laid out by the popup the next time it paints.
        /// </summary>
        public virtual List<ApplicationMenuSubItem> ApplicationMenuItems
        {
            get
            {
                return popup.MenuItems;
            }
        }

        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// Creates a new instance of this control.
        /// </summary>
        public ApplicationMenuItem()
        {
            DebugLogger.LogConstructor();

            // The drop-down is marked as created before DropDown is swapped for the custom
            // ToolStripDropDown below.
            MenuItems.setDropDownAsCreated();

            popup = new ApplicationFlatMenu(this);
            popup.Dock = DockStyle.Fill;
            // The menu sets its own size during layout; this handler makes the host and drop-down
            // follow it.
            popup.SizeChanged += new EventHandler(OnPopupSizeChanged);            

            popHost = new ApplicationMenuContainer(popup);            
            dropDown = new ToolStripDropDown();
            DropDown = dropDown;

            dropDown.AutoSize = false;            
            dropDown.Padding = Padding.Empty;
            dropDown.Margin = Padding.Empty;
            
            dropDown.Items.Add(popHost);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Overrides OnClick.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick(EventArgs e)
        {
            // Clicking only repaints the popup and does not call the base click.
            popup.Refresh();
        }

        /// <summary>
        /// Overrides OnPaint.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Common.DrawingUtils.paintMe(this, e);
        }

        public override void DoPaintMe(PaintEventArgs e)
        {
            // Picture      
            if (IsMouseHover)
            {
                e.Graphics.DrawImageUnscaledAndClipped(ItemHoverImage, new Rectangle(Width / 2 - (Image.Width / 2), (Height / 2) - (ItemHoverImage.Height / 2) - 1, ItemImage.Width, ItemImage.Height));
            }
            else
            {
                e.Graphics.DrawImageUnscaledAndClipped(Image, new Rectangle(Width / 2 - (Image.Width / 2), (Height / 2) - (Image.Height / 2) - 1, Image.Width, Image.Height));
            }

            // The item resizes itself to its image plus 20 by 10 pixels during painting, so the
            // size takes effect only after the first paint. Written only on change: Mono's
            // ToolStripItem invalidates on every Width/Height write, which would paint again.
            if (Width != Image.Width + 20)
                Width = Image.Width + 20;
            if (Height != Image.Height + 10)
                Height = Image.Height + 10;
        }

        private void OnPopupSizeChanged(object sender, EventArgs e)
        {
            // RightToLeft is copied when the popup resizes, so it is applied before the invalidate
            // repaints the popup.
            popup.RightToLeft = RightToLeft;
            popup.Invalidate();

            // The host and drop-down must match the popup size exactly since none of them
            // auto-size.
            popHost.Width = popup.Width;
            popHost.Height = popup.Height;

            DropDown.Width = popup.Width;
            DropDown.Height = popup.Height;
        }

        #endregion
    }
}
