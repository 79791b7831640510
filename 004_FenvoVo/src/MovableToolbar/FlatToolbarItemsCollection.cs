/*
 * Keeps an ordered list of toolbar items and raises ItemAdded and ItemRemoved with the affected
 * item as the sender. AddSeparator and Clear change the list without raising either event.
 */
using System;

using System.Collections;
using System.Windows.Forms;
using FenvoVo.Menu.Toolbar;
using FenvoVo.MovableToolbar;
using Common;

namespace FenvoVo.MovableToolbar
{
	public class FlatToolbarItemsCollection
	{
		public event System.EventHandler ItemAdded;
		public event System.EventHandler ItemRemoved;  
		
		ArrayList elements;
		public ArrayList Elements
		{
			get { return elements; }
		}

		public int Count
		{
			get { return elements.Count; }
		}

		public void Add(FlatToolbarItem item)
		{
			elements.Add(item);
			if(ItemAdded != null)
			{
				ItemAdded(item, new EventArgs());
			}
		}
        public void AddSeparator()
        {
            elements.Add(new FlatToolbarSeparator());
        }

		public void Clear()
		{
			elements.Clear();
		}

		public ToolStripItem GetAt(int index)
		{
			// An index out of range returns null, and so does an element that is not a
			// ToolStripItem.
			if(index < 0 || index >= elements.Count)
				return null;
			return elements[index] as ToolStripItem;
		}
		
		public void Remove(ToolStripItem item)
		{
			// An item not in the list is ignored, and no event is raised.
			if(elements.Contains(item))
			{
				elements.Remove(item);
				if(ItemRemoved != null)
				{
					ItemRemoved(item, new EventArgs());
				}
			}
		}

		public void RemoveAt(int index)
		{
			if(index >= 0 && index < elements.Count)
			{
				object item = elements[index];
				elements.RemoveAt(index);
				if(ItemRemoved != null)
				{
					ItemRemoved(item, new EventArgs());
				}
			}
		}

		public bool ContainsItem(ToolStripItem item)
		{
			return elements.Contains(item);
		}

        public FlatToolbarItemsCollection()
		{
			elements = new ArrayList();
		}
	}
}
