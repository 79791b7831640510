/*
 * Draws a scrolling list of autocomplete items at a fixed row height and reports left clicks on a
 * row. Row i spans from i*ItemHeight to (i+1)*ItemHeight in content space, and the scroll offset
 * is subtracted to place it on screen. Setting VisibleItems resizes the scroll bar and repaints.
 * Setting FocussedItemIndex clamps the index, scrolls that row into view and repaints. A click
 * maps its Y position to a row, focusses that row and raises ItemSelected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoVo.CustomControls;

namespace FenvoVo.AutoCompleteMenu
{
    /// <summary>
    /// The list inside the drop-down: draws the visible items, marks the focussed one with a
    /// gradient and a border, and scrolls with the themed vertical scroll bar.
    /// </summary>
    public class AutocompleteListView : UserControl
    {
        private readonly StandaloneVCustomScrollBar scrollBar;
        private List<AutocompleteItem> visibleItems = new List<AutocompleteItem>();
        /// <summary>
        /// -1 means that no item is focussed.
        /// </summary>
        private int focussedItemIndex = -1;
        private int itemHeight = 18;

        public event EventHandler ItemSelected;

        public AutocompleteListView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            // Because the list is not selectable, clicking it does not take the keyboard focus
            // away from the control that drives it.
            SetStyle(ControlStyles.Selectable, false);
            scrollBar = new StandaloneVCustomScrollBar();
            scrollBar.Dock = DockStyle.Right;
            scrollBar.Width = SystemInformation.VerticalScrollBarWidth;
            scrollBar.Visible = false;
            // Scrolling only changes ScrollOffset, which OnPaint reads, so a repaint is all that
            // scrolling needs.
            scrollBar.ValueChanged += (sender, e) => Invalidate();
            Controls.Add(scrollBar);
        }

        public int ItemHeight
        {
            get { return itemHeight; }
            set { itemHeight = value; }
        }

        public int LeftPadding { get; set; }
        public ImageList ImageList { get; set; }
        public Color SelectedItemBorderColor { get; set; }
        public Color SelectedItemBackColor1 { get; set; }
        public Color SelectedItemBackColor2 { get; set; }

        public StandaloneVCustomScrollBar getCustomScrollBar()
        {
            return scrollBar;
        }

        public List<AutocompleteItem> VisibleItems
        {
            get { return visibleItems; }
            set
            {
                visibleItems = value;
                UpdateScrollBar();
                Invalidate();
            }
        }

        public int FocussedItemIndex
        {
            get { return focussedItemIndex; }
            set
            {
                // Clamped to the range -1 to Count-1. With 5 items, 7 becomes 4 and -3 becomes -1.
                // On an empty list every value becomes -1.
                focussedItemIndex = Math.Max(-1, Math.Min(value, visibleItems.Count - 1));
                EnsureFocussedVisible();
                Invalidate();
            }
        }

        public AutocompleteItem FocussedItem
        {
            get { return focussedItemIndex >= 0 && focussedItemIndex < visibleItems.Count ? visibleItems[focussedItemIndex] : null; }
        }

        private int ScrollOffset
        {
            // While the bar is hidden the rows are never offset, whatever value the bar still
            // holds.
            get { return scrollBar.Visible ? scrollBar.ScrollValue : 0; }
        }

        private void UpdateScrollBar()
        {
            int contentHeight = visibleItems.Count * itemHeight;
            // The bar shows only when all rows together are taller than the client area. For
            // example, 12 rows of 18 pixels make 216, so a 200-pixel list scrolls.
            scrollBar.Visible = contentHeight > ClientSize.Height;
            // The client height passed is at least 1 even when the control has no height.
            scrollBar.SetScrollValues(0, contentHeight, 0, Math.Max(1, ClientSize.Height), itemHeight);
        }

        private void EnsureFocussedVisible()
        {
            if (!scrollBar.Visible || focussedItemIndex < 0)
                return;

            // Scrolls the smallest distance needed: a row above the view moves to the top edge, a
            // row below it moves to the bottom edge. With 18-pixel rows, a 200-pixel view at value
            // 0 and index 12, top is 216, and 234 > 200 sets the value to 34.
            int top = focussedItemIndex * itemHeight;
            if (top < scrollBar.ScrollValue)
                scrollBar.ScrollValue = top;
            else if (top + itemHeight > scrollBar.ScrollValue + ClientSize.Height)
                scrollBar.ScrollValue = top + itemHeight - ClientSize.Height;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateScrollBar();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Sign limits each wheel event to one row whatever the delta. A positive delta lowers
            // the value, moving the view up.
            if (scrollBar.Visible)
                scrollBar.ScrollValue -= Math.Sign(e.Delta) * itemHeight;
            base.OnMouseWheel(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left)
                return;

            // Converts the pointer position to a row in content space. At Y 10 with offset 34, (10
            // + 34) / 18 gives row 2.
            int index = (e.Y + ScrollOffset) / itemHeight;
            if (index < 0 || index >= visibleItems.Count)
                return;

            FocussedItemIndex = index;
            if (ItemSelected != null)
                ItemSelected(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            // Text and highlight stop short of the scroll bar when it is shown.
            int width = ClientSize.Width - (scrollBar.Visible ? scrollBar.Width : 0);
            // Starts at the first row that is at least partly in view. The loop breaks once a
            // row's top falls below the client area.
            int first = ScrollOffset / itemHeight;
            for (int i = first; i < visibleItems.Count; i++)
            {
                var rect = new Rectangle(0, i * itemHeight - ScrollOffset, width, itemHeight);
                if (rect.Top > ClientSize.Height)
                    break;

                var item = visibleItems[i];
                if (i == focussedItemIndex)
                {
                    using (var brush = new LinearGradientBrush(rect, SelectedItemBackColor1, SelectedItemBackColor2, LinearGradientMode.Vertical))
                        e.Graphics.FillRectangle(brush, rect);
                    using (var pen = new Pen(SelectedItemBorderColor))
                        e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                }

                // LeftPadding is taken off both sides of the text.
                var textRect = new Rectangle(rect.X + LeftPadding, rect.Y, rect.Width - 2 * LeftPadding, rect.Height);
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
                if (RightToLeft == RightToLeft.Yes)
                    flags |= TextFormatFlags.Right | TextFormatFlags.RightToLeft;
                // An item with its own font overrides the list's font for that row only.
                var font = item.CustomFont != null ? item.CustomFont.Font : Font;
                TextRenderer.DrawText(e.Graphics, item.MenuText, font, textRect, ForeColor, flags);
            }
        }
    }
}
