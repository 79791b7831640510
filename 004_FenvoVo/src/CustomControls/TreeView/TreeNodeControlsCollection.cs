/*
 * Wraps a list of CustomTreeNodeControl items that belong to one tree node, and passes the list
 * operations straight through. Only Add sets an item's Parent to the owning node, and only a
 * Remove that succeeds clears it. AddRange, Insert, the indexer setter, RemoveAt, RemoveAll and
 * Clear change the list without touching Parent. GetEnumerator hands out the list's struct
 * enumerator, which is all foreach needs even though the class implements no collection interface.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FenvoVo.CustomControls.TreeView
{
    public class TreeNodeControlsCollection
    {
        #region Private Members
        private List<CustomTreeNodeControl> list;
        private CustomTreeNode              owner;
        #endregion Private Members

        #region Constructor

        internal TreeNodeControlsCollection(CustomTreeNode owner)
        {
            this.list = new List<CustomTreeNodeControl>();
            this.owner = owner;
        }

        #endregion Constructor

        #region Methods

        public void Add(CustomTreeNodeControl item)
        {
            // With a null owner, items keep whatever Parent they already had.
            if (owner != null)
                item.Parent = owner;
            this.list.Add(item);
        }

        public void AddRange(IEnumerable<CustomTreeNodeControl> collection)
        {
            // Items come in without their Parent being set to the owner.
            this.list.AddRange(collection);
        }

        public void Clear()
        {
            this.list.Clear();
        }

        public bool Contains(CustomTreeNodeControl item)
        {
            return this.list.Contains(item);
        }

        public void CopyTo(CustomTreeNodeControl[] array)
        {
            this.list.CopyTo(array);
        }

        public List<CustomTreeNodeControl>.Enumerator GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        public void ForEach(Action<CustomTreeNodeControl> action)
        {
            this.list.ForEach(action);
        }

        public int IndexOf(CustomTreeNodeControl item)
        {
            // As with List, these return -1 when the item is absent.
            return this.list.IndexOf(item);
        }

        public int IndexOf(CustomTreeNodeControl item, int index)
        {
            return this.list.IndexOf(item, index);
        }

        public int IndexOf(CustomTreeNodeControl item, int index, int count)
        {
            return this.list.IndexOf(item, index, count);
        }

        public void Insert(int index, CustomTreeNodeControl item)
        {
            this.list.Insert(index, item);
        }

        public bool Remove(CustomTreeNodeControl item)
        {
            bool result = this.list.Remove(item);
            // Parent is cleared only when the item was actually found and removed.
            if (result)
                item.Parent = null;
            return result;
        }

        public void RemoveAt(int index)
        {
            this.list.RemoveAt(index);
        }

        public int RemoveAll(Predicate<CustomTreeNodeControl> match)
        {
            return this.list.RemoveAll(match);
        }

        public void Sort()
        {
            // Uses the default comparer for the element type, so the type must support default
            // comparison or the sort throws.
            this.list.Sort();
        }

        public void Sort(IComparer<CustomTreeNodeControl> comparer)
        {
            this.list.Sort(comparer);
        }

        #endregion Methods
        
        #region Properties

        public int Count
        {
            get { return this.list.Count; }
        }

        public CustomTreeNodeControl this[int index]
        {
            get { return this.list[index]; }
            // Replacing an item this way leaves Parent unchanged on both the old item and the new
            // one.
            set { this.list[index] = value; }
        }

        #endregion Properties
    }
}
