/*
 * Lays out one dock area of a DockPanel and lets the user resize it by dragging a strip on one
 * edge. SplitterSide chooses the edge: the one opposite the named side, or no strip for None.
 * OnLayout takes the strip out of the client area and lets NestedPanes split the rest among panes.
 * A drag starts in OnMouseDown on the strip, turns each mouse move into a portion the panel stores
 * for this DockState, and ends in OnMouseUp; the three drag fields carry it between those calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// One area of a panel (a side or the documents) that lays out its nested panes; a side area
	/// has a splitter on its inner edge that resizes it.
	/// </summary>
	internal class DockWindow : Panel
	{
		/// <summary>
		/// Strip thickness in pixels; layout, painting, hit testing and the dragged size all use
		/// it.
		/// </summary>
		private const int SplitterSize = 4;

		private readonly DockPanel m_dockPanel;
		private bool m_dragging;
		private Point m_dragStart;
		private Rectangle m_dragStartBounds;

		public DockWindow(DockPanel dockPanel, DockState dockState)
		{
			m_dockPanel = dockPanel;
			DockState = dockState;
			NestedPanes = new NestedPaneCollection(dockState, null);
			SplitterSide = DockStyle.None;
			Visible = dockState == DockState.Document;
		}

		public DockState DockState { get; }

		public NestedPaneCollection NestedPanes { get; }

		/// <summary>
		/// The side of the panel the area is on; its splitter is on the other edge.
		/// </summary>
		public DockStyle SplitterSide { get; set; }

		public double Portion
		{
			get { return m_dockPanel.GetPortion(DockState); }
		}

		private Rectangle SplitterBounds
		{
			get
			{
				// Left gives a strip at x = Width - 4, so the strip faces the panel's centre; None
				// gives an empty rectangle, which contains no point, so no drag can start.
				switch (SplitterSide)
				{
					case DockStyle.Left:
						return new Rectangle(Width - SplitterSize, 0, SplitterSize, Height);
					case DockStyle.Right:
						return new Rectangle(0, 0, SplitterSize, Height);
					case DockStyle.Top:
						return new Rectangle(0, Height - SplitterSize, Width, SplitterSize);
					case DockStyle.Bottom:
						return new Rectangle(0, 0, Width, SplitterSize);
					default:
						return Rectangle.Empty;
				}
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			Rectangle area = ClientRectangle;
			switch (SplitterSide)
			{
				case DockStyle.Left:
					area.Width -= SplitterSize;
					break;
				case DockStyle.Right:
					area.X += SplitterSize;
					area.Width -= SplitterSize;
					break;
				case DockStyle.Top:
					area.Height -= SplitterSize;
					break;
				case DockStyle.Bottom:
					area.Y += SplitterSize;
					area.Height -= SplitterSize;
					break;
			}
			Dictionary<DockPane, Rectangle> bounds = NestedPanes.GetPaneBounds(area, m_dockPanel.IsRightToleft);
			foreach (KeyValuePair<DockPane, Rectangle> item in bounds)
			{
				Rectangle paneBounds = item.Value;
				// One pixel off every side leaves a two-pixel gap between neighbouring panes.
				paneBounds.Inflate(-1, -1);
				item.Key.Bounds = paneBounds;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle splitter = SplitterBounds;
			if (splitter.IsEmpty)
				return;
			using (Brush brush = new SolidBrush(m_dockPanel.DockInternalBorderColor))
				e.Graphics.FillRectangle(brush, splitter);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (m_dragging)
			{
				// Screen coordinates are used because the area's bounds change while it resizes,
				// which would shift positions taken relative to it.
				Point current = Cursor.Position;
				int delta;
				int size;
				int total;
				switch (SplitterSide)
				{
					case DockStyle.Left:
						delta = current.X - m_dragStart.X;
						size = m_dragStartBounds.Width + delta;
						total = m_dockPanel.ClientSize.Width;
						break;
					case DockStyle.Right:
						// On a right side, moving left grows the area, so the sign flips. Example:
						// width 200, cursor 30 left gives delta 30, size 230, and 226 goes to
						// SizeToPortion once the strip is taken off.
						delta = m_dragStart.X - current.X;
						size = m_dragStartBounds.Width + delta;
						total = m_dockPanel.ClientSize.Width;
						break;
					case DockStyle.Top:
						delta = current.Y - m_dragStart.Y;
						size = m_dragStartBounds.Height + delta;
						total = m_dockPanel.ClientSize.Height;
						break;
					default:
						delta = m_dragStart.Y - current.Y;
						size = m_dragStartBounds.Height + delta;
						total = m_dockPanel.ClientSize.Height;
						break;
				}
				m_dockPanel.SetPortion(DockState, m_dockPanel.SizeToPortion(Portion, size - SplitterSize, total));
				return;
			}
			bool onSplitter = SplitterBounds.Contains(e.Location);
			if (onSplitter)
				Cursor = SplitterSide == DockStyle.Left || SplitterSide == DockStyle.Right ? Cursors.VSplit : Cursors.HSplit;
			else
				Cursor = Cursors.Default;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left && SplitterBounds.Contains(e.Location))
			{
				m_dragging = true;
				m_dragStart = Cursor.Position;
				m_dragStartBounds = Bounds;
				// Capture keeps moves arriving after the cursor leaves the strip.
				Capture = true;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (m_dragging)
			{
				m_dragging = false;
				Capture = false;
			}
		}
	}
}
