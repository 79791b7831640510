/*
 * Provides the list box's item list: a List whose Add, AddRange, Insert, Remove, RemoveAt and
 * Clear hide the base methods and, after changing the list, report the change through one callback
 * given at construction. The callback gets the affected items, the operation and, for Insert and
 * RemoveAt, the index; a null callback leaves a plain list. Because these methods hide rather than
 * override, calls through a List or IList reference skip the callback.
 */
using System;
using System.Collections.Generic;

namespace FenvoVo.CustomControls
{
    public partial class CustomListBox
    {
        public class ListViewItemsCollection : List<CustomListBoxItem>
        {
            internal protected enum ItemOperations
            {

                Added,
                Clear,
                Remove,
                Insert
            };

            internal protected delegate void ItemsOperationEventHandler(CustomListBoxItem[] items, ItemOperations operation, object param);

            private ItemsOperationEventHandler _operation;

            /// <summary>
            /// Returns the first item whose non-null Name equals the key, or null when none does.
            /// </summary>
            public CustomListBoxItem this[object name]
            {
                get
                {
                    foreach (CustomListBoxItem item in this)
                        if (item.Name != null && item.Name.Equals(name))
                            return item;
                    return null;
                }
            }

            public new CustomListBoxItem this[int index]
            {
                get
                {
                    return base[index];
                }
            }

            internal protected ListViewItemsCollection(ItemsOperationEventHandler itemOperation)
            {
                _operation = itemOperation;
            }

            /// <summary>
            /// Adds the specified item.
            /// </summary>
            /// <param name="item">The item.</param>
            public new void Add(CustomListBoxItem item)
            {
                // The item is added before the callback runs, so the handler already sees it in
                // the list.
                base.Add(item);
                if (_operation != null)
                    _operation(new CustomListBoxItem[1] { item }, ItemOperations.Added, null);
            }

            /// <summary>
            /// Goes through Add, so the callback fires once per item.
            /// </summary>
            public new void AddRange(IEnumerable<CustomListBoxItem> list)
            {
                foreach (CustomListBoxItem item in list)
                    Add(item);
            }

            /// <summary>
            /// Inserts the specified item at the given index.
            /// </summary>
            /// <param name="i">The index.</param>
            /// <param name="item">The item.</param>
            public new void Insert(int i, CustomListBoxItem item)
            {
                base.Insert(i, item);
                if (_operation != null)
                {
                    CustomListBoxItem[] items = new CustomListBoxItem[] { item };
                    _operation(items, ItemOperations.Insert, i);
                }
            }

            /// <summary>
            /// Removes the specified item.
            /// </summary>
            /// <param name="item">The item.</param>
            public new void Remove(CustomListBoxItem item)
            {
                base.Remove(item);
                if (_operation != null)
                    _operation(new CustomListBoxItem[1] { item }, ItemOperations.Remove, null);
            }

            /// <summary>
            /// Removes the item at the given index.
            /// </summary>
            /// <param name="i">The index.</param>
            public new void RemoveAt(int i)
            {
                // The item is read before removal so the callback receives it along with its
                // former index.
                CustomListBoxItem item = this[i];
                base.RemoveAt(i);
                if (_operation != null)
                    _operation(new CustomListBoxItem[] { item }, ItemOperations.Remove, i);
            }

            /// <summary>
            /// Clears this instance.
            /// </summary>
            public new void Clear()
            {
                base.Clear();
                if (_operation != null)
                    _operation(new CustomListBoxItem[0], ItemOperations.Clear, null);
            }
            private new int RemoveAll(Predicate<CustomListBoxItem> match)
            {
                return 0;
            }

            /// <summary>
            /// Reorders through the base methods without any notification; newIndex counts
            /// positions after the removal, e.g. moving 0 to 2 in A,B,C,D gives B,C,A,D.
            /// </summary>
            public void MoveToLocation(int itemIndex, int newIndex)
            {

                CustomListBoxItem item = this[itemIndex];
                base.RemoveAt(itemIndex);
                base.Insert(newIndex, item);
            }

            public bool ContainsName(object name)
            {
                foreach (CustomListBoxItem item in this)
                    if (item.Name != null && item.Name.Equals(name))
                        return true;
                return false;
            }
        }
    }

}
