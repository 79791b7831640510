/*
 * Offers completions while the user types in a TickerChartTextBox. AutocompleteMenu listens to the
 * box's TextChanged event, finds the word fragment left of the caret, and has AutocompleteListView
 * filter its items through each AutocompleteItem.Compare. It then shows the list as a drop-down
 * under the fragment. It registers itself on the box, so the box's key handler offers keys to
 * ProcessKey first. A chosen item, by key or click, replaces the fragment through the box's
 * InsertText and raises Selected; fragmentStart, set in ShowForFragment, is the state OnSelecting
 * relies on for that.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FenvoVo.TickerChartTextBox
{
    /// <summary>
    /// One suggestion of the autocomplete menu; ImageIndex picks the icon from the list view's Images.
    /// </summary>
    public class AutocompleteItem
    {
        /// <summary>
        /// An image index of -1 means no icon; OnPaint draws an icon only for an index inside
        /// Images.
        /// </summary>
        public AutocompleteItem(string text)
            : this(text, -1)
        {
        }

        public AutocompleteItem(string text, int imageIndex)
        {
            Text = text;
            ImageIndex = imageIndex;
        }

        public string Text { get; set; }
        public int ImageIndex { get; set; }

        /// <summary>
        /// Shown when the item's text starts with the typed fragment, case-insensitively.
        /// </summary>
        public virtual CompareResult Compare(string fragmentText)
        {
            // The equality test is case-sensitive: with Text "Close", typing "Close" hides the
            // item, but typing "close" still shows it.
            if (Text.StartsWith(fragmentText, StringComparison.InvariantCultureIgnoreCase) && Text != fragmentText)
            {
                return CompareResult.VisibleAndSelected;
            }
            return CompareResult.Hidden;
        }

        public virtual string GetTextForReplace()
        {
            return Text;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class SelectedEventArgs : EventArgs
    {
        public AutocompleteItem Item { get; internal set; }
        public TickerChartTextBox Tb { get; internal set; }
    }

    /// <summary>
    /// The list inside the autocomplete menu: draws the visible items with their icons and the
    /// selected one highlighted.
    /// </summary>
    public class AutocompleteListView : UserControl
    {
        /// <summary>
        /// SetAutocompleteItems replaces this with a new list built from the given sequence, so
        /// later changes to the caller's collection do not reach it.
        /// </summary>
        private List<AutocompleteItem> sourceItems = new List<AutocompleteItem>();
        /// <summary>
        /// AutocompleteMenu reads and sets visibleItems and selectedIndex directly; selectedIndex
        /// indexes visibleItems.
        /// </summary>
        internal List<AutocompleteItem> visibleItems = new List<AutocompleteItem>();
        internal int selectedIndex;
        /// <summary>
        /// -1 means no row is hovered; an index past the last row matches no row when painting.
        /// </summary>
        private int hoveredIndex = -1;
        internal event EventHandler ItemChosen;

        public AutocompleteListView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            ItemHeight = 18;
            ItemTextBrush = Brushes.Black;
        }

        public int ItemHeight { get; set; }
        public Image[] Images { get; set; }
        public Brush ItemTextBrush { get; set; }
        public Color SelectionHighlightStartColor { get; set; }
        public Color SelectionHighlightEndColor { get; set; }
        public Pen SelectionHighlightBorderPen { get; set; }
        public Pen ItemHoverBorderPen { get; set; }

        public void SetAutocompleteItems(IEnumerable<AutocompleteItem> items)
        {
            sourceItems = new List<AutocompleteItem>(items);
        }

        /// <summary>
        /// Keeps the items the fragment shows; the first preselected item becomes the selection.
        /// </summary>
        internal void BuildVisibleItems(string fragment)
        {
            // The list is rebuilt from scratch on each call, and the selection goes back to the
            // first visible row.
            visibleItems.Clear();
            selectedIndex = 0;
            foreach (AutocompleteItem item in sourceItems)
            {
                CompareResult result = item.Compare(fragment);
                if (result == CompareResult.Hidden) { continue; }
                // The selection moves to the first VisibleAndSelected item only while it is still
                // on row 0 and row 0 itself did not compare as VisibleAndSelected. The base
                // Compare returns VisibleAndSelected for every visible item, so this matters only
                // for overrides that return other results.
                if (result == CompareResult.VisibleAndSelected && visibleItems.Count > 0 && selectedIndex == 0
                    && visibleItems[0].Compare(fragment) != CompareResult.VisibleAndSelected)
                {
                    selectedIndex = visibleItems.Count;
                }
                visibleItems.Add(item);
            }
            // Width is at least 180 px, and height shows up to ten rows plus 2 px: 25 items at
            // ItemHeight 18 give 10 * 18 + 2 = 182 px, while AutoScrollMinSize of 25 * 18 = 450 px
            // lets the rest scroll.
            Size = new Size(Math.Max(Width, 180), Math.Min(visibleItems.Count, 10) * ItemHeight + 2);
            AutoScrollMinSize = new Size(0, visibleItems.Count * ItemHeight);
            Invalidate();
        }

        internal void MoveSelection(int step)
        {
            // The index is clamped to the visible rows; with no rows, Min gives -1 and Max brings
            // it back to 0.
            selectedIndex = Math.Max(0, Math.Min(visibleItems.Count - 1, selectedIndex + step));
            // AutoScrollPosition reads back negative offsets but is set with positive ones, hence
            // the sign change.
            int top = -AutoScrollPosition.Y;
            if (selectedIndex * ItemHeight < top) { AutoScrollPosition = new Point(0, selectedIndex * ItemHeight); }
            // This scrolls just enough to show the whole selected row: at ItemHeight 18 in a 180
            // px client area, selecting row 12 puts its bottom at 234 > 180, so the scroll goes to
            // 234 - 180 = 54.
            if ((selectedIndex + 1) * ItemHeight > top + ClientSize.Height) { AutoScrollPosition = new Point(0, (selectedIndex + 1) * ItemHeight - ClientSize.Height); }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < visibleItems.Count; i++)
            {
                // Row rectangles move up by the scroll offset, which is negative once scrolled.
                Rectangle rect = new Rectangle(0, i * ItemHeight + AutoScrollPosition.Y, ClientSize.Width - 1, ItemHeight - 1);
                // With no start colour set, the gradient is skipped and the selected row looks
                // like any other.
                if (i == selectedIndex && SelectionHighlightStartColor != Color.Empty)
                {
                    using (LinearGradientBrush brush = new LinearGradientBrush(rect, SelectionHighlightStartColor, SelectionHighlightEndColor, LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillRectangle(brush, rect);
                    }
                    if (SelectionHighlightBorderPen != null) { e.Graphics.DrawRectangle(SelectionHighlightBorderPen, rect); }
                }
                else if (i == hoveredIndex && ItemHoverBorderPen != null)
                {
                    e.Graphics.DrawRectangle(ItemHoverBorderPen, rect);
                }
                AutocompleteItem item = visibleItems[i];
                if (Images != null && item.ImageIndex >= 0 && item.ImageIndex < Images.Length && Images[item.ImageIndex] != null)
                {
                    e.Graphics.DrawImage(Images[item.ImageIndex], 2, rect.Y + 1, ItemHeight - 2, ItemHeight - 2);
                }
                // Text starts right of the square icon slot, whether or not the item has an icon.
                e.Graphics.DrawString(item.Text, Font, ItemTextBrush, ItemHeight + 2, rect.Y + 2);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Integer division maps the pointer's y, adjusted for scroll, to a row.
            hoveredIndex = (e.Y - AutoScrollPosition.Y) / ItemHeight;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = (e.Y - AutoScrollPosition.Y) / ItemHeight;
            if (index >= 0 && index < visibleItems.Count)
            {
                selectedIndex = index;
                // ItemChosen is how a click reaches AutocompleteMenu.OnSelecting.
                if (ItemChosen != null) { ItemChosen(this, EventArgs.Empty); }
            }
        }
    }

    /// <summary>
    /// Drop-down of suggestions under the caret, opened while a word of two or more characters is
    /// typed; Enter or a click replaces the word with the chosen item.
    /// </summary>
    public class AutocompleteMenu : ToolStripDropDown
    {
        private readonly TickerChartTextBox tb;
        private readonly AutocompleteListView listView;
        private int fragmentStart;

        public AutocompleteMenu(TickerChartTextBox tb)
        {
            this.tb = tb;
            // With AutoClose off, the menu is closed by the explicit Close calls in this class.
            AutoClose = false;
            AutoSize = false;
            DropShadowEnabled = false;
            listView = new AutocompleteListView();
            listView.ItemChosen += (sender, e) => OnSelecting();
            ToolStripControlHost host = new ToolStripControlHost(listView);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            base.Items.Add(host);
            // Without this, the box's OnKeyDown has no menu to pass keys to.
            tb.autocompleteMenu = this;
            // Every text change, including the one OnSelecting makes, runs the fragment search
            // again.
            tb.TextChanged += (sender, e) => ShowForFragment();
            // Focus moving into the list view itself keeps the menu open.
            tb.LostFocus += (sender, e) => { if (!listView.Focused) { Close(); } };
        }

        /// <summary>
        /// This hides ToolStripDropDown.Items, so callers fill the list view rather than tool strip
        /// items.
        /// </summary>
        public new AutocompleteListView Items
        {
            get { return listView; }
        }

        public event EventHandler<SelectedEventArgs> Selected;

        private void ShowForFragment()
        {
            string text = tb.Text;
            int end = tb.SelectionStart;
            fragmentStart = end;
            // The scan walks left from the caret over letters, digits, '_' and '.': for "x =
            // ma.Cl" with the caret at the end, the fragment is "ma.Cl".
            while (fragmentStart > 0 && (char.IsLetterOrDigit(text[fragmentStart - 1]) || text[fragmentStart - 1] == '_' || text[fragmentStart - 1] == '.'))
            {
                fragmentStart--;
            }
            // Opens only while the user types in the box, not when code sets the text.
            if (end - fragmentStart < 2 || !tb.Focused)
            {
                Close();
                return;
            }
            listView.BuildVisibleItems(text.Substring(fragmentStart, end - fragmentStart));
            if (listView.visibleItems.Count == 0)
            {
                Close();
                return;
            }
            // The drop-down takes the size BuildVisibleItems gave the list.
            Size = listView.Size;
            Point caret = tb.PlaceToPoint(tb.PositionToPlace(fragmentStart));
            // The menu opens one char height below the fragment's first character.
            Show(tb, new Point(caret.X, caret.Y + tb.CharHeight));
            // Focus goes back to the box, so typing continues there while the menu is open.
            tb.Focus();
        }

        /// <summary>
        /// Handles the keys of the open menu; returns true when the key was used.
        /// </summary>
        internal bool ProcessKey(Keys key)
        {
            // A closed menu takes no keys, and the box handles them as usual.
            if (!Visible) { return false; }
            switch (key)
            {
                case Keys.Up: listView.MoveSelection(-1); return true;
                case Keys.Down: listView.MoveSelection(1); return true;
                // Page keys move ten rows, the number the list shows at once.
                case Keys.PageUp: listView.MoveSelection(-10); return true;
                case Keys.PageDown: listView.MoveSelection(10); return true;
                case Keys.Escape: Close(); return true;
                case Keys.Enter:
                case Keys.Tab:
                    OnSelecting();
                    return true;
            }
            // Other keys return false and fall through to the box's own handling.
            return false;
        }

        private void OnSelecting()
        {
            if (listView.selectedIndex < 0 || listView.selectedIndex >= listView.visibleItems.Count) { return; }
            // The item is read before Close and before the text changes, because the TextChanged
            // handler rebuilds visibleItems.
            AutocompleteItem item = listView.visibleItems[listView.selectedIndex];
            Close();
            int end = tb.SelectionStart;
            // SelectionStart must be set before SelectionLength, because its setter resets the
            // length.
            tb.SelectionStart = fragmentStart;
            tb.SelectionLength = end - fragmentStart;
            // Replacing the fragment raises TextChanged, which runs ShowForFragment again and may
            // reopen the menu for the new word.
            tb.InsertText(item.GetTextForReplace());
            // This closes the menu the insertion may have reopened.
            Close();
            tb.Focus();
            if (Selected != null) { Selected(this, new SelectedEventArgs { Item = item, Tb = tb }); }
        }
    }
}
