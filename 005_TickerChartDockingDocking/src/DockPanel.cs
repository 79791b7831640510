/*
 * Lays out a form's area as five dock windows (documents and four sides), four auto-hide strips on
 * the edges and one auto-hide window over them, and keeps which content, pane and document are
 * active. Panes move between places through TakePaneOut and PlacePane, which MovePane and
 * MoveContent combine. OnLayout takes the strips, then the sides, out of the client area and gives
 * the rest to the documents. SetActiveContent changes the active fields together with pane
 * repaints and events; ActivateNextContent picks a successor when the active content leaves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// Holds screens (DockContent) in a form: as tabbed documents in the middle, in panes docked
	/// to its sides, in floating windows, or auto-hidden behind tabs on its edges. It keeps which
	/// content, pane and document are active, and saves and loads its layout.
	/// </summary>
	public partial class DockPanel : Panel
	{
		/// <summary>
		/// Thickness of each visible auto-hide strip.
		/// </summary>
		private const int AutoHideStripSize = 24;
		/// <summary>
		/// Splitter width added to each side area; a side's own share is also capped at the total
		/// less two splitters.
		/// </summary>
		private const int SplitterSize = 4;

		private readonly DockContentCollection m_contents = new DockContentCollection();
		private readonly DockPaneCollection m_panes = new DockPaneCollection();
		private readonly FloatWindowCollection m_floatWindows = new FloatWindowCollection();
		/// <summary>
		/// One DockWindow for each area, keyed by its state: Document, DockLeft, DockRight,
		/// DockTop, DockBottom.
		/// </summary>
		private readonly Dictionary<DockState, DockWindow> m_dockWindows = new Dictionary<DockState, DockWindow>();
		internal IReadOnlyDictionary<DockState, DockWindow> _DockWindows => m_dockWindows;
		/// <summary>
		/// One strip for each auto-hide state.
		/// </summary>
		private readonly Dictionary<DockState, AutoHideStrip> m_autoHideStrips = new Dictionary<DockState, AutoHideStrip>();
		/// <summary>
		/// Shared by all four edges; it shows the one slid-out content.
		/// </summary>
		private readonly AutoHideWindow m_autoHideWindow;
		/// <summary>
		/// Active content and its pane, across all areas.
		/// </summary>
		private IDockContent m_activeContent;
		private DockPane m_activePane;
		/// <summary>
		/// Last active document and its pane; they stay set while a tool pane is active.
		/// </summary>
		private IDockContent m_activeDocument;
		private DockPane m_activeDocumentPane;
		private IDockContent m_activeAutoHideContent;
		/// <summary>
		/// Depth of SuspendLayout(bool) calls, never below zero.
		/// </summary>
		private int m_layoutSuspended;

		public DockPanel() : this(DockPanelType.DockingWindow)
		{
		}

		public DockPanel(DockPanelType dockPanelType)
		{
			DockPanelType = dockPanelType;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
			DocumentStyle = DocumentStyle.DockingMdi;
			// A NoDockingWindow panel starts with end-user docking off.
			AllowEndUserDocking = dockPanelType != DockPanelType.NoDockingWindow;
			DefaultFloatWindowSize = new Size(300, 300);
			DockLeftPortion = 0.25;
			DockRightPortion = 0.25;
			DockTopPortion = 0.25;
			DockBottomPortion = 0.25;
			DockBackColor = SystemColors.Control;
			DockInternalBorderColor = SystemColors.ControlDark;
			// The theme is applied before the areas are built.
			LoadLook();

			foreach (DockState state in new[] { DockState.Document, DockState.DockLeft, DockState.DockRight, DockState.DockTop, DockState.DockBottom })
			{
				DockWindow window = new DockWindow(this, state);
				m_dockWindows[state] = window;
				// The auto-hide window is added after the areas and strips and brought to the
				// front, so it overlaps them.
				Controls.Add(window);
			}
			foreach (DockState state in new[] { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide })
			{
				AutoHideStrip strip = new AutoHideStrip(this, state);
				m_autoHideStrips[state] = strip;
				Controls.Add(strip);
			}
			m_autoHideWindow = new AutoHideWindow(this);
			Controls.Add(m_autoHideWindow);
			m_autoHideWindow.BringToFront();
			// The toolbar manager is created last, before any activation can call into it.
			CreateToolbarManager();
		}

		/// <summary>
		/// Sets the panel's look from the current theme, when the theme file is built in.
		/// </summary>
		partial void LoadLook();

		/// <summary>
		/// Starts the manager of the screens' toolbars, when the toolbar file is built in.
		/// </summary>
		partial void CreateToolbarManager();

		/// <summary>
		/// Lets the manager of the screens' toolbars follow a change of the active content.
		/// </summary>
		partial void OnToolbarsActiveContentChanged();

		#region Events

		public event EventHandler ActiveContentChanged;

		public event EventHandler ActiveDocumentChanged;

		#endregion

		#region Properties

		[Browsable(false)]
		public DockPanelType DockPanelType { get; }

		public DocumentStyle DocumentStyle { get; set; }

		public bool AllowEndUserDocking { get; set; }

		public Size DefaultFloatWindowSize { get; set; }

		/// <summary>
		/// The room of the side areas: a share of the panel when at most 1, pixels above.
		/// </summary>
		public double DockLeftPortion { get; set; }

		public double DockRightPortion { get; set; }

		internal double DockTopPortion { get; set; }

		internal double DockBottomPortion { get; set; }

		public int DockPaddingLeft { get; set; }

		public int DockPaddingRight { get; set; }

		/// <summary>
		/// Setting it invalidates the panel and all its children, so every area repaints in the new
		/// colour.
		/// </summary>
		public Color DockBackColor
		{
			get { return BackColor; }
			set
			{
				BackColor = value;
				Invalidate(true);
			}
		}

		public Color DockInternalBorderColor { get; set; }

		public ToolbarVisibleState ToolbarVisibility { get; set; }

		/// <summary>
		/// Whether floating windows mirror their layout for right-to-left text.
		/// </summary>
		public bool RightToLeftLayout { get; set; }

		[Browsable(false)]
		public bool IsRightToleft
		{
			get { return RightToLeft == RightToLeft.Yes; }
		}

		[Browsable(false)]
		public DockContentCollection Contents
		{
			get { return m_contents; }
		}

		[Browsable(false)]
		public DockPaneCollection Panes
		{
			get { return m_panes; }
		}

		[Browsable(false)]
		public FloatWindowCollection FloatWindows
		{
			get { return m_floatWindows; }
		}

		[Browsable(false)]
		public IEnumerable<IDockContent> Documents
		{
			// Yields lazily, in content order, the contents whose state is Document when they are
			// reached.
			get
			{
				foreach (IDockContent content in m_contents)
				{
					if (content.DockHandler.DockState == DockState.Document)
						yield return content;
				}
			}
		}

		[Browsable(false)]
		public IDockContent ActiveContent
		{
			get { return m_activeContent; }
		}

		[Browsable(false)]
		public DockPane ActivePane
		{
			get { return m_activePane; }
		}

		[Browsable(false)]
		public IDockContent ActiveDocument
		{
			get { return m_activeDocument; }
		}

		[Browsable(false)]
		public DockPane ActiveDocumentPane
		{
			get { return m_activeDocumentPane; }
		}

		/// <summary>
		/// The auto-hidden content slid out from its edge; null slides it back.
		/// </summary>
		[Browsable(false)]
		public IDockContent ActiveAutoHideContent
		{
			get { return m_activeAutoHideContent; }
			set
			{
				// Setting the same value again does nothing.
				if (value != null && !DockHelper.IsDockStateAutoHide(value.DockHandler.DockState))
					throw new InvalidOperationException("The content is not auto-hidden.");
				if (m_activeAutoHideContent == value)
					return;
				m_activeAutoHideContent = value;
				m_autoHideWindow.ShowContent(value);
				RefreshAutoHideStrip();
			}
		}

		#endregion

		#region Contents and panes

		internal void AddContent(DockContent content)
		{
			// A duplicate add is ignored.
			if (m_contents.Contains(content))
				return;
			m_contents.Add(content);
		}

		internal void RemoveContent(DockContent content)
		{
			if (!m_contents.Contains(content))
				return;
			m_contents.Remove(content);
			// The slid-out content is taken back first; a successor is then chosen if the content
			// was active or the active document.
			if (m_activeAutoHideContent == content)
				ActiveAutoHideContent = null;
			if (m_activeContent == content || m_activeDocument == content)
				ActivateNextContent(content);
		}

		internal void AddPaneToList(DockPane pane)
		{
			m_panes.Add(pane);
		}

		/// <summary>
		/// Puts a new pane on a side of a pane already shown, or where its state says.
		/// </summary>
		internal void AddPane(DockPane pane, DockPane previousPane, DockAlignment alignment, double proportion)
		{
			// previousPane must not be null. Without nesting, the new pane is placed by its state
			// alone; with nesting, it goes next to previousPane and into that pane's floating
			// window or area.
			NestedPaneCollection nestedPanes = previousPane.NestedDockingStatus.NestedPanes;
			pane.SetDockState(previousPane.DockState);
			if (nestedPanes == null)
			{
				PlacePane(pane, pane.DockState);
				return;
			}
			nestedPanes.Add(pane, previousPane, alignment, proportion);
			if (nestedPanes.FloatWindow != null)
				nestedPanes.FloatWindow.AddPaneControl(pane);
			else
				GetDockWindow(nestedPanes.DockState).Controls.Add(pane);
			// The panel lays out first, then the window that received the pane.
			PerformLayout();
			if (nestedPanes.FloatWindow != null)
				nestedPanes.FloatWindow.PerformLayout();
			else
				GetDockWindow(nestedPanes.DockState).PerformLayout();
		}

		internal void RemovePane(DockPane pane)
		{
			TakePaneOut(pane);
			m_panes.Remove(pane);
			if (m_activePane == pane)
				m_activePane = null;
			if (m_activeDocumentPane == pane)
				m_activeDocumentPane = null;
			PerformLayout();
		}

		private DockWindow GetDockWindow(DockState state)
		{
			DockWindow window;
			return m_dockWindows.TryGetValue(state, out window) ? window : null;
		}

		/// <summary>
		/// Takes a pane out of the place it is shown in: its area, its floating window, or its
		/// auto-hide strip.
		/// </summary>
		private void TakePaneOut(DockPane pane)
		{
			// A floating window left without panes is closed.
			NestedPaneCollection nestedPanes = pane.NestedDockingStatus.NestedPanes;
			if (nestedPanes != null && nestedPanes.Contains(pane))
			{
				nestedPanes.Remove(pane);
				if (nestedPanes.FloatWindow != null)
				{
					FloatWindow floatWindow = nestedPanes.FloatWindow;
					floatWindow.RemovePaneControl(pane);
					if (floatWindow.NestedPanes.Count == 0)
						floatWindow.CloseEmpty();
				}
			}
			// Detached from whatever control holds it and undocked, whether or not it was nested.
			if (pane.Parent != null)
				pane.Parent.Controls.Remove(pane);
			pane.Dock = DockStyle.None;
			// A slid-out pane is hidden again, and the slid-out field is cleared directly,
			// bypassing the setter's checks.
			if (m_autoHideWindow.Pane == pane)
				m_autoHideWindow.ShowContent(null);
			if (m_activeAutoHideContent != null && m_activeAutoHideContent.DockHandler.Pane == pane)
				m_activeAutoHideContent = null;
			RefreshAutoHideStrip();
		}

		/// <summary>
		/// Shows a pane in the place of a dock state: a side or the documents (in one pane with
		/// the other documents unless it brings its own nesting), an edge's auto-hide strip, or a
		/// new floating window.
		/// </summary>
		private void PlacePane(DockPane pane, DockState state)
		{
			// Float creates a new window centred on the panel at the default size. Auto-hide only
			// refreshes the strips; the pane is found later by its state through GetAutoHidePanes.
			// Hidden and Unknown place nothing.
			pane.SetDockState(state);
			if (state == DockState.Float)
			{
				FloatWindow floatWindow = new FloatWindow(this, pane, new Rectangle(GetDefaultFloatLocation(), DefaultFloatWindowSize));
				floatWindow.Show(FindForm());
			}
			else if (DockHelper.IsDockStateAutoHide(state))
			{
				RefreshAutoHideStrip();
			}
			else if (state != DockState.Hidden && state != DockState.Unknown)
			{
				DockWindow window = GetDockWindow(state);
				// The saved previous pane is kept only if the pane was last nested in this same
				// area; otherwise the pane is added with no previous pane, but with its own
				// alignment and proportion.
				DockPane previousPane = pane.NestedDockingStatus.NestedPanes == window.NestedPanes ? pane.NestedDockingStatus.PreviousPane : null;
				window.NestedPanes.Add(pane, previousPane, pane.NestedDockingStatus.Alignment, pane.NestedDockingStatus.Proportion);
				window.Controls.Add(pane);
				window.PerformLayout();
			}
			PerformLayout();
		}

		private Point GetDefaultFloatLocation()
		{
			// Example: an 800x600 panel with its top-left at screen (100, 100) and the default
			// 300x300 size gives (350, 250).
			Point center = PointToScreen(new Point(Width / 2, Height / 2));
			return new Point(center.X - DefaultFloatWindowSize.Width / 2, center.Y - DefaultFloatWindowSize.Height / 2);
		}

		/// <summary>
		/// Moves a pane, with all its contents, to another dock state.
		/// </summary>
		internal void MovePane(DockPane pane, DockState state)
		{
			// Does nothing when the pane is already in that state.
			if (pane.DockState == state)
				return;
			bool wasActive = m_activePane == pane;
			TakePaneOut(pane);
			PlacePane(pane, state);
			// A pane that was active and goes to auto-hide, with nothing slid out, leaves no
			// active content; only the field is cleared.
			if (DockHelper.IsDockStateAutoHide(state) && m_activeAutoHideContent == null && wasActive)
				m_activeContent = null;
			RefreshAutoHideStrip();
		}

		/// <summary>
		/// Moves one content to another dock state: into the pane of that state (the documents'
		/// pane, the first pane of a side), or into a new pane there.
		/// </summary>
		internal void MoveContent(DockContent content, DockState state)
		{
			// Hidden and Unknown detach the content from its pane.
			DockPane oldPane = content.Pane;
			if (state == DockState.Hidden || state == DockState.Unknown)
			{
				content.Pane = null;
				content.SetDockState(state);
				PerformLayout();
				return;
			}

			DockPane target = null;
			// Documents go to the active document pane if it is still a live document pane, else
			// to the first document pane. A side or auto-hide state uses the first pane of that
			// state, and Float never has a target.
			if (state == DockState.Document)
				target = m_activeDocumentPane != null && !m_activeDocumentPane.IsDisposed && m_activeDocumentPane.DockState == DockState.Document ? m_activeDocumentPane : FirstPane(state);
			else if (state != DockState.Float)
				target = FirstPane(state);

			// A content already in the target pane only has its state set.
			if (target != null && target != oldPane)
			{
				content.Pane = target;
			}
			else if (target == null)
			{
				// With no target, a content alone in its pane takes the whole pane along;
				// otherwise it leaves for a new pane placed in that state. Example: the only
				// content of a side pane moved to Float moves that pane into a new floating
				// window.
				if (oldPane != null && oldPane.Contents.Count == 1)
				{
					MovePane(oldPane, state);
				}
				else
				{
					content.Pane = null;
					DockPane pane = new DockPane(content, state, false);
					PlacePane(pane, state);
				}
			}
			content.SetDockState(state);
			PerformLayout();
		}

		/// <summary>
		/// First live pane in the panel's pane list with that state, or null.
		/// </summary>
		private DockPane FirstPane(DockState state)
		{
			foreach (DockPane pane in m_panes)
			{
				if (pane.DockState == state && !pane.IsDisposed)
					return pane;
			}
			return null;
		}

		#endregion

		#region Activation

		/// <summary>
		/// Makes a content the panel's active one, and its pane the active pane; a document also
		/// becomes the active document.
		/// </summary>
		internal void SetActiveContent(DockContent content)
		{
			// A content of another panel is ignored.
			if (content != null && content.DockHandler.DockPanel != this)
				return;
			DockPane pane = content == null ? null : content.Pane;
			// Activating any other content slides the auto-hide content back.
			if (content != null && m_activeAutoHideContent != null && m_activeAutoHideContent != content)
				ActiveAutoHideContent = null;

			bool documentChanged = false;
			// The document fields update even when the content is already active, so
			// ActiveDocumentChanged can fire on its own.
			if (content != null && content.DockState == DockState.Document)
			{
				documentChanged = m_activeDocument != content;
				DockPane previousDocumentPane = m_activeDocumentPane;
				m_activeDocument = content;
				m_activeDocumentPane = pane;
				// The document pane that lost the active document repaints.
				if (previousDocumentPane != null && previousDocumentPane != pane)
					previousDocumentPane.RefreshChanges();
			}

			if (m_activeContent == content)
			{
				if (documentChanged)
					ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
				return;
			}

			// Order: fields first, then OnDeactivate for the old content, repaints of the old and
			// new pane, OnActivated for the new one, ActiveContentChanged, and
			// ActiveDocumentChanged last. The handlers of OnDeactivate already see the new fields.
			IDockContent previousContent = m_activeContent;
			DockPane previousPane = m_activePane;
			m_activeContent = content;
			m_activePane = pane;
			// A disposed content gets no OnDeactivate.
			if (previousContent != null && !previousContent.DockHandler.IsDisposed)
				previousContent.OnDeactivate(EventArgs.Empty);
			if (previousPane != null && previousPane != pane)
				previousPane.RefreshChanges();
			if (pane != null)
				pane.RefreshChanges();
			if (content != null)
				((IDockContent)content).OnActivated(EventArgs.Empty);

			OnActiveContentChanged(EventArgs.Empty);
			if (documentChanged)
				ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void OnActiveContentChanged(EventArgs e)
		{
			// The toolbar manager follows after the ActiveContentChanged handlers.
			ActiveContentChanged?.Invoke(this, e);
			OnToolbarsActiveContentChanged();
		}

		/// <summary>
		/// After the active content leaves, the active document of the pane it left (or the last
		/// document) becomes active.
		/// </summary>
		private void ActivateNextContent(DockContent leaving)
		{
			// The successor is the last document in the panel's content order other than the
			// leaving one, wherever its pane is.
			IDockContent next = null;
			foreach (IDockContent content in m_contents)
			{
				if (content != leaving && content.DockHandler.DockState == DockState.Document)
					next = content;
			}
			if (m_activeDocument == leaving)
			{
				// The active document fields are replaced, and ActiveDocumentChanged raised, even
				// when next is null.
				m_activeDocument = next;
				m_activeDocumentPane = next == null ? null : next.DockHandler.Pane;
				ActiveDocumentChanged?.Invoke(this, EventArgs.Empty);
			}
			if (m_activeContent == leaving)
			{
				m_activeContent = null;
				m_activePane = null;
				// Activating next goes through the content's Activate. With no next in a pane, the
				// active content stays null and only ActiveContentChanged is raised.
				if (next != null && next.DockHandler.Pane != null)
					next.DockHandler.Activate();
				else
					OnActiveContentChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Closes every content of the panel; floating windows close with their last content.
		/// </summary>
		public void ClearContents()
		{
			// Iterates a copy, since each Close can remove the content from m_contents.
			foreach (IDockContent content in new List<IDockContent>(m_contents))
				content.DockHandler.Close();
		}

		/// <summary>
		/// Whether the documents' tabs are shown maximized over the whole panel.
		/// </summary>
		public bool IsTabMaximizeToggled()
		{
			// This panel never maximizes a document tab.
			return false;
		}

		#endregion

		#region Layout

		/// <summary>
		/// Counts nested calls alongside the control's own SuspendLayout.
		/// </summary>
		public void SuspendLayout(bool allWindows)
		{
			m_layoutSuspended++;
			SuspendLayout();
		}

		/// <summary>
		/// With allWindows, every floating window lays out as well.
		/// </summary>
		public void ResumeLayout(bool performLayout, bool allWindows)
		{
			if (m_layoutSuspended > 0)
				m_layoutSuspended--;
			ResumeLayout(performLayout);
			if (allWindows)
			{
				foreach (FloatWindow floatWindow in m_floatWindows)
					floatWindow.PerformLayout();
			}
		}

		/// <summary>
		/// A portion above 1 is pixels, at most 1 a share of total; the result is clamped to
		/// 0..total-8. Example: 0.25 of 1000 gives 250; 300 of 200 gives 192.
		/// </summary>
		private static int PortionToSize(double portion, int total)
		{
			int size = portion > 1 ? (int)portion : (int)(total * portion);
			return Math.Max(0, Math.Min(size, total - 2 * SplitterSize));
		}

		/// <summary>
		/// Keeps the form of the old portion: pixels stay pixels, at least 8; shares stay shares
		/// between 0.02 and 0.98. Example: old 0.25 and size 300 of 1000 give 0.3; a total of 0
		/// keeps the old portion.
		/// </summary>
		internal double SizeToPortion(double oldPortion, int size, int total)
		{
			if (oldPortion > 1)
				return Math.Max(SplitterSize * 2, size);
			return total <= 0 ? oldPortion : Math.Max(0.02, Math.Min(0.98, (double)size / total));
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// A layout raised while the constructor is still adding controls finds no auto-hide
			// window yet and is skipped.
			if (m_autoHideWindow == null)
				return;
			Rectangle area = ClientRectangle;
			// Padding, DockPaddingLeft and DockPaddingRight shrink the area first, never below
			// zero.
			area = new Rectangle(area.X + Padding.Left + DockPaddingLeft, area.Y + Padding.Top,
				Math.Max(0, area.Width - Padding.Horizontal - DockPaddingLeft - DockPaddingRight), Math.Max(0, area.Height - Padding.Vertical));

			// Right-to-left swaps which state's strip and area go on the left.
			DockState leftStrip = IsRightToleft ? DockState.DockRightAutoHide : DockState.DockLeftAutoHide;
			DockState rightStrip = IsRightToleft ? DockState.DockLeftAutoHide : DockState.DockRightAutoHide;
			area = PlaceStrip(m_autoHideStrips[leftStrip], area, DockStyle.Left);
			area = PlaceStrip(m_autoHideStrips[rightStrip], area, DockStyle.Right);
			area = PlaceStrip(m_autoHideStrips[DockState.DockTopAutoHide], area, DockStyle.Top);
			area = PlaceStrip(m_autoHideStrips[DockState.DockBottomAutoHide], area, DockStyle.Bottom);
			// The auto-hide window gets the area inside the strips, before the side areas take
			// their share.
			m_autoHideWindow.EdgeArea = area;

			DockState leftSide = IsRightToleft ? DockState.DockRight : DockState.DockLeft;
			DockState rightSide = IsRightToleft ? DockState.DockLeft : DockState.DockRight;
			// Left and right take the full height; top and bottom then take the width that
			// remains, and the documents get the rest.
			area = PlaceSide(m_dockWindows[leftSide], area, DockStyle.Left);
			area = PlaceSide(m_dockWindows[rightSide], area, DockStyle.Right);
			area = PlaceSide(m_dockWindows[DockState.DockTop], area, DockStyle.Top);
			area = PlaceSide(m_dockWindows[DockState.DockBottom], area, DockStyle.Bottom);

			DockWindow documents = m_dockWindows[DockState.Document];
			// The document area is always visible, even with no documents.
			documents.Visible = true;
			documents.Bounds = area;
			documents.PerformLayout();
			m_autoHideWindow.RefreshBounds();
		}

		private Rectangle PlaceStrip(AutoHideStrip strip, Rectangle area, DockStyle side)
		{
			// A strip with no contents is hidden and takes no room; otherwise it takes 24 pixels
			// from that edge.
			strip.Visible = strip.HasContents;
			if (!strip.Visible)
				return area;
			switch (side)
			{
				case DockStyle.Left:
					strip.Bounds = new Rectangle(area.X, area.Y, AutoHideStripSize, area.Height);
					return new Rectangle(area.X + AutoHideStripSize, area.Y, Math.Max(0, area.Width - AutoHideStripSize), area.Height);
				case DockStyle.Right:
					strip.Bounds = new Rectangle(area.Right - AutoHideStripSize, area.Y, AutoHideStripSize, area.Height);
					return new Rectangle(area.X, area.Y, Math.Max(0, area.Width - AutoHideStripSize), area.Height);
				case DockStyle.Top:
					strip.Bounds = new Rectangle(area.X, area.Y, area.Width, AutoHideStripSize);
					return new Rectangle(area.X, area.Y + AutoHideStripSize, area.Width, Math.Max(0, area.Height - AutoHideStripSize));
				default:
					strip.Bounds = new Rectangle(area.X, area.Bottom - AutoHideStripSize, area.Width, AutoHideStripSize);
					return new Rectangle(area.X, area.Y, area.Width, Math.Max(0, area.Height - AutoHideStripSize));
			}
		}

		private Rectangle PlaceSide(DockWindow window, Rectangle area, DockStyle side)
		{
			window.Visible = window.NestedPanes.Count > 0;
			if (!window.Visible)
				return area;
			bool horizontal = side == DockStyle.Left || side == DockStyle.Right;
			int total = horizontal ? area.Width : area.Height;
			// Example: left side, area 1000 wide, portion 0.25: size 250 + 4 = 254, leaving an
			// area 746 wide.
			int size = PortionToSize(window.Portion, total) + SplitterSize;
			window.SplitterSide = side;
			switch (side)
			{
				case DockStyle.Left:
					window.Bounds = new Rectangle(area.X, area.Y, size, area.Height);
					area = new Rectangle(area.X + size, area.Y, Math.Max(0, area.Width - size), area.Height);
					break;
				case DockStyle.Right:
					window.Bounds = new Rectangle(area.Right - size, area.Y, size, area.Height);
					area = new Rectangle(area.X, area.Y, Math.Max(0, area.Width - size), area.Height);
					break;
				case DockStyle.Top:
					window.Bounds = new Rectangle(area.X, area.Y, area.Width, size);
					area = new Rectangle(area.X, area.Y + size, area.Width, Math.Max(0, area.Height - size));
					break;
				default:
					window.Bounds = new Rectangle(area.X, area.Bottom - size, area.Width, size);
					area = new Rectangle(area.X, area.Y, area.Width, Math.Max(0, area.Height - size));
					break;
			}
			window.PerformLayout();
			return area;
		}

		/// <summary>
		/// Any state other than the three named gives the bottom portion.
		/// </summary>
		internal double GetPortion(DockState state)
		{
			switch (state)
			{
				case DockState.DockLeft:
					return DockLeftPortion;
				case DockState.DockRight:
					return DockRightPortion;
				case DockState.DockTop:
					return DockTopPortion;
				default:
					return DockBottomPortion;
			}
		}

		/// <summary>
		/// Any state other than the three named writes DockBottomPortion; the panel then lays out
		/// again.
		/// </summary>
		internal void SetPortion(DockState state, double portion)
		{
			switch (state)
			{
				case DockState.DockLeft:
					DockLeftPortion = portion;
					break;
				case DockState.DockRight:
					DockRightPortion = portion;
					break;
				case DockState.DockTop:
					DockTopPortion = portion;
					break;
				default:
					DockBottomPortion = portion;
					break;
			}
			PerformLayout();
		}

		internal void RefreshAutoHideStrip()
		{
			// Does nothing until the strips exist.
			if (m_autoHideStrips.Count == 0)
				return;
			bool changed = false;
			foreach (AutoHideStrip strip in m_autoHideStrips.Values)
			{
				// Every strip repaints; the panel lays out again only when a strip's visibility no
				// longer matches whether it has contents.
				if (strip.Visible != strip.HasContents)
					changed = true;
				strip.Invalidate();
			}
			if (changed)
				PerformLayout();
		}

		/// <summary>
		/// Auto-hide panes are found by state, as PlacePane keeps no other list of them.
		/// </summary>
		internal IEnumerable<DockPane> GetAutoHidePanes(DockState state)
		{
			foreach (DockPane pane in m_panes)
			{
				if (pane.DockState == state && !pane.IsDisposed)
					yield return pane;
			}
		}

		#endregion

		#region Floating windows

		internal void AddFloatWindow(FloatWindow floatWindow)
		{
			m_floatWindows.Add(floatWindow);
		}

		internal void RemoveFloatWindow(FloatWindow floatWindow)
		{
			m_floatWindows.Remove(floatWindow);
		}

		/// <summary>
		/// Starts dragging a content away: it floats under the mouse and its window follows the
		/// mouse until the button is let go.
		/// </summary>
		public void BeginDrag(DockContent content)
		{
			// Refused when the panel or the content forbids docking, or Float is not among the
			// content's dock areas.
			if (!AllowEndUserDocking || !content.AllowEndUserDocking || !DockHelper.IsDockStateValid(DockState.Float, content.DockAreas))
				return;
			// The content floats first; its floating window, if it has one, then starts moving
			// from the cursor's screen position.
			if (content.DockState != DockState.Float)
				content.DockState = DockState.Float;
			FloatWindow floatWindow = content.FloatWindow;
			if (floatWindow != null)
				floatWindow.BeginMove(Cursor.Position);
		}

		/// <summary>
		/// Ends a drag: a floating window let go on the edge of the panel docks its panes to that
		/// side; let go anywhere else, it stays floating there.
		/// </summary>
		internal void EndDrag(FloatWindow floatWindow, Point cursor)
		{
			// A drop within 32 pixels of an edge of the panel's screen area docks to that side;
			// left and right are tested first, so a corner goes to the side. Example: area 0..800
			// wide, a cursor at x 10 gives DockLeft, at x 780 DockRight. Outside the panel or in
			// its middle nothing changes.
			const int edgeWidth = 32;
			Rectangle area = RectangleToScreen(ClientRectangle);
			if (!area.Contains(cursor))
				return;
			DockState state;
			if (cursor.X < area.Left + edgeWidth)
				state = DockState.DockLeft;
			else if (cursor.X >= area.Right - edgeWidth)
				state = DockState.DockRight;
			else if (cursor.Y < area.Top + edgeWidth)
				state = DockState.DockTop;
			else if (cursor.Y >= area.Bottom - edgeWidth)
				state = DockState.DockBottom;
			else
				return;
			// Iterates a copy, since docking a pane can change the floating window's panes. A pane
			// docks only if every one of its contents allows that side; the others stay floating.
			foreach (DockPane pane in new List<DockPane>(floatWindow.NestedPanes))
			{
				bool accepted = true;
				foreach (IDockContent content in pane.Contents)
					accepted &= DockHelper.IsDockStateValid(state, content.DockHandler.DockAreas);
				if (accepted)
					pane.DockState = state;
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Floating windows are disposed from a copy of the list, as disposing one can
				// remove it from m_floatWindows.
				foreach (FloatWindow floatWindow in new List<FloatWindow>(m_floatWindows))
					floatWindow.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
