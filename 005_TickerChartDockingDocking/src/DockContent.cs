using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// A screen that a DockPanel holds: as a document, docked to a side, auto-hidden or floating.
	/// The content is its own dock handler; its pane shows it and its DockState says where.
	/// </summary>
	public class DockContent : Form, IDockContent
	{
		private DockPanel m_dockPanel;
		private DockPane m_pane;
		private DockState m_dockState = DockState.Unknown;
		private DockAreas m_dockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;
		private AutoLinkColor m_autoLink = AutoLinkColor.NoLink;
		private IWindowTitleInfo m_titleInfo;
		private Panel m_toolbar;
		private bool m_isToolbarExpanded = true;
		private bool m_isClosing;

		public DockContent()
		{
			AllowEndUserDocking = true;
			CloseButtonVisible = true;
			OptionsButtonVisible = true;
			AutoLinkButtonVisible = true;
			Focusable = true;
		}

		/// <summary>
		/// Lists the contents of the pane that its tab strip has no room for, at the strip's
		/// overflow button.
		/// </summary>
		public event Action<List<IDockContent>, Point> OverFlowContextMenuRequested;

		public event EventHandler DockStateChanged;

		#region IDockContent

		[Browsable(false)]
		public DockContent DockHandler
		{
			get { return this; }
		}

		void IDockContent.OnActivated(EventArgs e)
		{
			OnActivated(e);
		}

		void IDockContent.OnDeactivate(EventArgs e)
		{
			OnDeactivate(e);
		}

		#endregion

		#region Docking state

		[Browsable(false)]
		public DockPanel DockPanel
		{
			get { return m_dockPanel; }
			set
			{
				if (m_dockPanel == value)
					return;
				if (m_dockPanel != null)
					m_dockPanel.RemoveContent(this);
				m_dockPanel = value;
				if (m_dockPanel != null)
					m_dockPanel.AddContent(this);
			}
		}

		[Browsable(false)]
		public DockPane Pane
		{
			get { return m_pane; }
			set
			{
				if (m_pane == value)
					return;
				DockPane oldPane = m_pane;
				m_pane = value;
				if (oldPane != null)
					oldPane.RemoveContent(this);
				if (m_pane != null)
				{
					if (m_dockPanel != m_pane.DockPanel)
						DockPanel = m_pane.DockPanel;
					m_pane.AddContent(this);
					SetDockState(m_pane.DockState);
				}
			}
		}

		[Browsable(false)]
		public DockState DockState
		{
			get { return m_dockState; }
			set
			{
				if (m_dockState == value)
					return;
				if (m_dockPanel == null)
					throw new InvalidOperationException("The content is not in a dock panel.");
				if (value != DockState.Hidden && value != DockState.Unknown && !DockHelper.IsDockStateValid(value, DockAreas))
					throw new InvalidOperationException("The content does not accept the dock state " + value + ".");
				m_dockPanel.MoveContent(this, value);
			}
		}

		/// <summary>
		/// The dock state the content had before it floated, where setting IsFloat to false
		/// puts it back.
		/// </summary>
		[Browsable(false)]
		internal DockState PanelDockState { get; private set; } = DockState.Document;

		internal void SetDockState(DockState value)
		{
			if (m_dockState == value)
				return;
			m_dockState = value;
			if (value != DockState.Float && value != DockState.Hidden && value != DockState.Unknown)
				PanelDockState = value;
			OnDockStateChanged(EventArgs.Empty);
		}

		protected virtual void OnDockStateChanged(EventArgs e)
		{
			DockStateChanged?.Invoke(this, e);
		}

		[Browsable(false)]
		public bool IsFloat
		{
			get { return m_dockState == DockState.Float; }
			set
			{
				if (value == IsFloat)
					return;
				DockState = value ? DockState.Float : PanelDockState;
			}
		}

		internal bool IsHidden
		{
			get { return m_dockState == DockState.Hidden || m_dockState == DockState.Unknown; }
		}

		public DockAreas DockAreas
		{
			get { return m_dockAreas; }
			set { m_dockAreas = value; }
		}

		[Browsable(false)]
		public FloatWindow FloatWindow
		{
			get { return m_pane == null ? null : m_pane.FloatWindow; }
		}

		[Browsable(false)]
		public bool IsActivated
		{
			get { return m_dockPanel != null && m_dockPanel.ActiveContent == this; }
		}

		public bool AllowEndUserDocking { get; set; }

		/// <summary>
		/// The menu shown on a right click of the content's tab or caption.
		/// </summary>
		public ContextMenuStrip TabPageContextMenuStrip { get; set; }

		public bool Focusable { get; set; }

		public bool CloseButtonVisible { get; set; }

		public bool OptionsButtonVisible { get; set; }

		public bool AutoLinkButtonVisible { get; set; }

		/// <summary>
		/// Whether a right click on the caption opens the options menu; off unless a screen sets it.
		/// </summary>
		public virtual bool IsOptionsContextMenuAllowedOnMouseRightClick { get; set; }

		[Browsable(false)]
		public IDockContentClosingReason ContentClosingReason { get; set; }

		#endregion

		#region Showing

		public void Show(DockPanel dockPanel)
		{
			Show(dockPanel, DockState.Document);
		}

		public void Show(DockPanel dockPanel, DockState dockState)
		{
			if (dockPanel == null)
				throw new ArgumentNullException("dockPanel");
			if (dockState == DockState.Unknown || dockState == DockState.Hidden)
				dockState = DockState.Document;
			// A state the content does not accept gives way to the documents, or else to floating.
			if (!DockHelper.IsDockStateValid(dockState, DockAreas))
				dockState = DockHelper.IsDockStateValid(DockState.Document, DockAreas) ? DockState.Document : DockState.Float;
			DockPanel = dockPanel;
			DockState = dockState;
			Activate();
		}

		/// <summary>
		/// Shows the content in a new pane docked on one side of a pane that is already shown,
		/// taking the given proportion of that pane's room.
		/// </summary>
		public void Show(DockPane previousPane, DockAlignment alignment, double proportion)
		{
			if (previousPane == null)
				throw new ArgumentNullException("previousPane");
			DockPanel = previousPane.DockPanel;
			DockPane pane = new DockPane(this, previousPane.DockState, true);
			previousPane.DockPanel.AddPane(pane, previousPane, alignment, proportion);
			Activate();
		}

		/// <summary>
		/// Docks the content into a pane: Fill puts it among the pane's tabs at the given index; a
		/// side puts it in a new pane on that side of the pane, taking half of its room.
		/// </summary>
		public void DockTo(DockPane pane, DockStyle dockStyle, int contentIndex)
		{
			if (pane == null)
				throw new ArgumentNullException("pane");
			if (dockStyle == DockStyle.Fill)
			{
				Pane = pane;
				pane.SetContentIndex(this, contentIndex);
				Activate();
				return;
			}
			DockAlignment alignment = dockStyle == DockStyle.Left ? DockAlignment.Left : dockStyle == DockStyle.Right ? DockAlignment.Right : dockStyle == DockStyle.Top ? DockAlignment.Top : DockAlignment.Bottom;
			Show(pane, alignment, 0.5);
		}

		public new void Show()
		{
			if (m_dockPanel == null)
				base.Show();
			else
				Show(m_dockPanel, m_dockState == DockState.Hidden || m_dockState == DockState.Unknown ? PanelDockState : m_dockState);
		}

		public new void Hide()
		{
			if (m_dockPanel == null)
				base.Hide();
			else
				DockState = DockState.Hidden;
		}

		/// <summary>
		/// Makes the content the active one of its pane and of its panel, and focuses it.
		/// </summary>
		public new void Activate()
		{
			if (m_dockPanel == null || m_pane == null)
			{
				if (TopLevel)
					base.Activate();
				return;
			}
			m_pane.ActiveContent = this;
			if (DockHelper.IsDockStateAutoHide(m_dockState))
				m_dockPanel.ActiveAutoHideContent = this;
			m_dockPanel.SetActiveContent(this);
			if (m_pane.FloatWindow != null && m_pane.FloatWindow.Visible)
				m_pane.FloatWindow.Activate();
			if (Focusable && !ContainsFocus && CanFocus)
				Focus();
		}

		#endregion

		#region Closing

		/// <summary>
		/// Closes the content: the closing handlers may cancel; otherwise it leaves its pane and
		/// panel and is disposed.
		/// </summary>
		public new void Close()
		{
			if (m_dockPanel == null)
			{
				base.Close();
				return;
			}
			if (m_isClosing || IsDisposed)
				return;
			m_isClosing = true;
			try
			{
				FormClosingEventArgs closingArgs = new FormClosingEventArgs(CloseReason.UserClosing, false);
				OnClosing(closingArgs);
				OnFormClosing(closingArgs);
				if (closingArgs.Cancel)
					return;

				DockPanel dockPanel = m_dockPanel;
				Pane = null;
				DockPanel = null;
				SetDockState(DockState.Unknown);
				FormClosedEventArgs closedArgs = new FormClosedEventArgs(CloseReason.UserClosing);
				OnClosed(closedArgs);
				OnFormClosed(closedArgs);
				Dispose();
				dockPanel.PerformLayout();
			}
			finally
			{
				m_isClosing = false;
				ContentClosingReason = IDockContentClosingReason.NullReason;
			}
		}

		public virtual bool IsClosingAllowed()
		{
			return true;
		}

		#endregion

		#region Title

		/// <summary>
		/// The title the user gave the window; empty means the screen's own title.
		/// </summary>
		public string CustomTitle { get; set; }

		[Browsable(false)]
		public IWindowTitleInfo TitleInfo
		{
			get
			{
				if (m_titleInfo == null)
					m_titleInfo = GetWindowTitleInfo();
				return m_titleInfo;
			}
		}

		internal string TabText
		{
			get { return TitleInfo != null ? TitleInfo.FullTitleText : Text; }
		}

		public virtual IWindowTitleInfo GetWindowTitleInfo()
		{
			return null;
		}

		/// <summary>
		/// Reads the title again from the screen and repaints where it is shown.
		/// </summary>
		public void UpdateWindowTitle()
		{
			m_titleInfo = GetWindowTitleInfo();
			if (m_titleInfo != null)
				Text = m_titleInfo.FullTitleText;
			if (m_pane != null)
				m_pane.RefreshChanges();
			if (m_dockPanel != null)
				m_dockPanel.RefreshAutoHideStrip();
		}

		public virtual void EditWindowTitle()
		{
		}

		public virtual bool IsChangeTitleAllowed()
		{
			return true;
		}

		#endregion

		#region Tab colours

		public Color ActiveFocusedBackgroundColor { get; set; } = Color.Empty;

		public Color ActiveUnfocusedBackgroundColor { get; set; } = Color.Empty;

		public Color InactiveBackgroundColor { get; set; } = Color.Empty;

		public Color InactiveBackgroundWithHoverColor { get; set; } = Color.Empty;

		public Color ActiveForeColor { get; set; } = Color.Empty;

		public Color InactiveForeColor { get; set; } = Color.Empty;

		public Color ActiveUnfocusedForeColor { get; set; } = Color.Empty;

		public virtual void EditTabColor()
		{
		}

		public virtual bool IsChangeTabColorAllowed()
		{
			return true;
		}

		#endregion

		#region Auto link

		public AutoLinkColor AutoLink
		{
			get { return m_autoLink; }
			set
			{
				if (m_autoLink == value)
					return;
				m_autoLink = value;
				if (m_pane != null)
					m_pane.RefreshChanges();
			}
		}

		#endregion

		#region Toolbar

		/// <summary>
		/// The screen's own toolbar, which the panel expands and collapses.
		/// </summary>
		[Browsable(false)]
		public Panel Toolbar
		{
			get { return m_toolbar; }
			set
			{
				m_toolbar = value;
				if (m_toolbar != null)
					m_toolbar.Visible = m_isToolbarExpanded;
			}
		}

		[Browsable(false)]
		public bool IsToolbarExpanded
		{
			get { return m_isToolbarExpanded; }
			set
			{
				if (value)
					Expand_Click(null, null);
				else
					Collapse_Click(null, null);
			}
		}

		[Browsable(false)]
		public AutoHideToolbarExpansionState AutoHideToolbarExpansionState
		{
			get { return m_isToolbarExpanded ? AutoHideToolbarExpansionState.Expand : AutoHideToolbarExpansionState.Collapse; }
			set { IsToolbarExpanded = value == AutoHideToolbarExpansionState.Expand; }
		}

		/// <summary>
		/// Raised after the toolbar is expanded or collapsed, so the screen can lay itself out again.
		/// </summary>
		public event Action ToolBarVisbilityChanged;

		public virtual void Expand_Click(object sender, EventArgs e)
		{
			m_isToolbarExpanded = true;
			if (m_toolbar != null)
				m_toolbar.Visible = true;
			if (ToolBarVisbilityChanged != null)
				ToolBarVisbilityChanged();
		}

		public virtual void Collapse_Click(object sender, EventArgs e)
		{
			m_isToolbarExpanded = false;
			if (m_toolbar != null)
				m_toolbar.Visible = false;
			if (ToolBarVisbilityChanged != null)
				ToolBarVisbilityChanged();
		}

		#endregion

		#region Options menu

		public virtual bool IsDeatchAllowed()
		{
			return true;
		}

		public virtual bool IsOpenChartInChartCenterAllowed()
		{
			return true;
		}

		public virtual bool IsRecordAllowed()
		{
			return true;
		}

		// A screen that cannot print overrides this with false (as every override in the program does).
		public virtual bool NeedToShowPrintOptions()
		{
			return true;
		}

		public virtual bool ShowChartCenterScreenOption()
		{
			return false;
		}

		public virtual bool ShowCloneScreenOption()
		{
			return false;
		}

		public virtual bool ShowCloseScreenOption()
		{
			return true;
		}

		public virtual void ViewInChartCenterScreen()
		{
		}

		public virtual void CloneScreen()
		{
		}

		public virtual void PrintWindow()
		{
		}

		public virtual void PrintPreviewWindow()
		{
		}

		public virtual void RecordCurrentScreen()
		{
		}

		#endregion

		#region Persistence

		/// <summary>
		/// The string a saved layout keeps for this content, handed back to DeserializeDockContent
		/// when the layout is loaded.
		/// </summary>
		protected virtual string GetPersistString()
		{
			return GetType().ToString();
		}

		internal string PersistString
		{
			get { return GetPersistString(); }
		}

		#endregion

		/// <summary>
		/// Focus entering the content makes it the active one of its pane and panel.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			if (m_dockPanel != null && m_pane != null && m_dockPanel.ActiveContent != this)
			{
				m_pane.ActiveContent = this;
				m_dockPanel.SetActiveContent(this);
			}
		}

		internal void RequestOverFlowContextMenu(List<IDockContent> contents, Point location)
		{
			OverFlowContextMenuRequested?.Invoke(contents, location);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_dockPanel != null && !m_isClosing)
			{
				Pane = null;
				DockPanel = null;
			}
			base.Dispose(disposing);
		}
	}
}
