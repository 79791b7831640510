/*
 * A toolbar item made of child toolbar items laid out side by side in one row. The child
 * collection's added and removed callbacks clear each child's margin and padding and subscribe or
 * unsubscribe its TextChanged, so a text change repaints the composite. Drawing walks the children
 * from left to right, offsets each by the widths before it, mirrors the layout for right-to-left,
 * and records the total width and tallest height. CalculateSize gives the same sum and maximum
 * from each child's padded size. Native double-clicks and TriggerDoubleClick both raise
 * DoubleClickRequested.
 */
using System;
using Common;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.Menu.Controls;
using FenvoVo.MovableToolbar;

namespace FenvoVo.Menu.Toolbar
{
    /// <summary>
    /// FlatToolbarComplexItem repesents an item in the main menu toolbar
    /// it's a composition of other valid toolbar items like: combos, buttons, ...
    /// </summary>
    public class FlatToolbarComplexItem : FlatToolbarItem
    {
        #region Member

        private System.ComponentModel.Container components = null;
        public event DoubleClickEventHandler DoubleClickRequested;
        /// <summary>
        /// Starts true and is cleared at the end of the first DrawMenuItemTextAndIcon call, so the
        /// block guarded by it runs on the first draw only.
        /// </summary>
        private bool doPaint = true;
        
        private FlatToolbarItemsCollection items;
        public FlatToolbarItemsCollection Items
        {
            get { return items; }
        }
        #endregion

        #region Disposable Members

        protected override void Dispose(bool disposing)
        {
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
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public FlatToolbarComplexItem()
            : base()
        {
            items = new FlatToolbarItemsCollection();
            items.ItemAdded += new EventHandler(ItemAdded);
            items.ItemRemoved += new EventHandler(ItemRemoved);

            Margin = Padding.Empty;
            Padding = Padding.Empty;
        }
        #endregion

        #region Methods

        protected override void DrawMenuItemTextAndIcon(Graphics g, Rectangle clientRect, bool isMouseHover,
            bool isRightToLeft, bool alwaysRenderTextLeftToRight, Color backColor1, Color backColor2, Color mouseHoverBorderColor, Color arrowColor)
        {
                int offset = 0;
                int sumWidth = 0;
                int maxHeight = 0;

                if (isMouseHover)
                {
                    // The hover background appears only when the item is selectable or owns menu
                    // items, and it is inset by the selection padding.
                    if (Selectable || MenuItems.Count() > 0)
                    {
                        DrawingUtils.DrawGradientColoredHover(g, clientRect, backColor1, backColor2, mouseHoverBorderColor, 5, SelectionPadding.Left, SelectionPadding.Right, SelectionPadding.Top, SelectionPadding.Bottom);
                    }
                }

                foreach (FlatToolbarItem item in Items.Elements)
                {
                    if (doPaint)
                    {
                        // Children are placed by cumulative width. With clientRect.X 10 and
                        // children 30 and 40 wide, they land at x 10 and x 40; DrawingUtils.rtl
                        // then repositions each rectangle for right-to-left.
                        Rectangle drawingRect = new Rectangle(clientRect.X + offset, clientRect.Y, item.Width, item.Height);
                        drawingRect = DrawingUtils.rtl(isRightToLeft, drawingRect, clientRect);
                        item.DrawMenuItem(g, drawingRect, false, isRightToLeft, alwaysRenderTextLeftToRight, backColor1, backColor2, mouseHoverBorderColor, arrowColor);
                    }
                    var calcItemRect = new Rectangle(clientRect.X + offset, clientRect.Y, item.Width, item.Height);
                    calcItemRect = DrawingUtils.rtl(isRightToLeft, calcItemRect, clientRect);
                    item.DrawMenuItem(g, calcItemRect, false, isRightToLeft, alwaysRenderTextLeftToRight, backColor1, backColor2, mouseHoverBorderColor, arrowColor);
                    offset += item.Width;

                    sumWidth += item.Width;
                    maxHeight = Math.Max(maxHeight, item.Height);
                }

                doPaint = false;
                // Hands the row's summed width and tallest height to the base. Children of 30x26
                // and 40x22 give 70x26, and no children give 0x0.
                SetCalculatedSizeWithMinValuesIncluded(new Size(sumWidth, maxHeight));

        }

        public override System.Drawing.Size CalculateSize(System.Drawing.Graphics g)
        {
            int sumWidth = 0;
            int maxHeight = 0;

            // Each element is cast to FlatToolbarItem, so any other element type throws
            // InvalidCastException. Unlike drawing, this uses each child's padded and margined
            // size.
            foreach (object item in Items.Elements)
            {
                Size s = ((FlatToolbarItem)item).CalculateSizeWithPaddingAndMargin(g);
                sumWidth += s.Width;
                maxHeight = Math.Max(maxHeight, s.Height);
            }
            return new Size(sumWidth, maxHeight);
        }

        public FlatToolbarItem GetItemAt(int itemIndex)
        {
            // The cast requires that the element at itemIndex is a FlatToolbarItem.
            return (FlatToolbarItem)Items.GetAt(itemIndex);
        }

        public void TriggerDoubleClick()
        {
            if (DoubleClickRequested != null)
            {
                // Raises the same event as a real double-click, but with fresh empty EventArgs.
                DoubleClickRequested(this, new EventArgs());
            }
        }
        public void TriggerClick()
        {
            PerformClick();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            // The base double-click handling runs before DoubleClickRequested is raised.
            base.OnDoubleClick(e);
            if (DoubleClickRequested != null)
            {
                DoubleClickRequested(this, e);
            }
        }

        #region Callbacks

        /// <summary>
        /// The sender is the child that was added. Clearing its margin and padding lets children
        /// sit flush against each other in the row.
        /// </summary>
        private void ItemAdded(object sender, EventArgs e)
        {
            ((FlatToolbarItem)sender).Margin = System.Windows.Forms.Padding.Empty;
            ((FlatToolbarItem)sender).Padding = System.Windows.Forms.Padding.Empty;
            ((FlatToolbarItem)sender).TextChanged += new EventHandler(ItemPainted);
        }

        private void ItemRemoved(object sender, EventArgs e)
        {
            ((FlatToolbarItem)sender).TextChanged -= new EventHandler(ItemPainted);
        }

        private void ItemPainted(object sender, EventArgs e)
        {
            //Some times the text for the containing menus have been changed
            //so we need to repaint the toolbar to show the new text
            Invalidate();
        }
        #endregion
        #endregion

        #region Embedded Types
        public delegate void DoubleClickEventHandler(object sender, EventArgs args);
        #endregion
    }
}
