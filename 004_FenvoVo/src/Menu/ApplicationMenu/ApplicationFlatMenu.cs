/*
 * Draws a popup menu panel by hand and lays out application menu items in three areas: a left
 * column, a right column of header items with stacked sub-items, and a footer row of buttons.
 * Painting runs the layout first when recalculateposition is set, then the background, the
 * separators and the items. The layout fixes the control's own Size and, when GlobalFlags.IsArabic
 * is set, mirrors every rectangle horizontally. Mouse moves track the hovered item in the shared
 * field current. A left click runs that item, or its help-image handler, and then closes the
 * owner's drop-down.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using FenvoVo.Menu.FlatMenu;
using System.Drawing;
using System.ComponentModel;
using static FenvoVo.CustomMenu.Utilities;
using Common;
using FenvoVo.CustomMenu;
using FenvoVo.Menu.ApplicationMenu;
using ObtaRia;
using System.Drawing.Drawing2D;
using My.Resources;

namespace FenvoVo.Menu.ApplicationMenu
{
    /// <summary>
    /// Flat Menu which by default uses the existing Flat Menu Items, but, organizes them in a 
    /// different order/way.
    /// </summary>
    public class ApplicationFlatMenu : UserControl, IPainter
    {
        #region Variables

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Owner whose DropDown is closed after a click, so it must be non-null before any click
        /// reaches HidePopupMenu.
        /// </summary>
        private FlatMenuItem ownerMenu = null;
        /// <summary>
        /// Theme colours are read once in the constructor, so a theme change made after
        /// construction does not reach this instance.
        /// </summary>
        private Color borderColor;
        private Color menu_BackColor;
        private Color menu_SeparatorColor;        
        private Color menu_SubItem_MouseHover_BorderColor;
        private Color menu_SubItem_MouseHover_BackColor1;
        private Color menu_SubItem_MouseHover_BackColor2;

        private Color lastPagesBackColor;
        private Color lastPagesMenuBackColor;

        private Color closeSettingsRectBackColor1;
        private Color closeSettingsRectBackColor2;
        
        private Color subItemArrowColor;

        /// <summary>
        /// When true, the next paint recomputes every item rectangle; it is set on every visibility
        /// change.
        /// </summary>
        private bool recalculateposition = true;
        /// <summary>
        /// Hovered item, or a header's sub-item, found by hit-testing; null when the cursor is over
        /// nothing selectable.
        /// </summary>
        private GenericMenuItem current = null;
        private List<ApplicationMenuSubItem> menuItems;

        private Rectangle leftColumnRect;
        private Rectangle rightColumnRect;
        private Rectangle footerRowRect;

        private List<ApplicationMenuSubItem> leftColumnItems;
        private List<ApplicationMenuSubItem> rightColumnItems;
        private List<ApplicationMenuSubItem> footerRowItems;

        /// <summary>
        /// One background panel per right-column header, covering the space below it where its
        /// sub-items sit.
        /// </summary>
        private List<Rectangle> rightSubItemsRects;

        /// <summary>
        /// Sub-items that did not fit under their header; hit-testing and painting both skip them.
        /// </summary>
        private List<ApplicationMenuSubItem> itemsToRemove;

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets or Sets Menu Items.
        /// </summary>
        public List<ApplicationMenuSubItem> MenuItems
        {
            // Replacing the list does not by itself trigger a new layout; positions are recomputed
            // only when recalculateposition is set.
            get
            {
                return menuItems;
            }
            set
            {
                menuItems = value;
            }
        }

        #endregion

        #region Constructors / Destructors

        /// <summary>
        /// Creates a new instance of this control.
        /// </summary>
        /// <param name="ownerMenu">The owner MenuItem.</param>
        public ApplicationFlatMenu(FlatMenuItem ownerMenu)
        {
            // All lists are created before the theme is read so that no layout or paint method
            // sees a null list.
            DebugLogger.LogConstructor();

            leftColumnItems = new List<ApplicationMenuSubItem>();
            rightColumnItems = new List<ApplicationMenuSubItem>();
            footerRowItems = new List<ApplicationMenuSubItem>();
            rightSubItemsRects = new List<Rectangle>();
            itemsToRemove = new List<ApplicationMenuSubItem>();

            MenuItems = new List<ApplicationMenuSubItem>();

            this.borderColor = ObtaRia.Main.CurrentTheme.Menu_BorderColor;
            this.menu_BackColor = ObtaRia.Main.CurrentTheme.Menu_BackColor;
            this.menu_SeparatorColor = ObtaRia.Main.CurrentTheme.Menu_SeparatorColor;            
            this.menu_SubItem_MouseHover_BorderColor = ObtaRia.Main.CurrentTheme.Menu_SubItem_MouseHover_BorderColor;
            this.menu_SubItem_MouseHover_BackColor1 = ObtaRia.Main.CurrentTheme.Menu_SubItem_MouseHover_BackColor1;
            this.menu_SubItem_MouseHover_BackColor2 = ObtaRia.Main.CurrentTheme.Menu_SubItem_MouseHover_BackColor2;
            
            this.lastPagesBackColor = ObtaRia.Main.CurrentTheme.LastPagesBackColor;
            this.lastPagesMenuBackColor = ObtaRia.Main.CurrentTheme.LastPagesMenuBackColor;

            closeSettingsRectBackColor1 = ObtaRia.Main.CurrentTheme.CloseSettingsRectBackColor1;
            closeSettingsRectBackColor2 = ObtaRia.Main.CurrentTheme.CloseSettingsRectBackColor2;

            subItemArrowColor = ObtaRia.Main.CurrentTheme.MenuSubItemArrowColor;

            InitializeComponent();

            // Double buffering, painting only in WM_PAINT and user paint together remove
            // background erasing and flicker for this fully custom-drawn control.
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);

            this.ownerMenu = ownerMenu;
        }

        #endregion

        #region Methods visuals Methods overrides

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes sure the base control is disposed even if disposing the
            // components container throws.
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = Resources.STR_QUOTEWINDOW;
            this.MaximumSize = new System.Drawing.Size(900, 617);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Uses the control's RightToLeft property and is passed to each item's drawing, while
        /// layout mirroring depends on GlobalFlags.IsArabic instead.
        /// </summary>
        private bool isRightToLeft()
        {
            return RightToLeft == RightToLeft.Yes;
        }

        /// <summary>
        /// Hides the Popup Menu.
        /// </summary>
        private void HidePopupMenu()
        {
            ownerMenu.DropDown.Close();
        }

        /// <summary>
        /// Updates the current MenuItem.
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        private void UpdateCurrentMenuItem(int x, int y)
        {
            // Header sub-items are tested before the header itself, and a hit on a sub-item sets
            // current and returns at once. Otherwise the first top-level item that is selectable,
            // enabled and contains the point wins. When nothing matches, current becomes null.
            GenericMenuItem newCurrent = null;
            for (int i = 0; i < MenuItems.Count; i++)
            {
                GenericMenuItem menuItem = MenuItems[i];
                // If menu item has submenu items then check if cursor is on any of them
                if (menuItem is ApplicationMenuHeaderFlatMenuSubItem)
                {
                    // Headers are found with an is test here, so subclasses of the header type are
                    // included, unlike the exact type checks in DrawMenuItems and
                    // HandleRightToLeft.
                    foreach (ApplicationMenuSubItem subMenu in ((ApplicationMenuHeaderFlatMenuSubItem)menuItem).Items)
                    {
                        if (!itemsToRemove.Contains(subMenu))
                        {
                            Rectangle rect = subMenu.ClientRect;
                            if ((subMenu.Selectable) && (subMenu.Enabled) && (rect.Contains(x, y)))
                            {
                                current = subMenu;
                                return;
                            }
                        }
                    }
                }

                Rectangle itemClientRect = menuItem.ClientRect;
                if ((menuItem.Selectable) && (menuItem.Enabled) && (itemClientRect.Contains(x, y)))
                {
                    newCurrent = menuItem;
                    break;
                }
            }
            current = newCurrent;
        }

        #endregion

        #region Events

        /// <summary>
        /// Overrides OnVisibileChanged.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Hover is cleared and the layout is marked for recalculation each time the popup is
            // shown or hidden.
            recalculateposition = true;
            current = null;
        }

        /// <summary>
        /// Overrides OnMouseMove.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The previous item is kept so that its help-image hover flag can be cleared and a
            // full repaint requested only when the hovered item changes.
            base.OnMouseMove(e);

            GenericMenuItem previous = current;
            UpdateCurrentMenuItem(e.X, e.Y);

            if (null != previous && previous != current && previous.CustomPurposeImage != null)
            {
                previous.CustomPurposeImage.IsMouseOver = false;
            }

            // Update help icon hover state
            if (null != current && current.CustomPurposeImage != null)
            {
                // Only the help image's rectangle is invalidated for changes of the icon's hover
                // state; a change of hovered item repaints the whole control below.
                current.UpdateHelpIconState(e);
                Invalidate(current.CustomPurposeImage.ImageRect);
            }

            if (previous != current)
            {
                Invalidate();
            }
        }

        /// <summary>
        /// Overrides OnMouseDown.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // If help icon is clicked, execute the custom action and don't pass to base
            if (null != current && current.isMouseOverTheHelpImage)
            {
                // A press on the help image fires its handler with null arguments and returns
                // early, so base.OnMouseDown and the MouseDown event do not run for that press.
                if (current.OnCustomPurposeImageClickEvent != null)
                {
                    current.OnCustomPurposeImageClickEvent(current, null);
                }
                current.CustomPurposeImage.IsMouseOver = false;
                return;
            }

            base.OnMouseDown(e);
        }

        /// <summary>
        /// Overrides OnMouseClick.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Only an enabled hovered item reacts to a left click. The help image runs its
            // handler, anything else runs PerformClick, and in both cases the popup then closes.
            base.OnMouseClick(e);

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (null == current || !current.Enabled)
            {
                return;
            }

            if (current.CustomPurposeImage != null && current.isMouseOverTheHelpImage)
            {
                if (current.OnCustomPurposeImageClickEvent != null)
                {
                    current.OnCustomPurposeImageClickEvent(current, null);
                }
            }
            else
            {
                current.PerformClick();
            }

            HidePopupMenu();
        }

        /// <summary>
        /// Paints this control.  Implementation of IPainter method.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The actual drawing is in DoPaintMe, the IPainter entry point below.
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Layout runs before the zero-size check because RepositionMenuItems assigns this.Size. A
        /// control that starts at zero size therefore gets its real size during its first layout
        /// pass.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);            

            Graphics g = e.Graphics;
            if (recalculateposition)
            {                
                // Reposition individual MenuItems first                
                RepositionMenuItems(g);                
            }

            // Do not paint when control has no size
            if (ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
            {
                // Nothing is drawn for a zero width or height.
                return;
            }

            DrawBackGround(g);
            DrawMenuItems(g);
        }

        /// <summary>
        /// Fills the whole client area, paints the footer with a top-to-bottom gradient, and draws
        /// the outer border, the column divider and the footer's top edge. It then fills each
        /// right-column sub-item panel.
        /// </summary>
        private void DrawBackGround(Graphics g)
        {
            using (SolidBrush backBrush = new SolidBrush(menu_BackColor))
            {
                g.FillRectangle(backBrush, ClientRectangle);
            }

            using (LinearGradientBrush footerBackBrush = new LinearGradientBrush(new Point(footerRowRect.X, footerRowRect.Top), new Point(footerRowRect.X, footerRowRect.Bottom), closeSettingsRectBackColor1, closeSettingsRectBackColor2))
            {
                g.FillRectangle(footerBackBrush, footerRowRect);
            }

            // Paint borders
            using (Pen borderPen = new Pen(borderColor, 1))
            {                
                // Width and height are reduced by 1 so that the right and bottom border lines fall
                // inside the client area.
                g.DrawRectangle(borderPen, ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width - 1, ClientRectangle.Height - 1);

                // Center border
                if (GlobalFlags.IsArabic)
                {
                    // After mirroring, the right column sits at x = 0, so its Right edge is the
                    // divider between the columns. Without mirroring, the divider is the left
                    // column's Right edge.
                    g.DrawLine(borderPen, rightColumnRect.Right, 0, rightColumnRect.Right, footerRowRect.Top);
                    g.DrawLine(borderPen, 0, footerRowRect.Top, footerRowRect.Width, footerRowRect.Top);
                }
                else
                {
                    g.DrawLine(borderPen, leftColumnRect.Right, 0, leftColumnRect.Right, footerRowRect.Top);                               
                    g.DrawLine(borderPen, 0, footerRowRect.Top, footerRowRect.Width, footerRowRect.Top);
                }
            }

            // Paint right column sub item panels
            for (int i = 0; i < rightSubItemsRects.Count; i++)
            {
                using (SolidBrush lastPagesBackBrush = new SolidBrush(lastPagesMenuBackColor))
                {
                    g.FillRectangle(lastPagesBackBrush, rightSubItemsRects[i]);       
                }
            }
        }

        /// <summary>
        /// Separators are drawn as solid rectangles in the separator colour. Other items are drawn
        /// in full, followed by the sub-items of exact-type headers that were not hidden for lack
        /// of room.
        /// </summary>
        private void DrawMenuItems(Graphics g)
        {
            for (int i = 0; i < MenuItems.Count; i++)
            {
                ApplicationMenuSubItem menuItem = MenuItems[i];
                if (menuItem.Style == FlatMenuItemStyle.Separator)
                {
                    using (SolidBrush separatorBrush = new SolidBrush(menu_SeparatorColor))
                    {
                        g.FillRectangle(separatorBrush, menuItem.ClientRect);
                    }
                }
                else
                {
                    DrawMenuItem(g, menuItem);
                    if (menuItem.GetType() == typeof(ApplicationMenuHeaderFlatMenuSubItem))
                    {
                        foreach (ApplicationMenuSubItem subItem in ((ApplicationMenuHeaderFlatMenuSubItem)menuItem).Items)
                        {
                            if (!itemsToRemove.Contains(subItem))
                            {
                                DrawMenuItem(g, subItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paints passed in  MenuItem.
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <param name="item"></param>
        private void DrawMenuItem(Graphics g, ApplicationMenuSubItem item)
        {
            // Items whose back colour is Transparent get no fill, so the menu background shows
            // through.
            if (item.ItemBackColor != Color.Transparent)
            {
                using (SolidBrush backBrush = new SolidBrush(item.ItemBackColor))
                {
                    g.FillRectangle(backBrush, item.ClientRect);
                }
            }

            // The hovered item is drawn with the hover gradient and border; all others get false
            // for the hover flag and the same colours.
            if (item.Equals(current))
            {
                item.DrawMenuItem(g, item.ClientRect, true, this.isRightToLeft(), false, menu_SubItem_MouseHover_BackColor1, menu_SubItem_MouseHover_BackColor2, menu_SubItem_MouseHover_BorderColor, subItemArrowColor);
            }
            else
            {
                item.DrawMenuItem(g, item.ClientRect, false, this.isRightToLeft(), false, menu_SubItem_MouseHover_BackColor1, menu_SubItem_MouseHover_BackColor2, menu_SubItem_MouseHover_BorderColor, subItemArrowColor);
            }            
        }

        #region Position Methods

        /// <summary>
        /// The order matters. The right column needs the left column's width and item positions.
        /// The footer needs the left column's bottom and the right column's right edge. Sub-item
        /// stacking needs the footer top. Mirroring needs the final Width.
        /// </summary>
        private void RepositionMenuItems(Graphics g)
        {
            InitItemPositionLists();

            LeftColumnPositioning(g);
            RightColumnPositioning(g);
            FooterRowPositioning(g);
            RightColumnSubItemsPositioning();

            // The control is as wide as the footer, which spans both columns, and as tall as the
            // columns plus the 40-pixel footer.
            this.Size = new Size(footerRowRect.Width, footerRowRect.Bottom);

            CreateRightSubItemsRectangles();
            HandleRightToLeft();
        }

        /// <summary>
        /// Create local MenuItem lists for each column.
        /// </summary>
        private void InitItemPositionLists()
        {
            // Items are sorted by ItemPositioning. Any value other than Footer, Right or Left is
            // not placed by the layout.
            leftColumnItems = new List<ApplicationMenuSubItem>();
            rightColumnItems = new List<ApplicationMenuSubItem>();
            footerRowItems = new List<ApplicationMenuSubItem>();

            for (int i = 0; i < MenuItems.Count; i++)
            {
                ApplicationMenuSubItem item = MenuItems[i];

                switch (item.ItemPositioning)
                {
                    case ApplicationMenuSubItem.EnumItemPositioning.Footer:
                        footerRowItems.Add(item);
                        break;
                    case ApplicationMenuSubItem.EnumItemPositioning.Right:
                        rightColumnItems.Add(item);
                        break;
                    case ApplicationMenuSubItem.EnumItemPositioning.Left:
                        leftColumnItems.Add(item);
                        break;
                }
            }
        }

        /// <summary>
        /// Calculates the Left column position.
        /// </summary>
        /// <param name="g"></param>
        private void LeftColumnPositioning(Graphics g)
        {
            // Calculate Height of this control first (must be done before Right positioning!)
            int currentY = 5;
            // Each item is stacked at x = 5 with 10 pixels between items. For example, heights 30
            // and 40 place the items at y = 5 and y = 45 and leave currentY at 95. The column
            // height keeps that trailing spacing, and every item gets the widest width, at least
            // 20.
            int maxItemWidth = 20; // must be greater than 0

            for (int i = 0; i < leftColumnItems.Count; i++)
            {
                ApplicationMenuSubItem item = leftColumnItems[i];
                // A provisional 20-wide rectangle is set before sizing, and separators are then
                // forced to a height of 2 pixels.
                item.ClientRect = new Rectangle(5, currentY, 20, item.Height);
                item.CalculateSizeWithPaddingAndMargin(g);

                if (item.Style == FlatMenuItemStyle.Separator)
                {
                    item.Height = 2;
                }

                maxItemWidth = Math.Max(item.Width, maxItemWidth);

                currentY = currentY + item.Height + 10;
            }

            foreach (ApplicationMenuSubItem item in leftColumnItems)
            {
                item.Width = maxItemWidth;
            }

            leftColumnRect = new Rectangle(0, 0, 5 + maxItemWidth + 5, currentY);
        }

        /// <summary>
        /// Calculates the Right column position.
        /// </summary>
        /// <param name="g"></param>
        private void RightColumnPositioning(Graphics g)
        {
            // Calculate Height of this control first
            int currentY = 5;
            // Each right-column header is aligned vertically with a left-column item, and every
            // header gets the widest width, at least 20.
            int currentX = leftColumnRect.Right;
            int maxItemWidth = 20; // must be greater than 0

            for (int i = 0; i < rightColumnItems.Count; i++)
            {
                ApplicationMenuSubItem item = rightColumnItems[i];
                item.ClientRect = new Rectangle(currentX, currentY, 20, item.Height);
                item.CalculateSizeWithPaddingAndMargin(g);
                maxItemWidth = Math.Max(item.Width, maxItemWidth);

                if (i < rightColumnItems.Count - 1 && rightColumnItems.Count > 1)
                {
                    // Calculate next currentY bassed on number of left column items and align it with any/all Left column item(s).
                    int positionalIndex = (int)(Math.Floor((leftColumnItems.Count / (double)rightColumnItems.Count)) * (i + 1));
                    currentY = leftColumnItems[positionalIndex].Location.Y;
                }
            }

            foreach (ApplicationMenuSubItem item in rightColumnItems)
            {
                item.Width = maxItemWidth;
            }

            // The right column starts one pixel past the left column and shares its height.
            rightColumnRect = new Rectangle(leftColumnRect.Right + 1, 0, maxItemWidth, leftColumnRect.Height);
        }

        /// <summary>
        /// Calculates the Footer row position.
        /// </summary>
        /// <param name="g"></param>
        private void FooterRowPositioning(Graphics g)
        {
            // Footer items are sized first, then placed from the right edge leftward, each
            // vertically centred in the 40-pixel row with 10 pixels between them. For example, a
            // footer 400 wide with item widths 80 and 60 places them at x = 315 and x = 245.
            footerRowRect = new Rectangle(0, leftColumnRect.Bottom, rightColumnRect.Right, 40);

            int currentX = footerRowRect.Width - 5;
            int currentY = footerRowRect.Location.Y;

            for (int i = 0; i < footerRowItems.Count; i++)
            {
                ApplicationMenuSubItem item = footerRowItems[i];
                item.CalculateSizeWithPaddingAndMargin(g);
                item.ClientRect = new Rectangle(currentX - item.Width, currentY + (footerRowRect.Height / 2 - item.Height / 2), item.Width, item.Height);
                currentX = item.Location.X - 10;
            }

        }

        /// <summary>
        /// Calculates the right column items sub positioning.
        /// </summary>
        private void RightColumnSubItemsPositioning()
        {
            // The cast means every Right-positioned item must be an
            // ApplicationMenuHeaderFlatMenuSubItem.
            for (int i = 0; i < rightColumnItems.Count; i++)
            {
                ApplicationMenuHeaderFlatMenuSubItem item = (ApplicationMenuHeaderFlatMenuSubItem)rightColumnItems[i];

                // Sub-items may extend down to the next header's top, or to the footer top for the
                // last header.
                int rightColumnHeight = rightColumnItems.Count > i + 1 ? rightColumnItems[i + 1].ClientRect.Top : footerRowRect.Top;

                // Sub-items take the header's x, width and height rather than their own. They
                // stack 10 pixels apart from 10 pixels below the header.
                int currentY = item.ClientRect.Bottom + 10;

                foreach (ApplicationMenuSubItem subItem in item.Items)
                {
                    // A sub-item fits only if at least 6 pixels remain below it. With header
                    // bottom 50, height 30 and limit 200, sub-items land at y = 60, 100 and 140,
                    // and the fourth is hidden because 200 - 210 is not greater than 5. Because
                    // currentY does not advance after a skip, every later sub-item under that
                    // header is hidden too.
                    if (rightColumnHeight - (currentY + item.ClientRect.Height) <= 5) // add 5 as a bottom spacing to the right column items
                    {
                        // Not enough room, this item is skipped when hit-testing and painting
                        if (!itemsToRemove.Contains(subItem))
                        {
                            itemsToRemove.Add(subItem);
                        }
                    }
                    else
                    {
                        subItem.ClientRect = new Rectangle(item.Location.X, currentY, item.ClientRect.Width, item.ClientRect.Height);
                        currentY = currentY + item.ClientRect.Height + 10;
                    }
                }
            }
        }

        private void CreateRightSubItemsRectangles()
        {
            // Each panel runs from a header's bottom to the next header's top, and the last one
            // runs to the footer top. They start at the right column's left edge and are one pixel
            // narrower than the column.
            rightSubItemsRects = new List<Rectangle>();

            for (int i = 1; i < rightColumnItems.Count; i++)
            {
                int currentColumnBottom = rightColumnItems[i - 1].ClientRect.Bottom;
                rightSubItemsRects.Add(new Rectangle(rightColumnRect.Left, currentColumnBottom, rightColumnRect.Width - 1, rightColumnItems[i].ClientRect.Top - currentColumnBottom));
            }

            if (rightColumnItems.Count > 0)
            {
                int lastItemBottom = rightColumnItems[rightColumnItems.Count - 1].ClientRect.Bottom;
                rightSubItemsRects.Add(new Rectangle(rightColumnRect.Left, lastItemBottom, rightColumnRect.Width - 1, footerRowRect.Top - lastItemBottom));
            }
        }

        /// <summary>
        /// Handles the RightToLeft support.
        /// </summary>
        private void HandleRightToLeft()
        {
            // Every rectangle is mirrored with x' = Width - width - x. For example, a 100-wide
            // item at x = 5 in a 400-wide control moves to x = 295. Sub-item panels are mirrored
            // with DrawingUtils.rtl against the client rectangle instead.
            if (GlobalFlags.IsArabic)
            {
                leftColumnRect.Location = new Point(this.Width - leftColumnRect.Size.Width - leftColumnRect.Location.X, leftColumnRect.Location.Y);
                rightColumnRect.Location = new Point(this.Width - rightColumnRect.Size.Width - rightColumnRect.Location.X, rightColumnRect.Location.Y);
                footerRowRect.Location = new Point(this.Width - footerRowRect.Size.Width - footerRowRect.Location.X, footerRowRect.Location.Y);

                for (int i = 0; i < rightSubItemsRects.Count; i++)
                {
                    rightSubItemsRects[i] = DrawingUtils.rtl(GlobalFlags.IsArabic, rightSubItemsRects[i], ClientRectangle);
                }

                foreach (ApplicationMenuSubItem item in MenuItems)
                {
                    item.Location = new Point(this.Width - item.ClientRect.Width - item.Location.X, item.Location.Y);

                    // Only exact-type headers have their sub-items mirrored, which matches the
                    // type check used when painting them.
                    if (item.GetType() == typeof(ApplicationMenuHeaderFlatMenuSubItem))
                    {
                        foreach (ApplicationMenuSubItem subItem in ((ApplicationMenuHeaderFlatMenuSubItem)item).Items)
                        {
                            subItem.Location = new Point(this.Width - subItem.ClientRect.Width - subItem.Location.X, subItem.Location.Y);
                        }
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
