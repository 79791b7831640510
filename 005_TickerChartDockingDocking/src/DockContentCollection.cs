using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// The contents of a panel or of a pane, in the order they were added.
	/// </summary>
	public class DockContentCollection : ReadOnlyCollection<IDockContent>
	{
		internal DockContentCollection() : base(new List<IDockContent>())
		{
		}

		internal void Add(IDockContent content)
		{
			if (!Items.Contains(content))
				Items.Add(content);
		}

		internal void Insert(int index, IDockContent content)
		{
			Items.Remove(content);
			if (index > Items.Count)
				index = Items.Count;
			Items.Insert(index, content);
		}

		internal void Remove(IDockContent content)
		{
			Items.Remove(content);
		}
	}

	/// <summary>
	/// The floating windows of a panel.
	/// </summary>
	public class FloatWindowCollection : ReadOnlyCollection<FloatWindow>
	{
		internal FloatWindowCollection() : base(new List<FloatWindow>())
		{
		}

		internal void Add(FloatWindow floatWindow)
		{
			if (!Items.Contains(floatWindow))
				Items.Add(floatWindow);
		}

		internal void Remove(FloatWindow floatWindow)
		{
			Items.Remove(floatWindow);
		}
	}
}
