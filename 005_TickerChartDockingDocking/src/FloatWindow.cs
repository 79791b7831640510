using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// A window of its own, owned by the panel's form, holding floating panes.
	/// </summary>
	public class FloatWindow : Form
	{
		private readonly Timer m_moveTimer;
		private Point m_moveStartCursor;
		private Point m_moveStartLocation;
		private bool m_closingEmpty;

		/// <summary>
		/// Whether new floating windows show an icon in the task bar.
		/// </summary>
		public static bool DefaultShowAlwaysScreenIcon = true;

		internal FloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds)
		{
			DockPanel = dockPanel;
			NestedPanes = new NestedPaneCollection(DockState.Float, this);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.Manual;
			ShowAlwaysScreenIcon = DefaultShowAlwaysScreenIcon;
			RightToLeft = dockPanel.RightToLeft;
			RightToLeftLayout = dockPanel.RightToLeftLayout;
			BackColor = dockPanel.DockBackColor;
			Font = dockPanel.Font;
			Bounds = bounds;
			m_moveTimer = new Timer { Interval = 15 };
			m_moveTimer.Tick += MoveTimer_Tick;
			dockPanel.AddFloatWindow(this);
			if (pane != null)
			{
				NestedPanes.Add(pane, null, DockAlignment.Left, 0.5);
				AddPaneControl(pane);
			}
		}

		public DockPanel DockPanel { get; }

		public NestedPaneCollection NestedPanes { get; }

		public bool IsFloat
		{
			get { return true; }
		}

		public bool ShowAlwaysScreenIcon
		{
			get { return ShowInTaskbar; }
			set { ShowInTaskbar = value; }
		}

		/// <summary>
		/// The active content of the window's active pane, or of its first pane.
		/// </summary>
		public IDockContent ActiveDockContent
		{
			get
			{
				if (DockPanel.ActivePane != null && NestedPanes.Contains(DockPanel.ActivePane))
					return DockPanel.ActivePane.ActiveContent;
				return NestedPanes.Count == 0 ? null : NestedPanes[0].ActiveContent;
			}
		}

		/// <summary>
		/// The window state a loaded layout saved for the window, applied by ReloadWindowState.
		/// </summary>
		internal FormWindowState SavedWindowState { get; set; } = FormWindowState.Normal;

		public void ReloadWindowState()
		{
			WindowState = SavedWindowState;
		}

		internal void AddPaneControl(DockPane pane)
		{
			if (!Controls.Contains(pane))
				Controls.Add(pane);
			RefreshTitle();
			PerformLayout();
		}

		internal void RemovePaneControl(DockPane pane)
		{
			if (Controls.Contains(pane))
				Controls.Remove(pane);
			PerformLayout();
		}

		internal void RefreshTitle()
		{
			IDockContent content = ActiveDockContent;
			Text = content == null ? "" : content.DockHandler.TabText;
		}

		/// <summary>
		/// Closes the window once its last pane has left, unless it is already closing.
		/// </summary>
		internal void CloseEmpty()
		{
			if (m_closingEmpty)
				return;
			m_closingEmpty = true;
			Close();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (NestedPanes == null)
				return;
			foreach (KeyValuePair<DockPane, Rectangle> item in NestedPanes.GetPaneBounds(ClientRectangle, DockPanel.IsRightToleft))
				item.Key.Bounds = item.Value;
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			IDockContent content = ActiveDockContent;
			if (content != null && DockPanel.ActiveContent != content)
				content.DockHandler.Activate();
		}

		/// <summary>
		/// Closing the window closes its contents; it stays open if one of them refuses.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.Cancel || m_closingEmpty)
				return;
			m_closingEmpty = true;
			foreach (DockPane pane in new List<DockPane>(NestedPanes))
			{
				foreach (IDockContent content in new List<IDockContent>(pane.Contents))
				{
					content.DockHandler.Close();
					if (!content.DockHandler.IsDisposed && content.DockHandler.Pane == pane)
					{
						m_closingEmpty = false;
						e.Cancel = true;
						return;
					}
				}
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			DockPanel.RemoveFloatWindow(this);
			base.OnFormClosed(e);
		}

		/// <summary>
		/// Moves the window with the mouse until the left button is let go, then lets the panel dock
		/// it where it was let go.
		/// </summary>
		internal void BeginMove(Point cursor)
		{
			m_moveStartCursor = cursor;
			Location = new Point(cursor.X - Width / 2, cursor.Y - 10);
			m_moveStartLocation = Location;
			m_moveTimer.Start();
		}

		private void MoveTimer_Tick(object sender, EventArgs e)
		{
			if ((MouseButtons & MouseButtons.Left) == 0)
			{
				m_moveTimer.Stop();
				DockPanel.EndDrag(this, Cursor.Position);
				return;
			}
			Point cursor = Cursor.Position;
			Location = new Point(m_moveStartLocation.X + cursor.X - m_moveStartCursor.X, m_moveStartLocation.Y + cursor.Y - m_moveStartCursor.Y);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_moveTimer.Dispose();
				DockPanel.RemoveFloatWindow(this);
			}
			base.Dispose(disposing);
		}
	}
}
