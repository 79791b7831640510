/*
 * Draws the tabs of the contents auto-hidden on one edge of a dock panel, and shows the pane of
 * the slid-out content over the panel. AutoHideStrip rebuilds its tab rectangles on every paint
 * from the panel's auto-hide panes for its dock state. Mouse clicks are tested against the
 * rectangles kept from the last paint, so a click before the first paint hits nothing.
 * AutoHideWindow takes the chosen content's pane as its child, fills itself with it and sizes
 * itself along one side of EdgeArea.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// The tabs of the auto-hidden contents on one edge of a panel; a click slides the content out.
	/// </summary>
	internal class AutoHideStrip : Control
	{
		/// <summary>
		/// Gap in pixels before the first tab and between tabs; LayoutTabs adds twice this again
		/// after each pane's group.
		/// </summary>
		private const int TabGap = 4;

		private readonly DockPanel m_dockPanel;
		/// <summary>
		/// Filled by LayoutTabs in pane-then-content order, and read by OnMouseDown for hit
		/// testing.
		/// </summary>
		private readonly List<KeyValuePair<IDockContent, Rectangle>> m_tabs = new List<KeyValuePair<IDockContent, Rectangle>>();

		public AutoHideStrip(DockPanel dockPanel, DockState dockState)
		{
			m_dockPanel = dockPanel;
			DockState = dockState;
			Visible = false;
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, false);
		}

		public DockState DockState { get; }

		private bool IsVertical
		{
			get { return DockState == DockState.DockLeftAutoHide || DockState == DockState.DockRightAutoHide; }
		}

		public bool HasContents
		{
			get
			{
				foreach (DockPane pane in m_dockPanel.GetAutoHidePanes(DockState))
				{
					if (pane.Contents.Count > 0)
						return true;
				}
				return false;
			}
		}

		private void LayoutTabs(Graphics g)
		{
			m_tabs.Clear();
			int position = TabGap;
			foreach (DockPane pane in m_dockPanel.GetAutoHidePanes(DockState))
			{
				foreach (IDockContent content in pane.Contents)
				{
					// Tab length is the text width rounded up plus 16; for example, text 40.3 px
					// wide gives 41 + 16 = 57. A null TabText is measured as empty, which gives
					// 16.
					int length = (int)Math.Ceiling(g.MeasureString(content.DockHandler.TabText ?? "", Font).Width) + 16;
					// Vertical strips stack tabs downward and horizontal strips run them
					// rightward, each inset by 2 px on both cross sides.
					Rectangle bounds = IsVertical ? new Rectangle(2, position, Width - 4, length) : new Rectangle(position, 2, length, Height - 4);
					m_tabs.Add(new KeyValuePair<IDockContent, Rectangle>(content, bounds));
					position += length + TabGap;
				}
				// Tabs within one pane end up 4 px apart, while groups of different panes are 12
				// px apart (4 + 8).
				position += TabGap * 2;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			using (Brush back = new SolidBrush(m_dockPanel.DockBackColor))
				g.FillRectangle(back, ClientRectangle);
			// Layout runs inside paint, so the tabs follow the current contents and font before
			// they are drawn and later clicked.
			LayoutTabs(g);
			foreach (KeyValuePair<IDockContent, Rectangle> tab in m_tabs)
			{
				bool active = m_dockPanel.ActiveAutoHideContent == tab.Key;
				Color backColor = active ? m_dockPanel.DockPanel_Docked_ToolStrip_AutoHide_Tab_ActiveBackColor : m_dockPanel.DockPanel_Docked_ToolStrip_AutoHide_Tab_InactiveBackColor;
				using (Brush brush = new SolidBrush(backColor))
					g.FillRectangle(brush, tab.Value);
				using (Pen pen = new Pen(m_dockPanel.DockPanel_Docked_ToolStrip_AutoHide_Tab_BorderColor))
					g.DrawRectangle(pen, tab.Value.X, tab.Value.Y, tab.Value.Width - 1, tab.Value.Height - 1);

				StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
				using (Brush brush = new SolidBrush(m_dockPanel.DockPanel_Document_ToolStrip_Tab_Active_ForeColor))
				{
					if (IsVertical)
					{
						GraphicsState state = g.Save();
						// Moves the origin to the tab's centre and rotates 90 degrees, so the text
						// runs along the tall tab.
						g.TranslateTransform(tab.Value.X + tab.Value.Width / 2f, tab.Value.Y + tab.Value.Height / 2f);
						g.RotateTransform(90);
						// The layout box swaps width and height and is centred on the new origin
						// to match the rotated axes.
						g.DrawString(tab.Key.DockHandler.TabText ?? "", Font, brush, new RectangleF(-tab.Value.Height / 2f, -tab.Value.Width / 2f, tab.Value.Height, tab.Value.Width), format);
						g.Restore(state);
					}
					else
					{
						g.DrawString(tab.Key.DockHandler.TabText ?? "", Font, brush, tab.Value, format);
					}
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			foreach (KeyValuePair<IDockContent, Rectangle> tab in m_tabs)
			{
				if (!tab.Value.Contains(e.Location))
					continue;
				// Clicking the tab that is already out hides it again; any other tab activates its
				// content.
				if (m_dockPanel.ActiveAutoHideContent == tab.Key)
					m_dockPanel.ActiveAutoHideContent = null;
				else
					tab.Key.DockHandler.Activate();
				// Only the first tab that contains the point is handled.
				return;
			}
		}
	}

	/// <summary>
	/// Shows the pane of the slid-out auto-hidden content over the panel, on its edge.
	/// </summary>
	internal class AutoHideWindow : Panel
	{
		private readonly DockPanel m_dockPanel;

		public AutoHideWindow(DockPanel dockPanel)
		{
			m_dockPanel = dockPanel;
			Visible = false;
		}

		public DockPane Pane { get; private set; }

		/// <summary>
		/// The panel's room inside its auto-hide strips, along whose edge the window slides out.
		/// </summary>
		public Rectangle EdgeArea { get; set; }

		public void ShowContent(IDockContent content)
		{
			DockPane pane = content == null ? null : content.DockHandler.Pane;
			// The old pane is detached only when another pane replaces it and it is still a child
			// here.
			if (Pane != null && Pane != pane && Controls.Contains(Pane))
				Controls.Remove(Pane);
			Pane = pane;
			if (pane == null)
			{
				Visible = false;
				return;
			}
			pane.ActiveContent = content;
			if (!Controls.Contains(pane))
				Controls.Add(pane);
			pane.Dock = DockStyle.Fill;
			RefreshBounds();
			Visible = true;
			BringToFront();
		}

		public void RefreshBounds()
		{
			if (Pane == null)
				return;
			Rectangle area = EdgeArea;
			DockState state = Pane.DockState;
			bool rightToLeft = m_dockPanel.IsRightToleft;
			if (state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide)
			{
				int width = PortionToSize(m_dockPanel.GetPortion(DockHelper.ToggleAutoHideState(state)), area.Width);
				// Right-to-left layout mirrors the side: a left auto-hide pane slides from the
				// right edge, and a right one from the left.
				bool onLeft = (state == DockState.DockLeftAutoHide) != rightToLeft;
				Bounds = onLeft ? new Rectangle(area.X, area.Y, width, area.Height) : new Rectangle(area.Right - width, area.Y, width, area.Height);
			}
			else
			{
				int height = PortionToSize(m_dockPanel.GetPortion(DockHelper.ToggleAutoHideState(state)), area.Height);
				Bounds = state == DockState.DockTopAutoHide ? new Rectangle(area.X, area.Y, area.Width, height) : new Rectangle(area.X, area.Bottom - height, area.Width, height);
			}
		}

		private static int PortionToSize(double portion, int total)
		{
			// A portion above 1 is a pixel size capped at the total, for example 300 against 250
			// gives 250. Otherwise it is a fraction, so 0.25 of 800 gives 200.
			return portion > 1 ? Math.Min((int)portion, total) : (int)(total * portion);
		}
	}
}
