/*
 * Wraps a list of child CustomTreeNode objects for one owning node and passes the list operations
 * straight through. CustomTreeView finds siblings through it with IndexOf and the integer indexer.
 * Only Add gives an item the owner as Parent, and only a Remove that succeeds clears it. AddRange,
 * Insert, the indexer setter, RemoveAt, RemoveAll and Clear leave Parent as it was. The object
 * indexer offers a read-only lookup by equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FenvoVo.CustomControls.TreeView
{
    public class TreeNodesCollection
    {
        #region Private Members
        private List<CustomTreeNode>    list;
        private CustomTreeNode          owner;
        #endregion Private Members

        #region Constructor

        internal TreeNodesCollection(CustomTreeNode owner)
        {
            this.list = new List<CustomTreeNode>();
            this.owner = owner;
        }

        #endregion Constructor

        #region Methods

        public void Add(CustomTreeNode item)
        {
            // With a null owner, nodes keep their existing Parent, which the keyboard navigation
            // in CustomTreeView reads through Parent.ChildNodes.
            if (owner != null)
                item.Parent = owner;
            this.list.Add(item);
        }

        public void AddRange(IEnumerable<CustomTreeNode> collection)
        {
            // Nodes added here keep their previous Parent.
            this.list.AddRange(collection);
        }

        public void Clear()
        {
            this.list.Clear();
        }

        public bool Contains(CustomTreeNode item)
        {
            return this.list.Contains(item);
        }

        public void CopyTo(CustomTreeNode[] array)
        {
            this.list.CopyTo(array);
        }

        public List<CustomTreeNode>.Enumerator GetEnumerator()
        {
            return this.list.GetEnumerator();
        }

        public void ForEach(Action<CustomTreeNode> action)
        {
            this.list.ForEach(action);
        }

        public int IndexOf(CustomTreeNode item)
        {
            // Returns -1 for a node that is not in the list. CustomTreeView relies on this lookup
            // to find a node's place among its siblings.
            return this.list.IndexOf(item);
        }

        public int IndexOf(CustomTreeNode item, int index)
        {
            return this.list.IndexOf(item, index);
        }

        public int IndexOf(CustomTreeNode item, int index, int count)
        {
            return this.list.IndexOf(item, index, count);
        }

        public void Insert(int index, CustomTreeNode item)
        {
            this.list.Insert(index, item);
        }

        public bool Remove(CustomTreeNode item)
        {
            bool result = this.list.Remove(item);
            // Parent is cleared only after the node was actually found and removed.
            if (result)
                item.Parent = null;
            return result;
        }

        public void RemoveAt(int index)
        {
            this.list.RemoveAt(index);
        }

        public int RemoveAll(Predicate<CustomTreeNode> match)
        {
            return this.list.RemoveAll(match);
        }

        public void Sort()
        {
            // Uses the element type's default comparison and throws if the nodes do not support
            // one.
            this.list.Sort();
        }

        public void Sort(IComparer<CustomTreeNode> comparer)
        {
            this.list.Sort(comparer);
        }

        #endregion Methods
        
        #region Properties

        public int Count
        {
            get { return this.list.Count; }
        }

        public CustomTreeNode this[int index]
        {
            get { return this.list[index]; }
            set { this.list[index] = value; }
        }

        /// <summary>
        /// A linear search that returns the first node whose Equals accepts obj, or null when none
        /// does, so an empty collection always yields null.
        /// </summary>
        public CustomTreeNode this[object obj]
        {
            get { foreach (CustomTreeNode node in list)
                {
                    if (node.Equals(obj))
                        return node;
                }
                return null; }
        }
        #endregion Properties
    }
}
