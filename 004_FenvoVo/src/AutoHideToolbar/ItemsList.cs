/*
 * Keeps an ordered list of controls in an ArrayList and tolerates bad input: GetAt returns null
 * and RemoveAt does nothing for an index outside the list, and Remove ignores controls not
 * present.
 */
using System.Collections;
using System.Windows.Forms;
using Common;

namespace FenvoVo.AutoHideToolbar
{
	public class ItemsList
	{
		private ArrayList MainArrayList;
		public int Count
		{
			get
			{
				return this.MainArrayList.Count;
			}
		}

		public void Add(Control item)
		{
			this.MainArrayList.Add(item);
		}

		/// <summary>
		/// Appends a non-selectable item with Separator style and empty text rather than a distinct
		/// separator type.
		/// </summary>
		public void AddSeparator()
		{
			FlatAutoHideToolbarSubItem subMenu = new FlatAutoHideToolbarSubItem();
			subMenu.Selectable =false;
			subMenu.Style =ItemStyle.Separator;
			subMenu.ItemText =string.Empty;
			this.Add(subMenu);
		}

		public void Clear()
		{
			this.MainArrayList.Clear();
		}

		/// <summary>
		/// Returns null both for an out-of-range index and for a stored null, so callers cannot
		/// tell the two apart.
		/// </summary>
		public Control GetAt(int index)
		{
			if (index < 0 || index >= this.MainArrayList.Count)
				return null;
			else
				return this.MainArrayList[index] as Control;
		}

		/// <summary>
		/// Duplicates are allowed by Add, and only the first occurrence is removed.
		/// </summary>
		public void Remove(Control item)
		{
			if (!this.MainArrayList.Contains(item))
				return;
			this.MainArrayList.Remove(item);
		}

		public void RemoveAt(int index)
		{
			if (index < 0 || index >= this.MainArrayList.Count)
				return;
			this.MainArrayList.RemoveAt(index);
		}

		public bool ContainsItem(Control item)
		{
			return this.MainArrayList.Contains(item);
		}

		public ItemsList()
		{
			PaintingPatch.INITIALIZER.init();
			this.MainArrayList = new ArrayList();
		}
	}
}
