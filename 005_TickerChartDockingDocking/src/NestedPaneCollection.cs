using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// Where a pane sits among the panes of one area: on which side of which earlier pane, and
	/// what share of that pane's room it takes.
	/// </summary>
	public sealed class NestedDockingStatus
	{
		internal NestedDockingStatus(DockPane pane)
		{
			DockPane = pane;
		}

		public DockPane DockPane { get; }

		public NestedPaneCollection NestedPanes { get; internal set; }

		public DockPane PreviousPane { get; internal set; }

		public DockAlignment Alignment { get; internal set; } = DockAlignment.Left;

		public double Proportion { get; internal set; } = 0.5;

		internal void SetStatus(NestedPaneCollection nestedPanes, DockPane previousPane, DockAlignment alignment, double proportion)
		{
			NestedPanes = nestedPanes;
			PreviousPane = previousPane;
			Alignment = alignment;
			Proportion = proportion;
		}
	}

	/// <summary>
	/// The panes of one area of a panel (a side, the documents, or a floating window), each
	/// placed relative to an earlier one. The first pane fills the area; each later pane takes its
	/// share of its previous pane's room on its side.
	/// </summary>
	public sealed class NestedPaneCollection : ReadOnlyCollection<DockPane>
	{
		internal NestedPaneCollection(DockState dockState, FloatWindow floatWindow) : base(new List<DockPane>())
		{
			DockState = dockState;
			FloatWindow = floatWindow;
		}

		public DockState DockState { get; }

		public FloatWindow FloatWindow { get; }

		internal void Add(DockPane pane, DockPane previousPane, DockAlignment alignment, double proportion)
		{
			if (Items.Contains(pane))
				Items.Remove(pane);
			if (previousPane != null && !Items.Contains(previousPane))
				previousPane = null;
			if (previousPane == null && Items.Count > 0)
			{
				// Without a pane to dock against, a new pane shares the room of the last one.
				previousPane = Items[Items.Count - 1];
				alignment = DockState == DockState.DockLeft || DockState == DockState.DockRight ? DockAlignment.Bottom : DockAlignment.Right;
				proportion = 0.5;
			}
			pane.NestedDockingStatus.SetStatus(this, previousPane, alignment, proportion);
			Items.Add(pane);
		}

		/// <summary>
		/// Takes a pane out; a pane placed against it takes its place, and the panes placed
		/// against either follow.
		/// </summary>
		internal void Remove(DockPane pane)
		{
			int index = Items.IndexOf(pane);
			if (index < 0)
				return;
			SwitchPaneWithFirstChild(pane);
			index = Items.IndexOf(pane);
			DockPane previousPane = pane.NestedDockingStatus.PreviousPane;
			foreach (DockPane item in Items)
			{
				if (item.NestedDockingStatus.PreviousPane == pane)
					item.NestedDockingStatus.PreviousPane = previousPane;
			}
			Items.RemoveAt(index);
		}

		/// <summary>
		/// When a later pane is placed against this pane, the two change places: the later pane
		/// takes over this pane's place and room, and this pane ends on the later pane's side of it.
		/// So the pane can leave the area without the ones placed against it losing their place.
		/// </summary>
		public void SwitchPaneWithFirstChild(DockPane pane)
		{
			int index = Items.IndexOf(pane);
			if (index < 0)
				return;
			DockPane child = null;
			for (int i = index + 1; i < Items.Count; i++)
			{
				if (Items[i].NestedDockingStatus.PreviousPane == pane)
				{
					child = Items[i];
					break;
				}
			}
			if (child == null)
				return;

			NestedDockingStatus paneStatus = pane.NestedDockingStatus;
			NestedDockingStatus childStatus = child.NestedDockingStatus;
			DockPane panePrevious = paneStatus.PreviousPane;
			DockAlignment paneAlignment = paneStatus.Alignment;
			double paneProportion = paneStatus.Proportion;
			DockAlignment childAlignment = childStatus.Alignment;
			double childProportion = childStatus.Proportion;

			foreach (DockPane item in Items)
			{
				if (item != child && item.NestedDockingStatus.PreviousPane == pane)
					item.NestedDockingStatus.PreviousPane = child;
			}
			childStatus.SetStatus(this, panePrevious, paneAlignment, paneProportion);
			paneStatus.SetStatus(this, child, Opposite(childAlignment), 1 - childProportion);

			int childIndex = Items.IndexOf(child);
			Items[index] = child;
			Items[childIndex] = pane;
		}

		private static DockAlignment Opposite(DockAlignment alignment)
		{
			switch (alignment)
			{
				case DockAlignment.Left:
					return DockAlignment.Right;
				case DockAlignment.Right:
					return DockAlignment.Left;
				case DockAlignment.Top:
					return DockAlignment.Bottom;
				default:
					return DockAlignment.Top;
			}
		}

		/// <summary>
		/// The bounds of each pane within the area, worked out in the order the panes were placed.
		/// </summary>
		internal Dictionary<DockPane, Rectangle> GetPaneBounds(Rectangle area, bool rightToLeft)
		{
			Dictionary<DockPane, Rectangle> bounds = new Dictionary<DockPane, Rectangle>();
			foreach (DockPane pane in Items)
			{
				NestedDockingStatus status = pane.NestedDockingStatus;
				Rectangle previous;
				if (status.PreviousPane == null || !bounds.TryGetValue(status.PreviousPane, out previous))
				{
					bounds[pane] = area;
					continue;
				}

				DockAlignment alignment = status.Alignment;
				if (rightToLeft && alignment == DockAlignment.Left)
					alignment = DockAlignment.Right;
				else if (rightToLeft && alignment == DockAlignment.Right)
					alignment = DockAlignment.Left;

				double proportion = status.Proportion <= 0 || status.Proportion >= 1 ? 0.5 : status.Proportion;
				Rectangle own;
				Rectangle rest;
				if (alignment == DockAlignment.Left || alignment == DockAlignment.Right)
				{
					int width = (int)(previous.Width * proportion);
					if (alignment == DockAlignment.Left)
					{
						own = new Rectangle(previous.X, previous.Y, width, previous.Height);
						rest = new Rectangle(previous.X + width, previous.Y, previous.Width - width, previous.Height);
					}
					else
					{
						own = new Rectangle(previous.Right - width, previous.Y, width, previous.Height);
						rest = new Rectangle(previous.X, previous.Y, previous.Width - width, previous.Height);
					}
				}
				else
				{
					int height = (int)(previous.Height * proportion);
					if (alignment == DockAlignment.Top)
					{
						own = new Rectangle(previous.X, previous.Y, previous.Width, height);
						rest = new Rectangle(previous.X, previous.Y + height, previous.Width, previous.Height - height);
					}
					else
					{
						own = new Rectangle(previous.X, previous.Bottom - height, previous.Width, height);
						rest = new Rectangle(previous.X, previous.Y, previous.Width, previous.Height - height);
					}
				}
				bounds[status.PreviousPane] = rest;
				bounds[pane] = own;
			}
			return bounds;
		}
	}
}
