/*
 * Shows a list of arbitrary objects as a drop-down list box by keeping two lists in step: `Items`
 * holds the raw objects, and the base list holds a `CustomComboBoxItem` wrapper for each one,
 * whose `Tag` is that object. Each mutating method on `DropDownList` first changes the raw list
 * and then calls the owner's matching `*Item` method, so index i in one list always matches index
 * i in the other. `SelectedItem` and `SelectedItemWithoutEvents` use that match: they find an
 * object's index in the raw list and select the wrapper at the same index. The height is clamped
 * between `MinDropDownHeight` and `MaxDropDownHeight`, and it drops back to the minimum whenever
 * the list becomes empty. `ActualWidth` measures the widest wrapper, for sizing the drop-down to
 * its content.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;


namespace FenvoVo
{
    public class ComboDropDown : CustomListBox
    {
        /// <summary>
        /// Read only by `DropDownList.Add`, which copies it onto each wrapper at the moment that
        /// wrapper is added.
        /// </summary>
        bool _alwaysRenderTextLeftToRight = false;
        public bool AlwaysRenderTextLeftToRight
        {
            get { return _alwaysRenderTextLeftToRight; }
            set { _alwaysRenderTextLeftToRight = value; }
        }

        /// <summary>
        /// Wraps one raw element, taking its text from `Common.ConversionUtils.ToString` and
        /// storing the element itself as `Tag`.
        /// </summary>
        public class CustomComboBoxItem : CustomListBoxItem
        {
            public CustomComboBoxItem(string text, object tag)
                :base(text,tag)
            {
            }

            /// <summary>
            /// Compares the wrapped `Tag` with `obj`, so a wrapper equals the raw element it holds
            /// and not another wrapper around that element. A null `Tag` matches only null. For
            /// example, a wrapper around "USD" equals "USD".
            /// </summary>
            public override bool Equals(object obj)
            {
                if (Tag == null)
                {
                    return obj == null;
                }

                return Tag.Equals(obj);
            }

            /// <summary>
            /// Hashes the `Tag` to match `Equals`; the default comparer gives 0 for a null `Tag`.
            /// </summary>
            public override int GetHashCode()
            {
                return EqualityComparer<object>.Default.GetHashCode(Tag);
            }
        }

        /// <summary>
        /// `Add`, `Remove` and the other mutators hide the `ArrayList` members with `new`, not
        /// `override`. A call made through a plain `ArrayList` reference therefore reaches the base
        /// method and leaves the owner's wrapper list unchanged.
        /// </summary>
        public class DropDownList : System.Collections.ArrayList
        {
            ComboDropDown _owner;
            /// <summary>
            /// Applied only to wrappers added after it is set.
            /// </summary>
            System.Drawing.Font customTextFont;

            public DropDownList(ComboDropDown owner)
            {
                _owner = owner;
            }

            public Font UserDefinedFont
            {
                get { return customTextFont; }
                set { customTextFont = value; }
            }

            /// <summary>
            /// Appends the raw element first and its wrapper second, so both lists grow at the same
            /// index.
            /// </summary>
            public new void Add(object element)
            {
                base.Add(element);
                CustomComboBoxItem item = _owner.AddItem(element);
                item.AlwaysRenderTextLeftToRight = _owner.AlwaysRenderTextLeftToRight;
                if (customTextFont != null)
                    item.Font = customTextFont;
            }

            /// <summary>
            /// Goes through `Add` for each element, so every element gets a wrapper, the
            /// left-to-right flag and the custom font.
            /// </summary>
            public void AddRange(object[] elements)
            {
                foreach (object element in elements)
                {
                    Add(element);
                }
            }
            /// <summary>
            /// Removes the first equal element here, and RemoveItem removes the first matching
            /// item, so duplicate elements keep the two lists in step.
            /// </summary>
            public new void Remove(object element)
            {
                base.Remove(element);
                _owner.RemoveItem(element);
            }

            /// <summary>
            /// Uses the same index for both lists, which holds only while they are in step. An
            /// out-of-range index makes `ArrayList.RemoveAt` throw before the owner is touched.
            /// </summary>
            public new void RemoveAt(int index)
            {
                base.RemoveAt(index);
                _owner.RemoveAtItem(index);
            }

            public new void RemoveRange(int index, int count)
            {
                base.RemoveRange(index, count);
                _owner.RemoveRangeItem(index, count);
            }

            public new void Clear()
            {
                base.Clear();
                _owner.ClearItems();
            }

            public new void Insert(int index, object element)
            {
                base.Insert(index, element);
                _owner.InsertItem(index, element);
            }

            /// <summary>
            /// Matches by the text of each element, compared case-insensitively under the current
            /// culture, not by `Equals`. For example, "abc" is found when "ABC" was added. A null
            /// `element` throws when its `ToString` is called.
            /// </summary>
            public new bool Contains(object element)
            {
                foreach (Object item in this)
                {
                    if (string.Equals(item.ToString(), element.ToString(),StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Hides the base `Items` property, so callers see raw elements while the base list keeps
        /// the wrappers.
        /// </summary>
        private DropDownList _items;
        public new DropDownList Items { get { return _items; } }

        /// <summary>
        /// Upper bound enforced by `OnSizeChanged`; a derived class can override it.
        /// </summary>
        public virtual int MaxDropDownHeight { get { return 260; } }

        public virtual int MinDropDownHeight { get { return 10; } }

        /// <summary>
        /// Searches the raw list for an element equal to `value` and selects the wrapper at that
        /// element's index, without raising selection events. If nothing matches, the selection
        /// stays as it was.
        /// </summary>
        public new object SelectedItemWithoutEvents
        {
            set
            {
                foreach (Object item in _items)
                {
                    if (item.Equals(value))
                    {
                        base.SelectedItemWithoutEvents = base.Items[_items.IndexOf(item)];
                        return;
                    }
                }
            }
        }

        public new object SelectedItem
        {
            // Returns the selected wrapper's `Tag`, so callers get back the raw element they
            // added.
            get 
            {
                if (base.SelectedItem == null)
                {
                    return null;
                }
                return base.SelectedItem.Tag;
            }
            // Null clears the selection. A value not found in the raw list leaves the selection
            // unchanged.
            set 
            {
                if (value == null)
                {
                    base.SelectedItem = null;
                    return;
                }

                foreach (Object item in _items)
                {
                    if (item.Equals(value))
                    {
                        base.SelectedItem = base.Items[_items.IndexOf(item)];
                        return;
                    }
                }
            }
        }

        public ComboDropDown()
        {
            // `_items` must exist before anything is added. `ResetHieght` then starts the control
            // at the minimum height.
            _items = new DropDownList(this);
            ResetHieght();
        }

        /// <summary>
        /// Clamps after the base handler runs. For example, a requested height of 300 becomes 260.
        /// Assigning `Height` here raises the size change again, but the second pass is already in
        /// range.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (Height < MinDropDownHeight)
            {
                Height = MinDropDownHeight;
            }

            if (Height > MaxDropDownHeight)
            {
                Height = MaxDropDownHeight;
            }
        }

        /// <summary>
        /// Adds only a wrapper. Calling it directly, instead of through `DropDownList.Add`, leaves
        /// the raw list one element short and breaks the index match.
        /// </summary>
        public CustomComboBoxItem AddItem(object element)
        {
            CustomComboBoxItem tempToolStripDropDownItem = new CustomComboBoxItem(Common.ConversionUtils.ToString(element), element);
            base.Items.Add(tempToolStripDropDownItem);

            return tempToolStripDropDownItem;
        }

        public void RemoveItem(object element)
        {
            CustomListBoxItem tempRemovedItem = null;

            // Stops at the first match, so the first equal item is the one removed.
            foreach (CustomListBoxItem item in base.Items)
            {
                if (item.Equals(element))
                {
                    tempRemovedItem = item;
                    break;
                }
            }

            if (tempRemovedItem != null)
            {
                // Found by reference: the wrappers' Equals matches the raw element, not a wrapper.
                base.Items.RemoveAt(base.Items.FindIndex(wrapper => object.ReferenceEquals(wrapper, tempRemovedItem)));
            }

            // An empty list resets to the minimum height.
            if (base.Items.Count < 1)
            {
                ResetHieght();
            }
        }

        /// <summary>
        /// Adds wrappers only. `DropDownList.AddRange` is the version that also fills the raw list.
        /// </summary>
        public void AddRangeItem(object[] element)
        {
            foreach (object item in element)
            {
                AddItem(item);
            }
        }

        /// <summary>
        /// Removes by position; `DropDownList.RemoveAt` has already removed the matching raw
        /// element at the same index.
        /// </summary>
        public void RemoveAtItem(int index)
        {
            base.Items.RemoveAt(index);
            if (base.Items.Count < 1)
            {
                ResetHieght();
            }
        }

        public void RemoveRangeItem(int index,int count)
        {
            base.Items.RemoveRange(index,count);
            if (base.Items.Count < 1)
            {
                ResetHieght();
            }
        }

        public void ClearItems()
        {
            base.Items.Clear();
            ResetHieght();
        }

        /// <summary>
        /// Builds the wrapper the way `AddItem` does and places it at the index
        /// `DropDownList.Insert` used for the raw element.
        /// </summary>
        public void InsertItem(int index, object element)
        {
            base.Items.Insert(index, new CustomComboBoxItem(Common.ConversionUtils.ToString(element),element));
        }

        private void ResetHieght()
        {
            // Goes through the `Height` setter, so `OnSizeChanged` clamping applies.
            Height = MinDropDownHeight;
        }

        public int ActualWidth
        {
            get
            {
                // Forces each wrapper to recalculate its size and keeps the widest width. It adds
                // the vertical scroller's width when that scroller is visible, then the left and
                // right padding. For example, widths 80 and 120, a 17-pixel scroller and 2+2
                // padding give 141.
                int actualWidth = 0;

                foreach (CustomComboBoxItem item in base.Items)
                {
                    item.NeedRecalculateSize = true;
                    actualWidth = Math.Max(actualWidth, item.CalculateSize().Width);
                }

                if (pnlOwner.VerticalScroll.Visible)
                {
                    actualWidth += vScroller.Width;
                }

                actualWidth += Padding.Left + Padding.Right;
                return actualWidth;
            }
        }
    }
}
