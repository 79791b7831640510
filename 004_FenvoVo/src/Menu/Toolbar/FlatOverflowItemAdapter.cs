/*
 * Wraps a toolbar item so that it can appear as an entry in an overflow context menu. For a
 * FlatToolbarItem, the adapter copies its Click handlers and shares its dropdown, taking the
 * dropdown again when the item reports a new one. It also redraws the visible menu whenever the
 * item paints. Sizing and drawing are handed to the toolbar item, which is centred across the
 * menu's width, with an optional hover highlight and a submenu arrow drawn around it. For any
 * other ToolStripItem, drawing is skipped and sizing uses the base implementation.
 */
using Common;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;

namespace FenvoVo.Menu.Toolbar
{
    public class FlatOverflowItemAdapter : FlatContextMenuSubItem
    {
        #region members

        private ToolStripItem toolbarItem = null;
        /// <summary>
        /// Reverses the arrow direction that DrawSubMenuArrow would otherwise take from the
        /// right-to-left setting.
        /// </summary>
        private bool isFlipped;
        private InternalFlatContextMenu parentContextMenu;
        #endregion
        public override System.Drawing.Size MinImageSize
        {
            get { return new Size(0, 0); }
        }
        public ToolStripItem ToolbarItem
        {
            get 
            { 
                return toolbarItem; 
            }
            set
            {
                this.toolbarItem = value;
            }
        }
        public bool IsFlipped
        {
            get
            {
                return isFlipped;
            }
            set
            {
                isFlipped = value;
            }
        }


        #region Constructor
        /// <summary>
        /// toolBarItem is read for its size without a null check, so it must not be null. drop is
        /// the menu whose width is used to centre and highlight the entry.
        /// </summary>
        public FlatOverflowItemAdapter(ToolStripItem toolBarItem, InternalFlatContextMenu drop)
            : base()
        {
            this.toolbarItem = toolBarItem;
            parentContextMenu = drop;
            if (toolbarItem is FlatToolbarItem)
            {
                (toolbarItem as FlatToolbarItem).OnCreateDropDownMenuItem = onToolbarItemDropDownMenuCreation;
                EventUtils.CopyEvents(toolBarItem, this, "Click");
                // Painting the toolbar item in place invalidates the overflow menu, so the copy
                // drawn inside the menu does not go stale.
                toolbarItem.Paint += new PaintEventHandler(AdaptedItemPainted);
            }

            ContentPadding = new Padding(0, 0, 0, 0);
            SelectionPadding = new Padding(0, 0, 0, 0);
            // The minimum size is the toolbar item's size with 40 pixels of extra width. For
            // example, a 60x24 item gives a 100x24 minimum.
            _MinWidth = toolbarItem.Width + 40;
            _MinHeight = toolbarItem.Height;
            if (toolbarItem is FlatToolbarItem)
            {
                // The same dropdown object is shared, so the toolbar item's dropdown entries
                // become this entry's submenu.
                this.DropDown = ((FlatToolbarItem)toolbarItem).DropDown;
            }
        }
        #endregion

        #region Methods

        public void onToolbarItemDropDownMenuCreation()
        {
            this.DropDown = ((FlatToolbarItem)ToolbarItem).DropDown;
        }

        /// <summary>
        /// Invalidation is skipped when there is no menu or it is hidden.
        /// </summary>
        private void AdaptedItemPainted(object sender, PaintEventArgs e)
        {
            if (parentContextMenu != null && parentContextMenu.Visible)
            {
                parentContextMenu.Invalidate();
            }
        }
        public override void DrawMenuItem(Graphics g, bool isMouseHover, bool isRightToLeft, bool alwaysRenderTextLeftToRight,
            Color mouseHoverBackColor1, Color mouseHoverBackColor2, Color mouseHoverBorderColor, Color arrowColor)
        {
            // Entries that wrap anything other than a FlatToolbarItem draw nothing.
            if (!(toolbarItem is FlatToolbarItem))
            {
                return;
            }

            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Calculate needed size
            Size calculated = CalculateSize(g);

            // The highlight is drawn only for an enabled, Selectable item under the mouse. It
            // spans the parent menu's width, not the item's, inset 5 pixels on every side.
            if (isMouseHover && toolbarItem.Enabled && ((FlatToolbarItem)toolbarItem).Selectable)
            {
                DrawableMenuItem item = new DrawableMenuItem();
                item.ClientRect = new Rectangle(5, 5, parentContextMenu.Width - 10, Height - 10);
                item.MouseHoverBackColor1 = mouseHoverBackColor1;
                item.MouseHoverBackColor2 = mouseHoverBackColor2;
                item.MouseHoverBorderColor = mouseHoverBorderColor;
                MenuDrawer.DrawHoverEffects(g, item);
            }

            // Centres the toolbar item in the menu. For example, with a menu width of 200, a
            // calculated width of 80, an entry height of 30 and an item height of 24, the item is
            // drawn at x = 100 - 40 = 60 and y = 15 - 12 = 3.
            float width = calculated.Width;
            //Create a Draw Rectangle Centered in the Parent Rectangle

            Rectangle drawRect = new Rectangle((int)(parentContextMenu.Width / 2.0 - width / 2), Height / 2 - toolbarItem.Height / 2, (int)width, toolbarItem.Height);

            // Instruct the ToolBarItem to draw itself
            ((FlatToolbarItem)toolbarItem).DrawMenuItem(g, drawRect);

            // Draw arrow for DropDown
            DrawSubMenuArrow(g, isRightToLeft, arrowColor);
        }

