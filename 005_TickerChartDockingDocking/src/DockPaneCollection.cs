/*
 * Keeps dock panes in order, read-only to outside code, while internal members add, insert, remove
 * and close them; Add skips a pane already present and returns its index.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TickerChartDocking.Docking
{
	public class DockPaneCollection : ReadOnlyCollection<DockPane>
	{
		internal DockPaneCollection() : base(new List<DockPane>())
		{
		}

		internal int Add(DockPane pane)
		{
			if (Items.Contains(pane))
				return Items.IndexOf(pane);

			Items.Add(pane);
			return Count - 1;
		}

		internal void AddAt(DockPane pane, int index)
		{
			// Only existing positions 0 to Count-1 are accepted, so an empty collection takes no
			// insert.
			if (index < 0 || index > Items.Count - 1)
				return;

			if (Contains(pane))
				return;

			Items.Insert(index, pane);
		}

		internal void Dispose()
		{
			for (int i = Count - 1; i >= 0; i--)
				this[i].Close();
		}

		internal void Remove(DockPane pane)
		{
			Items.Remove(pane);
		}
	}
}
