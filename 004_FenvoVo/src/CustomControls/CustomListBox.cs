/*
 * A scrollable, self-drawn list control: items live in a ListViewItemsCollection whose change
 * callback (ItemsChanged) parents, measures and lays them out, stacking them inside the inner
 * ScrollsOwner panel while a themed custom vertical scrollbar tracks that panel. Mouse and key
 * events from the panel are hit-tested against item rectangles to drive hover, click, double click
 * and keyboard navigation. Selection is kept in four places that must move together:
 * _selectedWidget, _selectedIndex, _selectedItems and each item's Selected flag.
 * _programmaticSelect decides whether selection setters raise ItemSelected. _ignoreRepaint, set by
 * SuspendLayout, defers relayout until ResumeLayout, and _ignoreResizeLogosForDocking stops index
 * feedback while items are renumbered.
 */
namespace FenvoVo.CustomControls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Common;
    using ObtaRia;


    public partial class CustomListBox : ScrollableControl, IPainter
    {
        /// <summary>
        /// When false, a click clears the clicked item's Selected flag and returns without raising
        /// ItemSelected.
        /// </summary>
        bool _canSelectItem = true;
        /// <summary>
        /// When true (the default), clicking an item that is already selected leaves it selected.
        /// </summary>
        bool _preventDeSelection = true;
        /// <summary>
        /// When false, clicks still raise ItemSelected but the clicked item is left unselected.
        /// </summary>
        bool _areItemsSelectable = true;
        BorderStyle _borderStyle;
        /// <summary>
        /// ItemAdded copies this onto each added item; items arriving through ItemInserted do not
        /// receive it.
        /// </summary>
        bool _nonResizableFont;
        /// <summary>
        /// Applied in ItemAdded only when not null, so items added before it is set keep their own
        /// font.
        /// </summary>
        Font _customFont;
        TickDisplayMode _tickDisplayMode = TickDisplayMode.Always;
        Image _tickImage;
        bool _showTick = false;
        protected Point _autoScrollPosition = Point.Empty;
        ListViewItemsCollection _items;
        /// <summary>
        /// Created without a change handler, unlike _items, which is wired to ItemsChanged in the
        /// constructor.
        /// </summary>
        ListViewItemsCollection _selectedItems = new ListViewItemsCollection(null);
        /// <summary>
        /// While true, the SelectedItem and SelectedIndex setters raise ItemSelected; the
        /// WithoutEvents setters turn it off only for the duration of their call.
        /// </summary>
        bool _programmaticSelect = true;
        /// <summary>
        /// The primary or most recently selected item; with multi-select, _selectedItems can hold
        /// more items than this one.
        /// </summary>
        CustomListBoxItem _selectedWidget;
        /// <summary>
        /// -1 means no selection.
        /// </summary>
        int _selectedIndex = -1;
        bool _multiSelect = false;
        Color _borderColor = Color.Black;
        /// <summary>
        /// Widest item width tracked across add, insert and remove; reset to 0 when the list
        /// empties.
        /// </summary>
        int _itemWidth = 0;
        bool _showVerticalScroll = true;
        /// <summary>
        /// Only ever set to true in this class; once set, RepositionItems makes every item reserve
        /// image space.
        /// </summary>
        bool _anyItemHasImage = false;
        /// <summary>
        /// Inner panel that hosts the item area and raises the mouse and key events;
        /// RepositionItems puts the content height into its AutoScrollMinSize.
        /// </summary>
        protected ScrollsOwner pnlOwner;
        protected Common.Controls.VCustomScrollBar vScroller;
        /// <summary>
        /// Set by SuspendLayout, and briefly inside RepositionItems, so that nested RepositionItems
        /// and UpdateVerticalScrollVisibility calls return early.
        /// </summary>
        bool _ignoreRepaint = false;
        /// <summary>
        /// True while RepositionItems assigns Index to every item, so OnItemIndexChanged ignores
        /// those changes instead of moving items in the collection again.
        /// </summary>
        bool _ignoreResizeLogosForDocking = false;

        public bool CanSelectItem
        {
            get { return _canSelectItem; }
            set { _canSelectItem = value; }
        }

        public bool PreventDeSelection
        {
            get { return _preventDeSelection; }
            set { _preventDeSelection = value; }
        }

        public bool AreItemsSelectable
        {
            get { return _areItemsSelectable; }
            set { _areItemsSelectable = value; }
        }

        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; }
        }

        public bool NonResizableFont
        {
            set { _nonResizableFont = value; }
        }

        public Font CustomFont
        {
            get { return _customFont; }
            set { _customFont = value; }
        }

        public TickDisplayMode TickDisplayMode
        {
            get { return _tickDisplayMode; }
            set { _tickDisplayMode = value; }
        }

        public Image TickImage
        {
            get { return _tickImage; }
            set { _tickImage = value; }
        }

        public bool ShowTick
        {
            get { return _showTick; }
            set { _showTick = value; }
        }

        public ListViewItemsCollection Items
        {
            get { return _items; }
        }

        public ListViewItemsCollection SelectedItems
        {
            get { return _selectedItems; }
        }

        /// <summary>
        /// Routes through SelectedItem with events suppressed, then restores the flag so later
        /// selections raise ItemSelected again.
        /// </summary>
        public CustomListBoxItem SelectedItemWithoutEvents
        {
            set
            {
                _programmaticSelect = false;
                SelectedItem = value;
                _programmaticSelect = true;
            }
        }

        /// <summary>
        /// Sets the selection directly rather than through Selected, so it neither scrolls the item
        /// into view nor raises ItemSelected. An out-of-range value is stored but changes nothing
        /// else: with 3 items, 5 makes _selectedIndex 5 and leaves _selectedWidget as it was.
        /// </summary>
        public int SelectedIndexWithoutEvetns
        {
            set
            {
                _programmaticSelect = false;
                _selectedIndex = value;
                if (value >= 0 && value < _items.Count)
                {
                    _selectedWidget = _items[value];
                    // Clears every other selected item first so only this one remains selected.
                    DeselectAll();
                    _items[value].Selected = true;
                    if (!_selectedItems.Contains(_selectedWidget))
                        _selectedItems.Add(_selectedWidget);
                }
                _programmaticSelect = true;
            }
        }

        /// <summary>
        /// The setter deselects the old item non-additively, which clears the whole selection, then
        /// selects the new one as a single selection; null clears _selectedWidget and refreshes.
        /// </summary>
        public CustomListBoxItem SelectedItem
        {
            get { return _selectedWidget; }
            set
            {
                if (_selectedWidget != null)
                    DeSelect(_selectedWidget);
                if (value != null)
                {
                    Selected(value, false, _programmaticSelect);
                }
                else
                {
                    _selectedWidget = null;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// -1 clears the selection; any other value drops the current selection and selects
        /// Items[value] when the list is not empty, raising ItemSelected if _programmaticSelect is
        /// true.
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                if (_selectedIndex == -1)
                {
                    if (_selectedWidget != null)
                    {
                        _selectedWidget.Selected = false;
                        _selectedWidget.Invalidate();
                        _selectedWidget = null;
                        DeselectAll();

                    }
                    return;
                }

                if (_selectedWidget != null)
                {
                    _selectedWidget.Selected = false;
                    _selectedWidget = null;
                    DeselectAll();
                }
                if (Items.Count > 0)
                    Selected(Items[_selectedIndex], false, _programmaticSelect);

            }
        }

        /// <summary>
        /// Switching multi-select off with more than one item selected clears the Selected flags
        /// and _selectedItems; _selectedWidget and _selectedIndex keep their values.
        /// </summary>
        public bool MultiSelect
        {
            get { return _multiSelect; }
            set
            {
                _multiSelect = value;
                if (!_multiSelect && _selectedItems.Count > 1)
                    DeselectAll();
            }
        }

        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        public bool IsRightToLeft
        {
            get
            {
                return this.RightToLeft == RightToLeft.Yes;
            }
        }

        /// <summary>
        /// Only stores the value; setting it does not trigger a relayout.
        /// </summary>
        public int ItemWidth
        {
            get { return _itemWidth; }
            set
            {
                if (value != _itemWidth)
                {
                    _itemWidth = value;
                }
            }
        }

        public bool ShowVerticalScroll
        {
            get { return _showVerticalScroll; }
            set { _showVerticalScroll = value; }
        }

        /// <summary>
        /// The larger of the current height and the content height plus 2 for the one-pixel border
        /// on each side; for example, Height 100 with content 250 gives 252.
        /// </summary>
        public int MeasuredHeight
        {
            get
            {
                return Math.Max(this.Height, pnlOwner.AutoScrollMinSize.Height + 2);
            }
        }

        /// <summary>
        /// Enables user painting and double buffering, places the inner panel at (1,1) inside the
        /// border, themes the scrollbar from Main.CurrentTheme, and keeps it hidden until the panel
        /// needs scrolling.
        /// </summary>
        public CustomListBox()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // init scroller
            pnlOwner = new ScrollsOwner();
            pnlOwner.SizeChanged += new EventHandler(PanelSizeChanged);
            pnlOwner.Paint += new PaintEventHandler(OwnerPainted);
            pnlOwner.MouseMove += new MouseEventHandler(HandleMouseMove);
            pnlOwner.MouseClick += new MouseEventHandler(HandleMouseClick);
            pnlOwner.MouseDoubleClick += new MouseEventHandler(HandleMouseDoubleClick);
            pnlOwner.MouseLeave += new EventHandler(HandleMouseLeave);
            pnlOwner.PreviewKeyDown += new PreviewKeyDownEventHandler(HandlePreviewKeyDown);
            pnlOwner.AutoScroll = false;
            pnlOwner.Location = new Point(1, 1);
            pnlOwner.Width = getContainerWidth();
            pnlOwner.Height = getContainerHeight();

            // The scrollbar is built around the panel and later reads its scroll values through
            // LoadValuesFromOwner.
            vScroller = new Common.Controls.VCustomScrollBar(this.pnlOwner);
            vScroller.VisibleChanged += new EventHandler(ScollerVisible);
            vScroller.PreviewKeyDown += new PreviewKeyDownEventHandler(HandlePreviewKeyDown);
            vScroller.ThemeArrowMouseIdleColor = Main.CurrentTheme.ScrollBarArrowColorIdle;
            vScroller.ThemeArrowMouseOverColor = Main.CurrentTheme.ScrollBarArrowColorHover;
            vScroller.ThemeBackColor = Main.CurrentTheme.ScrollBarBackColor;
            vScroller.ThemeBorderColor = Main.CurrentTheme.ScrollBarThumbBorderColor;
            vScroller.ThemeDashedEndColor = Main.CurrentTheme.ScrollBarThumbLineColor2;
            vScroller.ThemeDashesStartColor = Main.CurrentTheme.ScrollBarThumbLineColor1;
            vScroller.ThemeThumbHoverBackColor = Main.CurrentTheme.ScrollBarThumbColorMouseOver;
            vScroller.ThemeThumbIdleBackColor = Main.CurrentTheme.ScrollBarThumbColorIdle;

            AutoScroll = false;
            Controls.Add(pnlOwner);
            Controls.Add(vScroller);
            vScroller.Location = new Point(1, 1);
            vScroller.Visible = false;
            vScroller.Owner = pnlOwner;
            vScroller.Width = SystemInformation.VerticalScrollBarWidth;
            // Keeps the scrollbar drawn above the panel where the two overlap.
            vScroller.BringToFront();

            pnlOwner.BackColor = Main.CurrentTheme.ListBox_BackColor;

            // Every add, insert, remove or clear on Items calls ItemsChanged, which keeps layout,
            // width and selection in step.
            _items = new ListViewItemsCollection(new ListViewItemsCollection.ItemsOperationEventHandler(ItemsChanged));
            pnlOwner.Items = _items;
            Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);

        }


        /// <summary>
        /// Order matters: the scrollbar moves to the new edge, the panel takes the new inner size,
        /// the scrollbar matches the panel height, items are restacked at the new width, and only
        /// then is scrollbar visibility rechecked.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            
            SetupVScrollerLocation();
            pnlOwner.Width = getContainerWidth();
            pnlOwner.Height = getContainerHeight();
            vScroller.Height = pnlOwner.Height;
            RepositionItems();
            UpdateVerticalScrollVisibility();
            base.OnSizeChanged(e);
            
        }

        void PanelSizeChanged(object sender, EventArgs e)
        {
            UpdateVerticalScrollVisibility();
        }

        /// <summary>
        /// With right-to-left layout the scrollbar sits at the left edge inside the border;
        /// otherwise it sits at the right, so Width 200 with a 17px scrollbar puts it at x 182.
        /// </summary>
        private void SetupVScrollerLocation()
        {
            if (IsRightToLeft)
                vScroller.Location = new Point(1, 1);
            else
                vScroller.Location = new Point(Width - vScroller.Width - 1, 1);


        }

        private void OwnerPainted(object sender, PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Paints the base background, then a one-pixel border; the rectangle is Width-1 by
        /// Height-1 because GDI+ DrawRectangle covers one pixel more than its size in each
        /// direction.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (Pen p = new Pen(_borderColor))
                e.Graphics.DrawRectangle(p, new Rectangle(0, 0, Width - 1, Height - 1));
        }

        /// <summary>
        /// Parents each new item to this control, records whether any has an image, widens
        /// ItemWidth, hooks item events and copies font settings, then runs one RepositionItems for
        /// the whole batch.
        /// </summary>
        void ItemAdded(CustomListBoxItem[] items)
        {
            int y = 5;
            if (_items.Count > 0)
            {
                CustomListBoxItem item = _items[_items.Count - 1];
                y = item.Location.Y + item.Height + 5;
            }
            var width = _itemWidth;
            foreach (CustomListBoxItem i in items)
            {
                i.Parent = this;
                if (!_anyItemHasImage)
                {
                    if (i.Image != null)
                        _anyItemHasImage = true;
                }
                width = Math.Max(width, GetItemWidth(i));
                AttachHandlers(i);
                i.Location = new Point(5, y);
                i.NonResizableFont = _nonResizableFont;
                if (_customFont != null)
                    i.Font = _customFont;
            }

            ItemWidth = width;
            RepositionItems();

        }
        /// <summary>
        /// The width comes from the item's measured size plus the scrollbar width, a different
        /// measure from the one ItemAdded uses.
        /// </summary>
        void ItemInserted(CustomListBoxItem item, int i)
        {
            item.Parent = this;
            AttachHandlers(item);
            ItemWidth = Math.Max(ItemWidth, item.CalculateSize().Width + SystemInformation.VerticalScrollBarWidth);
            RepositionItems();
        }
        /// <summary>
        /// After renumbering, _selectedIndex is read back from the surviving selected item's new
        /// Index, or becomes -1 when the removed item was the selected one.
        /// </summary>
        void ItemRemoved(CustomListBoxItem item)
        {
            if (_selectedItems.Contains(item))
                _selectedItems.Remove(item);
            if (item.Equals(_selectedWidget))
                _selectedWidget = null;

            RepositionItems();
            _selectedIndex = _selectedWidget != null ? _selectedWidget.Index : -1;

        }
        /// <summary>
        /// Selection is reset here only once the list becomes empty.
        /// </summary>
        void ItemAtRemoved(int index)
        {
            RepositionItems();

            if (_items.Count == 0)
            {
                _selectedIndex = -1;
                DeselectAll();
                _selectedWidget = null;

            }
        }
        /// <summary>
        /// Dispatches on the collection operation; for Insert and Remove, param carries the
        /// position, converted through a string, and a Remove with null param means removal by
        /// item.
        /// </summary>
        void ItemsChanged(CustomListBoxItem[] items, ListViewItemsCollection.ItemOperations op, object param)
        {
            try
            {

                switch (op)
                {
                    case ListViewItemsCollection.ItemOperations.Added:
                        ItemAdded(items);
                        break;
                    case ListViewItemsCollection.ItemOperations.Insert:
                        ItemInserted(items[0], ConversionUtils.ToInt(ConversionUtils.ToString(param)));
                        break;
                    case ListViewItemsCollection.ItemOperations.Remove:
                        if (param == null)
                            ItemRemoved(items[0]);
                        else
                            ItemAtRemoved(ConversionUtils.ToInt(ConversionUtils.ToString(param)));

                        // The maximum is recomputed only if the removed item was at least as wide
                        // as it: with ItemWidth 300 and a removed item measuring 280 plus a 17px
                        // scrollbar, 297 is less than 300, so 300 stands.
                        if (_items.Count == 0)
                            ItemWidth = 0;
                        else
                            if (items[0].CalculateSize().Width + SystemInformation.VerticalScrollBarWidth >= ItemWidth)
                            RecalculateMaxItemWidth();
                        break;
                    case ListViewItemsCollection.ItemOperations.Clear:
                        _selectedIndex = -1;
                        DeselectAll();
                        _selectedWidget = null;
                        if (_items.Count == 0)
                            ItemWidth = 0;
                        // With no items left, the panel returns to the full inner height of the
                        // control.
                        pnlOwner.Height = getContainerHeight();
                        break;
                }

                // Every operation ends by syncing scrollbar visibility; any exception from these
                // steps is caught and discarded.
                UpdateVerticalScrollVisibility();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// IndexChanged lets an item reorder itself in the list; VisibilityChanged restacks the
        /// items so hidden ones take no space.
        /// </summary>
        void AttachHandlers(CustomListBoxItem item)
        {
            item.IndexChanged += new CustomListBoxItem.IndexChangedEventHandler(OnItemIndexChanged);
            item.VisibilityChanged += new EventHandler(OnItemVisiblityChanged);
        }

        /// <summary>
        /// Declared with new, so it applies only through a CustomListBox reference; focus goes to
        /// the panel because the panel receives the key events.
        /// </summary>
        public new void Focus()
        {
            pnlOwner.Focus();
        }

        /// <summary>
        /// Invalidates an item's rectangle only when its hover state actually changes, so moving
        /// within one item causes no repaint.
        /// </summary>
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            foreach (CustomListBoxItem item in _items)
            {
                if (item.ContainsPoint(e.Location))
                {
                    if (!item.IsHover)
                    {
                        item.IsHover = true;
                        pnlOwner.Invalidate(item.ClientRect);
                    }

                }
                else
                    if (item.IsHover)
                {
                    item.IsHover = false;
                    pnlOwner.Invalidate(item.ClientRect);

                }


            }
        }
        /// <summary>
        /// Handles the mouse click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        protected void HandleMouseClick(object sender, MouseEventArgs e)
        {
            // The first visible item under the pointer handles the click and ends the loop. A
            // single left click selects and then raises ItemClicked, a middle click is treated as
            // a double click, and other buttons are ignored.
            foreach (CustomListBoxItem item in _items)
            {
                if (item.Visible && item.ContainsPoint(e.Location))
                {
                    if (e.Button == MouseButtons.Left && e.Clicks == 1)
                    {
                        OnItemClicked(item, e);
                        if (_itemClicked != null)
                            _itemClicked(this, new ItemActionEventArgs(item));
                    }
                    else if (e.Button == MouseButtons.Middle)
                    {
                        OnItemDoubleClick(item, e);

                    }

                    return;
                }

            }
        }

        protected void HandleMouseDoubleClick(object sender, MouseEventArgs e)
        {
            foreach (CustomListBoxItem item in _items)
            {
                if (item.Visible && item.ContainsPoint(e.Location))
                {
                    OnItemDoubleClick(item, e);
                    return;
                }
            }
        }

        /// <summary>
        /// Clears hover on every item and repaints the whole panel, since the pointer may have left
        /// from any item.
        /// </summary>
        protected void HandleMouseLeave(object sender, EventArgs e)
        {
            foreach (CustomListBoxItem item in _items)
                item.IsHover = false;
            pnlOwner.Invalidate();
        }

        /// <summary>
        /// Selects every item regardless of MultiSelect, without changing _selectedWidget or
        /// raising ItemSelected.
        /// </summary>
        public void SelectAll()
        {
            _selectedItems.Clear();
            foreach (CustomListBoxItem item in Items)
            {
                item.Selected = true;
                _selectedItems.Add(item);
            }
            pnlOwner.Invalidate();
        }
        /// <summary>
        /// Clears only the Selected flags and _selectedItems; callers that need _selectedWidget or
        /// _selectedIndex reset do that themselves.
        /// </summary>
        public void DeselectAll()
        {
            foreach (CustomListBoxItem item in _selectedItems)
                item.Selected = false;
            pnlOwner.Invalidate();
            _selectedItems.Clear();
        }

        /// <summary>
        /// Goes through Selected with events on, so ItemSelected fires. With nothing selected it
        /// picks the first item, and at the last item it does nothing.
        /// </summary>
        public void SelectNext()
        {
            if (_items.Count == 0)
                return;
            if (_selectedWidget != null)
            {
                int index = this.SelectedIndex;
                if (index + 1 >= _items.Count)
                    return;
                OnItemSelected(_items[index + 1], new EventArgs());

            }
            else
                OnItemSelected(_items[0], new EventArgs());

        }

        /// <summary>
        /// Unlike SelectNext, does nothing when no item is selected.
        /// </summary>
        public void SelectPrevious()
        {
            if (_items.Count == 0)
                return;
            if (_selectedWidget != null)
            {
                int index = this.SelectedIndex;
                if (index - 1 < 0)
                    return;
                OnItemSelected(_items[index - 1], new EventArgs());
            }
        }

        /// <summary>
        /// Stacks visible items from y 0, each 10px narrower than the panel with a 5px left margin,
        /// numbers every item in collection order, then sizes the panel and scroll range to the
        /// content. For example, three visible 20px items in a 100px control give y 60, so the
        /// panel height is min(98, 60) = 60.
        /// </summary>
        public void RepositionItems()
        {
            if (_ignoreRepaint)
                return;
            _ignoreResizeLogosForDocking = true;

            
            int y = 0;
            int index = 0;
            foreach (CustomListBoxItem item in _items)
            {
                // Once any item has an image, all items reserve image space so their text lines
                // up.
                if (_anyItemHasImage != item.IncludeImageSpace)
                    item.IncludeImageSpace = _anyItemHasImage;
                
                if (item.Visible)
                {
                    item.Width = this.pnlOwner.Width - 10; // -10 each item has 5px margin on either side
                    item.Location = new Point(5, y);
                    y += item.Height;
                }
                // Hidden items still get an Index even though they take no vertical space.
                item.Index = index;
                index++;
            }

            {
                // Raising _ignoreRepaint around the height change stops the panel's SizeChanged
                // handler from updating the scrollbar in the middle of layout.
                _ignoreRepaint = true;
                pnlOwner.Height = Math.Min(getContainerHeight(), y);
                _ignoreRepaint = false;
                pnlOwner.AutoScrollMinSize = new Size(0, y);

                this.Refresh();
                
            }
            _ignoreResizeLogosForDocking = false;
        }

        /// <summary>
        /// Subtracts the one-pixel border on each side and clamps to 0 for very small sizes.
        /// </summary>
        private int getContainerWidth()
        {
            return Math.Max(0, this.Width - 2);
        }
        private int getContainerHeight()
        {
            return Math.Max(0, this.Height - 2);
        }

        void RecalculateMaxItemWidth()
        {
            int width = 0;
            foreach (CustomListBoxItem item in _items)
                width = Math.Max(width, GetItemWidth(item));
            ItemWidth = width;
        }

        void OnItemVisiblityChanged(object sender, EventArgs e)
        {
            RepositionItems();
        }

        /// <summary>
        /// Mirrors the panel's own vertical-scroll visibility onto the custom scrollbar, does a
        /// full Refresh only when that visibility flips, then reloads the scroll values; skipped
        /// while layout is suspended.
        /// </summary>
        public void UpdateVerticalScrollVisibility()
        {
            if (_ignoreRepaint)
                return;

            bool isVisible = vScroller.Visible;
            vScroller.Visible = pnlOwner.VerticalScroll.Visible;
            if (isVisible != vScroller.Visible)
                Refresh();
            vScroller.LoadValuesFromOwner();

        }
        /// <summary>
        /// Width available to an item: the inner width minus the scrollbar when shown, minus 10px
        /// of margins. For example, Width 200 with a visible 17px scrollbar gives 198 - 17 - 10 =
        /// 171.
        /// </summary>
        private int GetItemWidth(CustomListBoxItem item)
        {
            int w = getContainerWidth();
            if (vScroller.Visible)
                w -= vScroller.Width;
            return (w - 10);
        }

        /// <summary>
        /// Focuses the panel so arrow keys work afterwards. Ctrl-click with MultiSelect adds or
        /// removes just this item, while a plain click replaces the selection; the exact
        /// Keys.Control comparison treats Ctrl+Shift as a plain click.
        /// </summary>
        void OnItemClicked(object sender, EventArgs e)
        {
            pnlOwner.Focus();
            CustomListBoxItem item = (CustomListBoxItem)sender;

            if (!_canSelectItem)
            {
                ((CustomListBoxItem)sender).Selected = false;
                return;
            }

            if (!_areItemsSelectable)
            {
                ((CustomListBoxItem)sender).Selected = false;
                if (_itemSelected != null)
                    _itemSelected(this, new ItemActionEventArgs(item));
                return;
            }

            if (_selectedItems.Contains(item))
            {
                if (!_preventDeSelection)
                    DeSelect(item, ModifierKeys == Keys.Control && _multiSelect);
            }
            else
            {
                Selected(item, ModifierKeys == Keys.Control && _multiSelect);
            }
        }

        void OnItemDoubleClick(object sender, EventArgs e)
        {
            if (_itemDoubleClicked != null)
                _itemDoubleClicked(this, new ItemActionEventArgs((CustomListBoxItem)sender));
        }

        void OnItemSelected(object sender, EventArgs e)
        {
            Selected((CustomListBoxItem)sender);
        }

        /// <summary>
        /// Runs when an item's Index is changed outside RepositionItems: the collection entry is
        /// moved to match, items are restacked, and if the moved item is the selected one it is
        /// scrolled into view.
        /// </summary>
        void OnItemIndexChanged(object sender, int oldIndex, int newIndex)
        {
            //the index has changed for the item without using the collections adapter.
            if (_ignoreResizeLogosForDocking)
                return;
            _items.MoveToLocation(oldIndex, newIndex);
            RepositionItems();
            // check if the item that was changed is the selected item, if so
            // bring it into view.
            if (sender.Equals(this._selectedWidget))
                EnsureSelectedVisible();

            UpdateVerticalScrollVisibility();

        }

        /// <summary>
        /// Reselecting the current item is a no-op that raises no event. Without add, the previous
        /// selection is cleared; the item then becomes _selectedWidget, joins _selectedItems and is
        /// scrolled into view before the event fires.
        /// </summary>
        void Selected(CustomListBoxItem item, bool add = false, bool trigger = true)
        {
            if (_selectedWidget != null && _selectedWidget.Equals(item))
                return;
            if (_selectedWidget != null && !add)
                _selectedWidget.Selected = false;
            if (_selectedItems.Count > 0 && !add)
                DeselectAll();

            _selectedWidget = item;
            item.Selected = true;
            _selectedIndex = _selectedWidget.Index;
            _selectedItems.Add(item);
            EnsureSelectedVisible();
            pnlOwner.Invalidate(item.ClientRect);
            if (trigger && _itemSelected != null)
                _itemSelected(this, new ItemActionEventArgs(_selectedWidget));

        }

        /// <summary>
        /// With add, only this item leaves the selection; otherwise the whole selection is cleared.
        /// _selectedWidget is cleared only if it was this item, and _selectedIndex is left
        /// unchanged.
        /// </summary>
        void DeSelect(CustomListBoxItem item, bool add = false)
        {
            item.Selected = false;
            if (add)
            {
                pnlOwner.Invalidate(item.ClientRect);
                _selectedItems.Remove(item);
            }
            else
                DeselectAll();
            if (_selectedWidget != null && _selectedWidget.Equals(item))
                _selectedWidget = null;
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            SetupVScrollerLocation();
        }
        /// <summary>
        /// The scrollbar's position depends on layout direction, so it is placed again whenever it
        /// is shown or hidden.
        /// </summary>
        void ScollerVisible(object sender, EventArgs e)
        {
            SetupVScrollerLocation();
        }
        /// <summary>
        /// Ensures the selected item is visible.
        /// </summary>
        public void EnsureSelectedVisible()
        {
            if (_selectedWidget != null)
            {
                if (_selectedWidget.Location.Y < 0) // Is the item above the viewable area, if so move it to the Top.
                    showItemAtTop(_selectedWidget);
                else // Is the item below the viewable area.
                    if (getContainerHeight() < (_selectedWidget.Location.Y + _selectedWidget.Height))
                    showItemAtBottom(_selectedWidget);
            }
        }

        /// <summary>
        /// Assumes all items share this item's height. Position is Index times Height.
        /// </summary>
        void showItemAtTop(CustomListBoxItem item)
        {
            // For example, Index 4 with 20px items scrolls to 80.
            int location = item.Index * item.Height;
            pnlOwner.AutoScrollPosition = new Point(0, location);
        }

        void showItemAtBottom(CustomListBoxItem item)
        {
            // Scrolls so the item's bottom edge ends about half the control height below the top,
            // clamped at 0; for example, Index 9, 20px items and Height 100 give 200 - 50 = 150.
            int location = Math.Max((this._selectedWidget.Index + 1) * _selectedWidget.Height - this.Height / 2, 0);
            pnlOwner.AutoScrollPosition = new Point(0, location);
        }
        /// <summary>
        /// The events below use explicit accessors over the private delegate fields, which the
        /// handlers in this class invoke directly.
        /// </summary>
        public delegate void ItemActionEventHandler(object sender, ItemActionEventArgs e);
        public event ItemActionEventHandler ItemClicked
        {
            add { _itemClicked += value; }
            remove { _itemClicked -= value; }
        }
        public event ItemActionEventHandler ItemSelected
        {
            add { _itemSelected += value; }
            remove { _itemSelected -= value; }
        }
        public event ItemActionEventHandler ItemDoubleClicked
        {
            add { _itemDoubleClicked += value; }
            remove { _itemDoubleClicked -= value; }
        }
        public delegate void ItemPreviewKeyDownEventHandler(object sender, PreviewKeyDownEventArgs e);
        public event ItemPreviewKeyDownEventHandler ItemKeyDown
        {
            add { _itemKeyDown += value; }
            remove { _itemKeyDown -= value; }
        }

        ItemActionEventHandler _itemClicked;
        ItemActionEventHandler _itemSelected;
        ItemActionEventHandler _itemDoubleClicked;
        ItemPreviewKeyDownEventHandler _itemKeyDown;

        public class ItemActionEventArgs
        {
            private CustomListBoxItem item;

            public CustomListBoxItem Item
            {
                get { return item; }
            }

            public ItemActionEventArgs(CustomListBoxItem item)
            {
                this.item = item;
            }
        }

        /// <summary>
        /// ItemKeyDown subscribers see the key before navigation runs. Up and Down move the
        /// selection, and arrow keys and Return are marked as input keys so KeyDown reaches the
        /// control instead of moving focus. Exact KeyData comparison means modified keys such as
        /// Shift+Down are not handled.
        /// </summary>
        private void HandlePreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (_itemKeyDown != null)
            {

                _itemKeyDown(this, e);
            }

            // Handling left and right keys so that arrow key events of 
            // scrollable control can be captured to handle grap scroll
            // when item is selected.

            if (e.KeyData == (Keys.Up))
            {
                SelectPrevious();
                e.IsInputKey = true;
            }
            else if (e.KeyData == (Keys.Down))
            {
                SelectNext();
                e.IsInputKey = true;
            }
            else if (e.KeyData == (Keys.Return))
            {
                if (_selectedWidget != null)
                    Selected(_selectedWidget);
                e.IsInputKey = true;
            }
            if (e.KeyData == (Keys.Left) || e.KeyData == (Keys.Right))
            {
                e.IsInputKey = true;
            }

        }

        /// <summary>
        /// Hides Control.SuspendLayout with new and only sets the flag; ResumeLayout clears it,
        /// then runs one full relayout and one scrollbar update.
        /// </summary>
        public void SuspendLayout()
        {
            _ignoreRepaint = true;
        }

        public void ResumeLayout()
        {
            _ignoreRepaint = false;
            RepositionItems();
            UpdateVerticalScrollVisibility();
        }
    }
}