        /// <summary>
        /// Uses the toolbar item's padded size, but forces the height to this entry's height and
        /// adds 30 to the width. For example, a padded width of 70 becomes 100.
        /// </summary>
        public override System.Drawing.Size CalculateSizeWithPaddingAndMargin(Graphics g)
        {
            Size size = new Size();
            if (toolbarItem is FlatToolbarItem)
            {
                size = ((FlatToolbarItem)toolbarItem).CalculateSizeWithPaddingAndMargin(g);
            }
            else
            {                
                size = base.CalculateSizeWithPaddingAndMargin(g);
            }

            size.Height = Height;
            size.Width += 30;
            return size;
        }

        /// <summary>
        /// Matches the padded version but without the extra width. DrawMenuItem uses this width to
        /// centre the item.
        /// </summary>
        public override System.Drawing.Size CalculateSize(Graphics g)
        {
            Size size = new Size();
            if (toolbarItem is FlatToolbarItem)
            {
                size = ((FlatToolbarItem)toolbarItem).CalculateSize(g);
            }
            else
            {
                size = base.CalculateSize(g);
            }

            size.Height = Height;
            return size;
        }
        /// <summary>
        /// The arrow is drawn only when the dropdown has entries and ShowArrow is set.
        /// </summary>
        protected override void DrawSubMenuArrow(Graphics g, bool isRightToLeft, Color arrowColor)
        {
            if (this.DropDown.Items.Count > 0 && ShowArrow)
            {
                // Which way should we flip
                bool flip = isRightToLeft;

                // The direction is isRightToLeft XOR IsFlipped. For example, right-to-left with
                // IsFlipped set draws the left-to-right arrow.
                if (IsFlipped)
                {
                    flip = !flip;
                }

                if (flip)
                {
                    DrawRightToLeftTriangle(10, g, arrowColor);
                }
                else
                {
                    DrawLeftToRightTriangle(10, g, arrowColor);
                }
            }
        }

        /// <summary>
        /// The tip sits paddingFromBorder + 1 pixels inside the right edge, at mid-height. The
        /// other two corners lie 4 pixels left and 4 pixels up or down, making a right-pointing
        /// triangle. For example, with Right = 200 and padding 10, the tip is at x 189 and the base
        /// at x 185.
        /// </summary>
        private void DrawLeftToRightTriangle(int paddingFromBorder, Graphics g, Color arrowColor)
        {
            Point zero = new Point();
            Point center = new Point();
            Point one = new Point();

            int x = ClientRect.Right - paddingFromBorder - 1;
            int y = (int)(ClientRect.Top + (ClientRect.Height / 2.0));
            center = new Point(x, y);
            zero = center;
            one = center;

            zero.Offset(-4, -4);
            one.Offset(-4, 4);
            using (SolidBrush b = new SolidBrush(arrowColor))
            {
                g.FillPolygon(b, new Point[] { zero, center, one });
            }
        }

        /// <summary>
        /// Mirrors the left-to-right arrow: the tip is paddingFromBorder pixels inside the left
        /// edge and the base is 4 pixels to its right, so the triangle points left.
        /// </summary>
        private void DrawRightToLeftTriangle(int paddingFromBorder, Graphics g, Color arrowColor)
        {
            Point zero = new Point();
            Point center = new Point();
            Point one = new Point();

            int x = ClientRect.Left + paddingFromBorder;
            int y = (int)(ClientRect.Top + (ClientRect.Height / 2.0));
            center = new Point(x, y);
            zero = center;
            one = center;

            zero.Offset(4, -4);
            one.Offset(4, 4);
            using (SolidBrush b = new SolidBrush(arrowColor))
            {
                g.FillPolygon(b, new Point[] { zero, center, one });
            }
        }
        #endregion
    }
}
