/*
 * Keeps a tabbed group of docked forms in one place of a panel, showing one active form at a time
 * with a tab strip and, when built in, a caption. A content joins when its Pane is set, which
 * calls AddContent and hands the form this pane's dock state. It leaves through RemoveContent,
 * which picks a neighbour as the new active content and closes the pane once it is empty. The
 * panel changes the pane's state through SetDockState, which passes it to every content. OnLayout
 * places caption, tabs and the active form from the appearance and the content count.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// A tabbed group of contents in one place of a panel. A document pane shows its tabs on top;
	/// a pane docked to a side, auto-hidden or floating shows a caption on top and its tabs at the
	/// bottom when it holds more than one content.
	/// </summary>
	public partial class DockPane : UserControl
	{
		/// <summary>
		/// Appearance derives this from the dock state: Document for the document state, ToolWindow
		/// for every other.
		/// </summary>
		public enum AppearanceStyle
		{
			ToolWindow,
			Document
		}

		/// <summary>
		/// Tab order; the collection's Add skips a content already present.
		/// </summary>
		private readonly DockContentCollection m_contents = new DockContentCollection();
		private readonly DockPaneStrip m_tabStrip;
		/// <summary>
		/// Stays null unless CreateCaption sets it; with no caption, OnLayout shows the tab strip
		/// even for a single content.
		/// </summary>
		private Control m_captionControl;
		/// <summary>
		/// Null or a member of m_contents: the ActiveContent setter rejects any other value.
		/// </summary>
		private IDockContent m_activeContent;
		private DockState m_dockState;

		/// <summary>
		/// A new pane holding one content, in the given state.
		/// </summary>
		public DockPane(IDockContent content, DockState dockState, bool show)
		{
			if (content == null)
				throw new ArgumentNullException("content");
			// The pane takes its panel from the content, so the content must already be in a
			// panel, as DockContent.Show sets before building a pane.
			DockPanel = content.DockHandler.DockPanel;
			if (DockPanel == null)
				throw new InvalidOperationException("The content is not in a dock panel.");
			NestedDockingStatus = new NestedDockingStatus(this);
			AllowDockDragAndDrop = true;
			m_dockState = dockState;
			SetStyle(ControlStyles.Selectable, false);

			m_tabStrip = new DockPaneStrip(this);
			Controls.Add(m_tabStrip);
			CreateCaption();
			if (m_captionControl != null)
				Controls.Add(m_captionControl);

			// The pane is registered before the content joins, since setting Pane next calls
			// AddContent and passes this pane's state to the content.
			DockPanel.AddPaneToList(this);
			content.DockHandler.Pane = this;
		}

		/// <summary>
		/// Made by the caption file when the caption is built in; a pane without it shows no
		/// caption.
		/// </summary>
		partial void CreateCaption();

		#region Properties

		[Browsable(false)]
		public DockPanel DockPanel { get; }

		[Browsable(false)]
		public DockContentCollection Contents
		{
			get { return m_contents; }
		}

		[Browsable(false)]
		public NestedDockingStatus NestedDockingStatus { get; }

		public bool AllowDockDragAndDrop { get; set; }

		[Browsable(false)]
		public DockState DockState
		{
			get { return m_dockState; }
			// Setting hands the move to the panel's MovePane; m_dockState itself changes only in
			// SetDockState.
			set { DockPanel.MovePane(this, value); }
		}

		/// <summary>
		/// Each content gets the state and raises its own DockStateChanged if it differs; layout
		/// runs again because caption and tab placement depend on Appearance.
		/// </summary>
		internal void SetDockState(DockState value)
		{
			m_dockState = value;
			foreach (IDockContent content in m_contents)
				content.DockHandler.SetDockState(value);
			PerformLayout();
			RefreshChanges();
		}

		[Browsable(false)]
		public AppearanceStyle Appearance
		{
			get { return m_dockState == DockState.Document ? AppearanceStyle.Document : AppearanceStyle.ToolWindow; }
		}

		[Browsable(false)]
		public bool IsFloat
		{
			get { return m_dockState == DockState.Float; }
		}

		[Browsable(false)]
		public FloatWindow FloatWindow
		{
			get
			{
				NestedPaneCollection nestedPanes = NestedDockingStatus.NestedPanes;
				// A pane has a float window only while its nested-pane list holds it; otherwise
				// this is null.
				return nestedPanes != null && nestedPanes.Contains(this) ? nestedPanes.FloatWindow : null;
			}
		}

		[Browsable(false)]
		public IDockContent ActiveContent
		{
			get { return m_activeContent; }
			set
			{
				// Null clears the active content; a non-null content outside this pane throws.
				if (value != null && !m_contents.Contains(value))
					throw new InvalidOperationException("The content is not in this pane.");
				if (m_activeContent == value)
					return;
				m_activeContent = value;
				ShowActiveContent();
				RefreshChanges();
			}
		}

		/// <summary>
		/// True while the panel's active content is in this pane.
		/// </summary>
		[Browsable(false)]
		public bool IsActivated
		{
			get { return DockPanel.ActivePane == this; }
		}

		internal bool IsActiveDocumentPane
		{
			get { return DockPanel.ActiveDocumentPane == this; }
		}

		[Browsable(false)]
		public IWindowTitleInfo TitleInfo
		{
			get { return m_activeContent == null ? null : m_activeContent.DockHandler.TitleInfo; }
		}

		[Browsable(false)]
		public bool HasTabPageContextMenu
		{
			get { return m_activeContent != null && m_activeContent.DockHandler.TabPageContextMenuStrip != null; }
		}

		#endregion

		#region Contents

		internal void AddContent(DockContent content)
		{
			if (m_contents.Contains(content))
				return;
			m_contents.Add(content);
			// A top-level form cannot be added to a Controls collection, so this must precede
			// Controls.Add.
			content.TopLevel = false;
			content.FormBorderStyle = FormBorderStyle.None;
			content.Dock = DockStyle.Fill;
			content.Visible = false;
			Controls.Add(content);
			content.SetDockState(m_dockState);
			// The first content added becomes active; later ones stay hidden behind it.
			if (m_activeContent == null)
				ActiveContent = content;
			PerformLayout();
			RefreshChanges();
		}

		internal void RemoveContent(DockContent content)
		{
			// The index is read before removal so the new active content comes from the same
			// place: removing the active tab at index 1 of 3 activates the old index 2, now at 1;
			// removing index 2 of 3 activates index 1.
			int index = m_contents.IndexOf(content);
			if (index < 0)
				return;
			m_contents.Remove(content);
			if (Controls.Contains(content))
				Controls.Remove(content);
			if (m_activeContent == content)
			{
				// Cleared so the pane has no active content when none remain.
				m_activeContent = null;
				if (m_contents.Count > 0)
					ActiveContent = m_contents[Math.Min(index, m_contents.Count - 1)];
			}
			// An empty pane closes itself, leaving the panel and being disposed.
			if (m_contents.Count == 0)
				Close();
			else
			{
				PerformLayout();
				RefreshChanges();
			}
		}

		internal void SetContentIndex(DockContent content, int index)
		{
			// Insert moves a content already in the list; an index past the end puts it last.
			m_contents.Insert(index, content);
			RefreshChanges();
		}

		private void ShowActiveContent()
		{
			// Hides every other content, then shows the active one in front.
			foreach (IDockContent content in m_contents)
			{
				DockContent form = content.DockHandler;
				if (form != m_activeContent && form.Visible)
					form.Visible = false;
			}
			if (m_activeContent != null)
			{
				DockContent active = m_activeContent.DockHandler;
				active.Visible = true;
				active.BringToFront();
			}
			PerformLayout();
		}

		/// <summary>
		/// Closes the active content, for the given reason, if it allows closing.
		/// </summary>
		public void CloseActiveContent(IDockContentClosingReason closingReason)
		{
			CloseContent(m_activeContent, closingReason);
		}

		public void CloseContent(IDockContent content, IDockContentClosingReason closingReason)
		{
			if (content == null)
				return;
			DockContent form = content.DockHandler;
			// A content with its close button hidden, or refusing to close, stays open and nothing
			// is reported.
			if (!form.CloseButtonVisible || !form.IsClosingAllowed())
				return;
			form.ContentClosingReason = closingReason;
			form.Close();
		}

		/// <summary>
		/// Leaves the panel once the pane holds no content.
		/// </summary>
		public void Close()
		{
			if (IsDisposed)
				return;
			// Goes from the last index down because each content's close removes it from
			// m_contents, shifting later indexes.
			for (int i = m_contents.Count - 1; i >= 0; i--)
				m_contents[i].DockHandler.Close();
			// Any content whose closing handlers cancelled keeps the pane in the panel.
			if (m_contents.Count > 0)
				return;
			DockPanel.RemovePane(this);
			Dispose();
		}

		#endregion

		#region Activation and painting

		/// <summary>
		/// Activates the pane's active content.
		/// </summary>
		public new void Activate()
		{
			if (m_activeContent != null)
				m_activeContent.DockHandler.Activate();
		}

		public void ShowTabPageContextMenu(Control control, Point position)
		{
			if (m_activeContent == null || m_activeContent.DockHandler.TabPageContextMenuStrip == null)
				return;
			m_activeContent.DockHandler.TabPageContextMenuStrip.Show(control, position);
		}

		/// <summary>
		/// Repaints the caption and the tabs after the titles, colours or active content change.
		/// </summary>
		internal void RefreshChanges()
		{
			// Does nothing once disposed, since a pane can close while its contents are still
			// leaving it.
			if (IsDisposed)
				return;
			RefreshCaption();
			m_tabStrip.Invalidate();
			if (FloatWindow != null)
				FloatWindow.RefreshTitle();
		}

		partial void RefreshCaption();

		internal void RequestOverFlowContextMenu(System.Collections.Generic.List<IDockContent> contents, Point location)
		{
			if (m_activeContent == null)
				return;
			DockContent active = m_activeContent.DockHandler;
			// The point arrives in the tab strip's coordinates and is mapped, through the screen,
			// into the active content's before it raises its event.
			active.RequestOverFlowContextMenu(contents, active.PointToClient(m_tabStrip.PointToScreen(location)));
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			Rectangle area = ClientRectangle;
			bool showCaption = m_captionControl != null && Appearance == AppearanceStyle.ToolWindow;
			// Tabs show for documents, for more than one content, or when there is no caption.
			// Example: a tool window with a caption and one content gets the caption and no tabs.
			bool showTabs = Appearance == AppearanceStyle.Document || m_contents.Count > 1 || m_captionControl == null;
			if (m_captionControl != null)
			{
				m_captionControl.Visible = showCaption;
				if (showCaption)
				{
					m_captionControl.Bounds = new Rectangle(area.X, area.Y, area.Width, CaptionHeight);
					// Math.Max keeps the remaining height from going negative: a 20-pixel pane
					// under a 24-pixel caption leaves 0.
					area = new Rectangle(area.X, area.Y + CaptionHeight, area.Width, Math.Max(0, area.Height - CaptionHeight));
				}
			}
			m_tabStrip.Visible = showTabs;
			if (showTabs)
			{
				int height = m_tabStrip.MeasureHeight();
				// Documents carry their tabs on top; tool windows carry them at the bottom, below
				// the content.
				if (Appearance == AppearanceStyle.Document)
				{
					m_tabStrip.Bounds = new Rectangle(area.X, area.Y, area.Width, height);
					area = new Rectangle(area.X, area.Y + height, area.Width, Math.Max(0, area.Height - height));
				}
				else
				{
					m_tabStrip.Bounds = new Rectangle(area.X, area.Bottom - height, area.Width, height);
					area = new Rectangle(area.X, area.Y, area.Width, Math.Max(0, area.Height - height));
				}
			}
			if (m_activeContent != null)
			{
				DockContent active = m_activeContent.DockHandler;
				// Dock is turned off so the computed bounds hold instead of the Fill that
				// AddContent set.
				active.Dock = DockStyle.None;
				active.Bounds = area;
			}
		}

		private int CaptionHeight
		{
			// Fixed caption height in pixels, used for both the caption bounds and the space taken
			// from the content.
			get { return 24; }
		}

		#endregion
	}
}
