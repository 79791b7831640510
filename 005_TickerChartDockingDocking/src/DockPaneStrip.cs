/*
 * Draws a pane's tabs and turns the mouse on them into activation, closing, the overflow menu and
 * drags. Each paint first runs LayoutTabs, which refills the tab rectangles, the list of hidden
 * contents and the overflow arrow's bounds. OnPaint then sets the close cross's bounds while it
 * draws the active document tab. The mouse handlers read these fields, so they act on the layout
 * of the last paint. A left press records the content and point under the mouse; a later move past
 * the system drag size hands that content to the panel's BeginDrag, and any release clears the
 * record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// The tabs of a pane: a click activates a content, the cross on a document's active tab
	/// closes it, the arrow at the end lists the contents that have no room, and a tab dragged
	/// away takes its content out as the caption's drag does.
	/// </summary>
	internal class DockPaneStrip : Control
	{
		/// <summary>
		/// Space left free on each side of a tab's text, in pixels.
		/// </summary>
		private const int TabPadding = 8;
		/// <summary>
		/// Side of the square the close cross is drawn in.
		/// </summary>
		private const int CloseSize = 14;
		/// <summary>
		/// Width kept free at the end of the strip for the overflow arrow, whether or not the arrow
		/// is shown.
		/// </summary>
		private const int OverflowWidth = 18;

		private readonly DockPane m_pane;
		/// <summary>
		/// The tabs shown, in pane order, each with its rectangle in client coordinates; refilled
		/// on each paint.
		/// </summary>
		private readonly List<KeyValuePair<IDockContent, Rectangle>> m_tabs = new List<KeyValuePair<IDockContent, Rectangle>>();
		/// <summary>
		/// Contents that did not fit, offered by the overflow arrow's menu.
		/// </summary>
		private readonly List<IDockContent> m_hidden = new List<IDockContent>();
		/// <summary>
		/// Set only while painting the active tab of a document pane whose content shows a close
		/// button; empty otherwise, so no click then counts as a close.
		/// </summary>
		private Rectangle m_closeBounds = Rectangle.Empty;
		private Rectangle m_overflowBounds = Rectangle.Empty;
		/// <summary>
		/// Content under the mouse, painted with the hover colours.
		/// </summary>
		private IDockContent m_hoverContent;
		/// <summary>
		/// Content pressed with the left button, kept until the mouse moves past the drag size or a
		/// button is released.
		/// </summary>
		private IDockContent m_pressedContent;
		private Point m_pressedLocation;

		public DockPaneStrip(DockPane pane)
		{
			m_pane = pane;
			// The strip paints everything itself, double-buffered, and repaints whole on resize.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// Not selectable, so the strip itself does not take the focus when clicked.
			SetStyle(ControlStyles.Selectable, false);
		}

		public int MeasureHeight()
		{
			// Document panes get a strip two pixels taller than tool panes.
			return m_pane.Appearance == DockPane.AppearanceStyle.Document ? 24 : 22;
		}

		private Font TabFont
		{
			get { return m_pane.DockPanel.Font; }
		}

		/// <summary>
		/// Lays tabs out from x = 2, each as wide as its measured text plus padding on both sides,
		/// with a 1-pixel gap. The first tab is placed even when it is too wide. A later tab that
		/// would pass the room before the arrow goes to m_hidden, but a narrower tab after it may
		/// still fit. Example: Width 200 gives 180 of room; tabs 100 and 90 wide put the first at
		/// 2..102, and the second would end at 193, past 180, so it is hidden.
		/// </summary>
		private void LayoutTabs(Graphics g)
		{
			m_tabs.Clear();
			m_hidden.Clear();
			m_closeBounds = Rectangle.Empty;
			m_overflowBounds = Rectangle.Empty;
			bool isDocument = m_pane.Appearance == DockPane.AppearanceStyle.Document;
			int x = 2;
			int available = Width - OverflowWidth - 2;
			foreach (IDockContent content in m_pane.Contents)
			{
				DockContent form = content.DockHandler;
				int width = (int)Math.Ceiling(g.MeasureString(form.TabText ?? "", TabFont).Width) + 2 * TabPadding;
				// Only the active document's tab makes room for its close cross, CloseSize plus 2
				// pixels.
				if (isDocument && content == m_pane.ActiveContent && form.CloseButtonVisible)
					width += CloseSize + 2;
				if (x + width > available && m_tabs.Count > 0)
				{
					m_hidden.Add(content);
					continue;
				}
				m_tabs.Add(new KeyValuePair<IDockContent, Rectangle>(content, new Rectangle(x, 2, width, Height - 3)));
				x += width + 1;
			}
			// The arrow appears only when something was hidden.
			if (m_hidden.Count > 0)
				m_overflowBounds = new Rectangle(Width - OverflowWidth, 2, OverflowWidth - 2, Height - 4);
			// In right-to-left layout the rectangles are first computed left to right and then
			// passed through RtlLayout.RtlTransform; the close cross is placed later, in OnPaint.
			if (m_pane.DockPanel.IsRightToleft)
			{
				for (int i = 0; i < m_tabs.Count; i++)
					m_tabs[i] = new KeyValuePair<IDockContent, Rectangle>(m_tabs[i].Key, RtlLayout.RtlTransform(this, m_tabs[i].Value));
				if (!m_overflowBounds.IsEmpty)
					m_overflowBounds = RtlLayout.RtlTransform(this, m_overflowBounds);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			DockPanel panel = m_pane.DockPanel;
			using (Brush back = new SolidBrush(panel.DockBackColor))
				g.FillRectangle(back, ClientRectangle);
			// Layout runs inside paint because measuring the text needs the Graphics; the mouse
			// handlers rely on the bounds it leaves behind.
			LayoutTabs(g);
			bool isDocument = m_pane.Appearance == DockPane.AppearanceStyle.Document;
			// The active tab takes the focused colours when the pane is activated or, for a
			// document pane, when it is the active document pane.
			bool paneActive = m_pane.IsActivated || (isDocument && m_pane.IsActiveDocumentPane);
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
			if (panel.IsRightToleft)
				format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

			foreach (KeyValuePair<IDockContent, Rectangle> tab in m_tabs)
			{
				DockContent form = tab.Key.DockHandler;
				bool active = tab.Key == m_pane.ActiveContent;
				Color backColor;
				Color foreColor;
				// Each colour comes from the content when it sets one, else from the panel. Of the
				// inactive tabs, only a hovered one differs, and only in its background.
				if (active && paneActive)
				{
					backColor = Pick(form.ActiveFocusedBackgroundColor, panel.DockPanel_Document_ToolStrip_Tab_ActiveFocused_BackColor);
					foreColor = Pick(form.ActiveForeColor, panel.DockPanel_Document_ToolStrip_Tab_Active_ForeColor);
				}
				else if (active)
				{
					backColor = Pick(form.ActiveUnfocusedBackgroundColor, panel.DockPanel_Document_ToolStrip_Tab_ActiveUnfocused_BackColor);
					foreColor = Pick(form.ActiveUnfocusedForeColor, panel.DockPanel_Document_ToolStrip_Tab_Active_ForeColor);
				}
				else if (tab.Key == m_hoverContent)
				{
					backColor = Pick(form.InactiveBackgroundWithHoverColor, panel.DockPanel_Document_ToolStrip_Tab_MouseOver_BackColor);
					foreColor = Pick(form.InactiveForeColor, panel.DockPanel_Document_ToolStrip_Tab_Inactive_ForeColor);
				}
				else
				{
					backColor = Pick(form.InactiveBackgroundColor, panel.DockPanel_Document_ToolStrip_Tab_Inactive_BackColor);
					foreColor = Pick(form.InactiveForeColor, panel.DockPanel_Document_ToolStrip_Tab_Inactive_ForeColor);
				}

				Rectangle bounds = tab.Value;
				using (Brush brush = new SolidBrush(backColor))
					g.FillRectangle(brush, bounds);
				using (Pen pen = new Pen(panel.DockInternalBorderColor))
					g.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);

				Rectangle textBounds = new Rectangle(bounds.X + TabPadding, bounds.Y, bounds.Width - 2 * TabPadding, bounds.Height);
				if (isDocument && active && form.CloseButtonVisible)
				{
					textBounds.Width -= CloseSize + 2;
					// The cross sits at the right end of the tab, centred vertically. Example: a
					// tab at X 2, 120 wide and 21 high puts it at x 122 - 8 - 14 = 100, y 2 + 3 =
					// 5. Right-to-left moves it to the left end and shifts the text past it.
					m_closeBounds = new Rectangle(bounds.Right - TabPadding - CloseSize, bounds.Y + (bounds.Height - CloseSize) / 2, CloseSize, CloseSize);
					if (panel.IsRightToleft)
					{
						m_closeBounds.X = bounds.X + TabPadding;
						textBounds.X += CloseSize + 2;
					}
					DrawCross(g, m_closeBounds, foreColor);
				}
				using (Brush brush = new SolidBrush(foreColor))
					g.DrawString(form.TabText ?? "", TabFont, brush, textBounds, format);
			}

			if (!m_overflowBounds.IsEmpty)
			{
				using (Brush brush = new SolidBrush(panel.DockPanel_Document_ToolStrip_Tab_Active_ForeColor))
				{
					// A small downward triangle, centred in the arrow's bounds.
					int cx = m_overflowBounds.X + m_overflowBounds.Width / 2;
					int cy = m_overflowBounds.Y + m_overflowBounds.Height / 2;
					g.FillPolygon(brush, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) });
				}
			}
		}

		/// <summary>
		/// A colour whose ARGB equals Color.Empty's, which is 0, counts as unset, so a content
		/// colour with all four components zero also falls back to the panel colour.
		/// </summary>
		private static Color Pick(Color own, Color panelColor)
		{
			return own.ToArgb() == Color.Empty.ToArgb() ? panelColor : own;
		}

		private static void DrawCross(Graphics g, Rectangle bounds, Color color)
		{
			using (Pen pen = new Pen(color, 1.6f))
			{
				g.DrawLine(pen, bounds.X + 3, bounds.Y + 3, bounds.Right - 4, bounds.Bottom - 4);
				g.DrawLine(pen, bounds.Right - 4, bounds.Y + 3, bounds.X + 3, bounds.Bottom - 4);
			}
		}

		/// <summary>
		/// First tab whose rectangle holds the point, or null over a gap, the arrow or empty space.
		/// </summary>
		private IDockContent HitTest(Point location)
		{
			foreach (KeyValuePair<IDockContent, Rectangle> tab in m_tabs)
			{
				if (tab.Value.Contains(location))
					return tab.Key;
			}
			return null;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			// A press on the cross activates nothing and starts no drag; the close happens on
			// release.
			if (!m_closeBounds.IsEmpty && m_closeBounds.Contains(e.Location))
				return;
			IDockContent content = HitTest(e.Location);
			if (content != null)
				content.DockHandler.Activate();
			// Recorded even when null, so a press on empty space cannot start a drag.
			m_pressedContent = content;
			m_pressedLocation = e.Location;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Any release ends a possible drag.
			m_pressedContent = null;
			// The close and overflow checks use the bounds of the last paint. The overflow menu
			// gets its own copy of the hidden list and the point at the arrow's bottom-left
			// corner.
			if (e.Button == MouseButtons.Left && !m_closeBounds.IsEmpty && m_closeBounds.Contains(e.Location))
			{
				m_pane.CloseActiveContent(IDockContentClosingReason.UserClosingReason);
				return;
			}
			if (e.Button == MouseButtons.Left && !m_overflowBounds.IsEmpty && m_overflowBounds.Contains(e.Location))
			{
				m_pane.RequestOverFlowContextMenu(new List<IDockContent>(m_hidden), new Point(m_overflowBounds.Left, m_overflowBounds.Bottom));
				return;
			}
			// A right click on a tab activates it, then shows the pane's tab page menu at the
			// mouse point.
			if (e.Button == MouseButtons.Right)
			{
				IDockContent content = HitTest(e.Location);
				if (content != null)
				{
					content.DockHandler.Activate();
					m_pane.ShowTabPageContextMenu(this, e.Location);
				}
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// A drag starts once the mouse, with the left button down, moves more than the system
			// drag size from the press on either axis. The record is cleared first, so one press
			// starts at most one drag, even when the docking and authorization checks refuse it.
			if (m_pressedContent != null && (e.Button & MouseButtons.Left) != 0 &&
				(Math.Abs(e.X - m_pressedLocation.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - m_pressedLocation.Y) > SystemInformation.DragSize.Height))
			{
				DockContent dragged = m_pressedContent.DockHandler;
				m_pressedContent = null;
				if (m_pane.DockPanel.AllowEndUserDocking && m_pane.AllowDockDragAndDrop && dragged.AllowEndUserDocking && Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.DeattachingDockableWindow))
					m_pane.DockPanel.BeginDrag(dragged);
				return;
			}
			// Otherwise the hover content is tracked, and the strip repaints only when it changes.
			IDockContent content = HitTest(e.Location);
			if (content != m_hoverContent)
			{
				m_hoverContent = content;
				Invalidate();
			}
		}

		/// <summary>
		/// Leaving the strip clears the hover, so no tab stays highlighted.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (m_hoverContent != null)
			{
				m_hoverContent = null;
				Invalidate();
			}
		}
	}
}
