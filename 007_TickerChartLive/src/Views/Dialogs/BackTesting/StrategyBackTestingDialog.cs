/*
 * Hosts the strategy back-testing window as one shared form holding five dock panels in a fill
 * panel, with a bottom navigation bar whose buttons each carry their panel in Tag. A button click,
 * or one of the static Show helpers used by other screens, hides the other panels, shows the
 * chosen one and, for clicks, logs the tab change. Saved settings pass through
 * StrategyBackTestingProperties: the setter pushes each panel's saved part and reselects the saved
 * screen, and the getter pulls them back from the panels and the checked button. OnLoad loads the
 * draft settings once, and SaveProperties writes them out. The static helpers all go through
 * Instance, so it must come from the parameterless constructor.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartDocking.Docking;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.BackTesting;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.StrategyBackTesting;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
	/// <summary>
	/// Form that owns the back-testing panels and navigation; every constructor registers itself in
	/// the static Instance.
	/// </summary>
	[DesignerGenerated]
	public class StrategyBackTestingDialog : CustomMainForm
	{
		/// <summary>
		/// Current form, set by every constructor and again by PerformDefaultConstructor; OnLoad
		/// and all static helpers read it rather than this.
		/// </summary>
		public static StrategyBackTestingDialog Instance;

		/// <summary>
		/// Set to true only when GetInstance is asked to show the form; nothing here sets it back
		/// to false.
		/// </summary>
		private static bool _isInitialized;

		/// <summary>
		/// Read by OnLoad: when true, the next load refreshes window titles and theme colors of
		/// every chart screen, then clears it.
		/// </summary>
		private static bool m_NeedToResetChartColors;

		/// <summary>
		/// Keeps the "viewing strategies performance" action from being logged again until the
		/// panel's Actions part has been hidden while the panel itself stayed visible.
		/// </summary>
		private bool m_isUserLogStrategiesPerformanceOpened;

		/// <summary>
		/// Same once-per-opening guard as above, for the company performance panel.
		/// </summary>
		private bool m_isUserLogCompanyPerformanceOpened;

		internal Panel m_ScreensContainerPanel;

		public NavigationBarControl navigationBar;

		private NavigationBarButtonControl m_btnStrategiesPerformance;

		private NavigationBarButtonControl m_btnCompanyPerformance;

		private NavigationBarButtonControl m_btnChart;

		private NavigationBarButtonControl m_btnStrategyHistory;

		public NavigationBarButtonControl btnStrategyWatch;

		/// <summary>
		/// Cache for DockPanels, filled on first access from the panel fields.
		/// </summary>
		private List<DockPanel> _dockPanels;

		public StrategiesPerformanceDockPanelControl DockPanel_StrategiesPerformance;

		public CompanyPerformanceDockPanelControl DockPanel_CompanyPerformance;

		public ChartDockPanelControl DockPanel_Chart;

		public StrategyHistoryDockPanelControl DockPanel_StrategyHistory;

		private StrategyWatchDockPaneControl _strategyWatchDockPanel;

		/// <summary>
		/// Settings object shared by the property getter and setter; null until
		/// LoadStrategyBackTesting assigns it, and OnLoad uses that null to decide whether to load.
		/// </summary>
		private clsStrategyBackTestingProperties m_StrategyBackTestingProperties;

		private IContainer components;

		public override int TitleHeight => 30;

		public static bool IsInitialized
		{
			get
			{
				return _isInitialized;
			}
			set
			{
				_isInitialized = value;
			}
		}

		/// <summary>
		/// The first call creates the form hidden (out of the taskbar, opacity 0), so it can exist
		/// and be filled without appearing. With needShow true it is shown, put back in the
		/// taskbar, maximized if minimized, activated and only then made opaque. Example:
		/// GetInstance(false) returns an invisible form; a later GetInstance(true) reveals that
		/// same object.
		/// </summary>
		public static StrategyBackTestingDialog GetInstance(bool needShow)
		{
			if (Instance == null)
			{
				Instance = new StrategyBackTestingDialog();
				Instance.ShowInTaskbar = false;
				// Zero opacity keeps the window invisible even if it is shown before
				// GetInstance(true) is called.
				Instance.Opacity = 0.0;
			}
			if (needShow)
			{
				IsInitialized = true;
				Instance.Show();
				Instance.ShowInTaskbar = true;
				if (Instance.WindowState == FormWindowState.Minimized)
				{
					Instance.SetWindowState(FormWindowState.Maximized);
				}
				Instance.Activate();
				// Opacity is raised last, after Show, the state change and Activate, so the window
				// appears already in its final state.
				Instance.Opacity = 1.0;
			}
			return Instance;
		}

		/// <summary>
		/// Only registers this object as Instance; InitializeComponent and InitDesigner are not
		/// run, so the dock panels and navigation buttons stay null and members that use them need
		/// the parameterless constructor.
		/// </summary>
		public StrategyBackTestingDialog(bool isStrategyBackTesting)
		{
			Instance = this;
		}

		public StrategyBackTestingDialog()
		{
			PerformDefaultConstructor();
		}

		/// <summary>
		/// Order matters: InitializeComponent creates the components container and hooks Shown,
		/// InitDesigner builds the panels, and SetControlsDirection must follow it because it
		/// writes to those panels. Any exception is logged and swallowed, so a failure leaves the
		/// form partly built.
		/// </summary>
		public void PerformDefaultConstructor()
		{
			try
			{
				Instance = this;
				InitializeComponent();
				base.btnEnterExpertMode.Visible = false;
				SetupExtraButton();
				InitDesigner();
				SetControlsDirection();
				SetWindowState(FormWindowState.Maximized);
				SetControlsText();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
			}
		}

		public static bool NeedToResetChartColors
		{
			get
			{
				return m_NeedToResetChartColors;
			}
			set
			{
				m_NeedToResetChartColors = value;
			}
		}

		/// <summary>
		/// Loads settings only while m_StrategyBackTestingProperties is still null. When
		/// NeedToResetChartColors is set, every content of every dock panel gets its title
		/// refreshed, and chart screens get theme colors reset and applied. Each content is cast to
		/// TCDockContent, so panels may only hold that type; nothing here catches the cast.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (Instance.m_StrategyBackTestingProperties == null)
			{
				Instance.LoadStrategyBackTesting();
			}
			if (!NeedToResetChartColors)
			{
				return;
			}
			foreach (DockPanel dockPanel in Instance.DockPanels)
			{
				using (IEnumerator<IDockContent> enumerator2 = dockPanel.Contents.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						TCDockContent tCDockContent = (TCDockContent)enumerator2.Current;
						tCDockContent.UpdateWindowTitle();
						if (tCDockContent is ChartScreen)
						{
							((ChartScreen)tCDockContent).tickerChartControl.ChartControlProperties.SetThemeColors();
							((ChartScreen)tCDockContent).tickerChartControl.ApplyChartColors();
						}
					}
				}
			}
			// Cleared only after all panels are processed, so an exception partway through leaves
			// it set for the next load.
			NeedToResetChartColors = false;
		}

		/// <summary>
		/// Hooked to Shown in InitializeComponent; from then on the two performance panels report
		/// changes in their Actions visibility to ActionVisibleChanged.
		/// </summary>
		private void OnShown(object sender, EventArgs eventArgs)
		{
			DockPanel_StrategiesPerformance.Actions.VisibleChanged += ActionVisibleChanged;
			DockPanel_CompanyPerformance.Actions.VisibleChanged += ActionVisibleChanged;
		}

		/// <summary>
		/// Logs the "viewing" action once each time a panel's Actions become visible. In WinForms,
		/// Visible reads false when a parent is hidden, so switching tabs away hides both and
		/// neither branch runs: the flag stays set and coming back logs nothing. Only hiding
		/// Actions while its panel stays visible clears the flag, so the next showing logs again.
		/// </summary>
		private void ActionVisibleChanged(object sender, EventArgs eventArgs)
		{
			try
			{
				if (DockPanel_StrategiesPerformance.Actions.Visible && !m_isUserLogStrategiesPerformanceOpened)
				{
					Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.UserIsViewingStrategiesPerformance, "", "");
					m_isUserLogStrategiesPerformanceOpened = true;
				}
				else if (DockPanel_StrategiesPerformance.Visible && !DockPanel_StrategiesPerformance.Actions.Visible)
				{
					m_isUserLogStrategiesPerformanceOpened = false;
				}
				if (DockPanel_CompanyPerformance.Actions.Visible && !m_isUserLogCompanyPerformanceOpened)
				{
					Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.UserIsViewingCompanyPerformance, "", "");
					m_isUserLogCompanyPerformanceOpened = true;
				}
				else if (DockPanel_CompanyPerformance.Visible && !DockPanel_CompanyPerformance.Actions.Visible)
				{
					m_isUserLogCompanyPerformanceOpened = false;
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
			}
		}

		/// <summary>
		/// Builds the container and panels by hand. Only the strategies performance and strategy
		/// watch panels use DockingWindow; the rest use NoDockingWindow. All five start visible,
		/// and the setter of StrategyBackTestingProperties later picks the shown one. Each button's
		/// Tag holds its panel, which NavigationBarButton_Click depends on. Button Names are what
		/// SelectedScreen stores, so renaming a button stops a saved screen from being restored.
		/// </summary>
		private void InitDesigner()
		{
			try
			{
				m_ScreensContainerPanel = new Panel();
				DockPanel_StrategiesPerformance = new StrategiesPerformanceDockPanelControl(DockPanelType.DockingWindow);
				DockPanel_CompanyPerformance = new CompanyPerformanceDockPanelControl(DockPanelType.NoDockingWindow);
				DockPanel_Chart = new ChartDockPanelControl(DockPanelType.NoDockingWindow);
				DockPanel_StrategyHistory = new StrategyHistoryDockPanelControl(DockPanelType.NoDockingWindow);
				_strategyWatchDockPanel = new StrategyWatchDockPaneControl(DockPanelType.DockingWindow);
				navigationBar = new NavigationBarControl();
				SuspendLayout();
				m_ScreensContainerPanel.Dock = DockStyle.Fill;
				m_ScreensContainerPanel.Location = new Point(0, 30);
				m_ScreensContainerPanel.Name = "m_ScreensContainerPanel";
				m_ScreensContainerPanel.Size = new Size(638, 381);
				m_ScreensContainerPanel.TabIndex = 0;
				m_ScreensContainerPanel.Controls.Add(DockPanel_StrategiesPerformance);
				m_ScreensContainerPanel.Controls.Add(DockPanel_CompanyPerformance);
				m_ScreensContainerPanel.Controls.Add(DockPanel_Chart);
				m_ScreensContainerPanel.Controls.Add(DockPanel_StrategyHistory);
				m_ScreensContainerPanel.Controls.Add(_strategyWatchDockPanel);
				DockPanel_StrategiesPerformance.Visible = true;
				DockPanel_CompanyPerformance.Visible = true;
				DockPanel_Chart.Visible = true;
				DockPanel_StrategyHistory.Visible = true;
				_strategyWatchDockPanel.Visible = true;
				navigationBar.Dock = DockStyle.Bottom;
				navigationBar.Name = "navigationBar";
				navigationBar.TabIndex = 1;
				m_btnStrategiesPerformance = new NavigationBarButtonControl();
				m_btnStrategiesPerformance.Name = "m_btnStrategiesPerformance";
				m_btnStrategiesPerformance.Text = TcTextTranslation.ArabizingFormText("Strategies Performance", 1);
				m_btnStrategiesPerformance.Click += NavigationBarButton_Click;
				m_btnStrategiesPerformance.Tag = DockPanel_StrategiesPerformance;
				m_btnCompanyPerformance = new NavigationBarButtonControl();
				m_btnCompanyPerformance.Name = "m_btnCompanyPerformance";
				m_btnCompanyPerformance.Text = TcTextTranslation.ArabizingFormText("Company Performance", 2);
				m_btnCompanyPerformance.Click += NavigationBarButton_Click;
				m_btnCompanyPerformance.Tag = DockPanel_CompanyPerformance;
				m_btnChart = new NavigationBarButtonControl();
				m_btnChart.Name = "m_btnChart";
				m_btnChart.Text = TcTextTranslation.ArabizingFormText("Chart", 3);
				m_btnChart.Click += NavigationBarButton_Click;
				m_btnChart.Tag = DockPanel_Chart;
				m_btnStrategyHistory = new NavigationBarButtonControl();
				m_btnStrategyHistory.Name = "m_btnStrategyHistory";
				m_btnStrategyHistory.Text = TcTextTranslation.ArabizingFormText("Strategy History", 8);
				m_btnStrategyHistory.Click += NavigationBarButton_Click;
				m_btnStrategyHistory.Tag = DockPanel_StrategyHistory;
				btnStrategyWatch = new NavigationBarButtonControl();
				btnStrategyWatch.Name = "btnStrategyWatch";
				btnStrategyWatch.Text = TcTextTranslation.ArabizingFormText("Strategy Watch", 12);
				btnStrategyWatch.Click += NavigationBarButton_Click;
				btnStrategyWatch.Tag = _strategyWatchDockPanel;
				btnStrategyWatch.ShowNotification = true;
				navigationBar.Controls.Add(m_btnStrategiesPerformance);
				navigationBar.Controls.Add(m_btnCompanyPerformance);
				navigationBar.Controls.Add(m_btnChart);
				navigationBar.Controls.Add(m_btnStrategyHistory);
				navigationBar.Controls.Add(btnStrategyWatch);
				// WinForms docks controls from the back of the z-order: the bar, added last, takes
				// the bottom strip first and the fill panel gets the space left over. Swapping the
				// two Add calls would put the bar over the panel.
				Controls.Add(m_ScreensContainerPanel);
				Controls.Add(navigationBar);
				BackColor = ObtaRia.Main.CurrentTheme.MainForm_BackColor;
				// Passing false resumes layout without forcing an immediate layout pass.
				ResumeLayout(false);
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
			}
		}

		/// <summary>
		/// The same translated string goes to the custom title bar and to the form's Text caption.
		/// </summary>
		private void SetControlsText()
		{
			try
			{
				base.TitleText = TcTextTranslation.ArabizingFormText("Strategy Backtesting", 0);
				Text = TcTextTranslation.ArabizingFormText("Strategy Backtesting", 0);
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
			}
		}

		/// <summary>
		/// The record button is shown only when not running on Mac; otherwise it keeps its
		/// base-class visibility.
		/// </summary>
		private void SetupExtraButton()
		{
			if (!Common.GlobalFlags.IsMac)
			{
				base.btnRecord.Visible = true;
			}
		}

		/// <summary>
		/// Direction follows IsArabic and is copied to each panel explicitly. It must run after
		/// InitDesigner, since the panels are null before that; an exception here is logged instead
		/// of thrown.
		/// </summary>
		private void SetControlsDirection()
		{
			try
			{
				if (Common.GlobalFlags.IsArabic)
				{
					RightToLeft = RightToLeft.Yes;
				}
				else
				{
					RightToLeft = RightToLeft.No;
				}
				DockPanel_StrategiesPerformance.RightToLeft = RightToLeft;
				DockPanel_CompanyPerformance.RightToLeft = RightToLeft;
				DockPanel_Chart.RightToLeft = RightToLeft;
				DockPanel_StrategyHistory.RightToLeft = RightToLeft;
				_strategyWatchDockPanel.RightToLeft = RightToLeft;
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
			}
		}

		/// <summary>
		/// Fixed order: strategies performance, company performance, chart, history, watch. The
		/// list is cached, so a panel field replaced after first access would not be seen here.
		/// </summary>
		public List<DockPanel> DockPanels
		{
			get
			{
				if (_dockPanels == null)
				{
					_dockPanels = new List<DockPanel>
					{
						DockPanel_StrategiesPerformance,
						DockPanel_CompanyPerformance,
						DockPanel_Chart,
						DockPanel_StrategyHistory,
						_strategyWatchDockPanel
					};
				}
				return _dockPanels;
			}
		}

		/// <summary>
		/// Returns the first visible panel in fixed order. While all five are visible during setup
		/// this is strategies performance. Visible reads false for every panel while the form
		/// itself is not shown, and then the result is null.
		/// </summary>
		public DockPanel GetActiveDockPanel()
		{
			if (DockPanel_StrategiesPerformance.Visible)
			{
				return DockPanel_StrategiesPerformance;
			}
			if (DockPanel_CompanyPerformance.Visible)
			{
				return DockPanel_CompanyPerformance;
			}
			if (DockPanel_Chart.Visible)
			{
				return DockPanel_Chart;
			}
			if (DockPanel_StrategyHistory.Visible)
			{
				return DockPanel_StrategyHistory;
			}
			if (_strategyWatchDockPanel.Visible)
			{
				return _strategyWatchDockPanel;
			}
			return null;
		}

		/// <summary>
		/// Matches exact runtime types, so a subclass of any panel type gives null. The names are
		/// fixed English strings, different from the button Names kept in SelectedScreen. dockPanel
		/// must not be null, since GetType is called on it.
		/// </summary>
		public string GetDockPanelName(DockPanel dockPanel)
		{
			if (dockPanel.GetType() == typeof(StrategiesPerformanceDockPanelControl))
			{
				return "Strategies Performance";
			}
			if (dockPanel.GetType() == typeof(CompanyPerformanceDockPanelControl))
			{
				return "Company Performance";
			}
			if (dockPanel.GetType() == typeof(ChartDockPanelControl))
			{
				return "Chart";
			}
			if (dockPanel.GetType() == typeof(StrategyHistoryDockPanelControl))
			{
				return "StrategyHistory";
			}
			if (dockPanel.GetType() == typeof(StrategyWatchDockPaneControl))
			{
				return "Strategy Watch";
			}
			return null;
		}

		/// <summary>
		/// Passes GetActiveDockPanel's result straight on, so this needs a visible panel; with
		/// none, GetDockPanelName receives null.
		/// </summary>
		public string GetActiveDockPanelName()
		{
			DockPanel activeDockPanel = Instance.GetActiveDockPanel();
			return GetDockPanelName(activeDockPanel);
		}

		/// <summary>
		/// True when the id equals the strategy watchlist of the strategies performance panel, the
		/// company performance panel or the history panel's watchlist dialog. The chart and watch
		/// panels are not checked. Comparison is ordinal string equality, so two nulls match.
		/// </summary>
		public bool IsStrategyWatchListIsSelected(string strategyWatchlistId)
		{
			if (DockPanel_StrategiesPerformance.Strategy.StrategyWatchlistID == strategyWatchlistId)
			{
				return true;
			}
			if (DockPanel_CompanyPerformance.Strategy.StrategyWatchlistID == strategyWatchlistId)
			{
				return true;
			}
			if (DockPanel_StrategyHistory._StrategyWatchlistDialog.StrategyWatchlistId == strategyWatchlistId)
			{
				return true;
			}
			return false;
		}

		public StrategyWatchDockPaneControl DockPanel_StrategyWatch => _strategyWatchDockPanel;

		/// <summary>
		/// Ignores senders that are not navigation buttons and Tags that are not DockPanels. It
		/// logs a tab-opened action chosen by the panel's exact type, then makes visible only the
		/// panel whose type matches. It never reads e, which lets the settings setter call it with
		/// null. It does not set Checked; callers that need the button checked set it themselves.
		/// </summary>
		private void NavigationBarButton_Click(object sender, EventArgs e)
		{
			NavigationBarButtonControl navigationBarButtonControl = sender as NavigationBarButtonControl;
			if (navigationBarButtonControl == null)
			{
				return;
			}
			DockPanel dockPanel = navigationBarButtonControl.Tag as DockPanel;
			if (dockPanel == null)
			{
				return;
			}
			if (dockPanel.GetType() == typeof(StrategiesPerformanceDockPanelControl))
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBackTestingStrategiesPerformanceTabOpened, "", "");
			}
			else if (dockPanel.GetType() == typeof(CompanyPerformanceDockPanelControl))
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBackTestingCompanyPerformanceTabOpened, "", "");
			}
			else if (dockPanel.GetType() == typeof(ChartDockPanelControl))
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBackTestingChartTabOpened, "", "");
			}
			else if (dockPanel.GetType() == typeof(StrategyHistoryDockPanelControl))
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBackTestingStrategyHistoryTabOpened, "", "");
			}
			else if (dockPanel.GetType() == typeof(StrategyWatchDockPaneControl))
			{
				Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.StrategyBackTestingStrategyWatchTabOpened, "", "");
			}
			// Visibility is decided by type, not by reference, and the null checks let it run when
			// a panel field was never assigned.
			if (DockPanel_StrategiesPerformance != null)
			{
				DockPanel_StrategiesPerformance.Visible = dockPanel.GetType() == typeof(StrategiesPerformanceDockPanelControl);
			}
			if (DockPanel_CompanyPerformance != null)
			{
				DockPanel_CompanyPerformance.Visible = dockPanel.GetType() == typeof(CompanyPerformanceDockPanelControl);
			}
			if (DockPanel_Chart != null)
			{
				DockPanel_Chart.Visible = dockPanel.GetType() == typeof(ChartDockPanelControl);
			}
			if (DockPanel_StrategyHistory != null)
			{
				DockPanel_StrategyHistory.Visible = dockPanel.GetType() == typeof(StrategyHistoryDockPanelControl);
			}
			if (_strategyWatchDockPanel != null)
			{
				_strategyWatchDockPanel.Visible = dockPanel.GetType() == typeof(StrategyWatchDockPaneControl);
			}
			navigationBar.Invalidate();
		}

		/// <summary>
		/// Not a plain field: reading gathers the panels' current state, and writing pushes saved
		/// state into the panels and changes the shown screen.
		/// </summary>
		public clsStrategyBackTestingProperties StrategyBackTestingProperties
		{
			get
			{
				return GetStrategyBackTestingProperties();
			}
			set
			{
				SetStrategyBackTestingPageProperties(value);
			}
		}

		/// <summary>
		/// Stores the object, then copies only non-null parts, so a missing part leaves that panel
		/// as it is. It then clicks and checks the button whose Name equals SelectedScreen, falling
		/// back to strategies performance. Example: "m_btnChart" shows the chart panel; "Chart",
		/// the panel name, matches no button and gives strategies performance. A null argument is
		/// stored, then fails at the first member access, which is logged.
		/// </summary>
		private void SetStrategyBackTestingPageProperties(clsStrategyBackTestingProperties LDefaultPageProperties)
		{
			try
			{
				m_StrategyBackTestingProperties = LDefaultPageProperties;
				if (m_StrategyBackTestingProperties.StrategiesPerformanceProperties != null)
				{
					DockPanel_StrategiesPerformance.Properties = m_StrategyBackTestingProperties.StrategiesPerformanceProperties;
				}
				if (m_StrategyBackTestingProperties.CompanyPerformanceProperties != null)
				{
					DockPanel_CompanyPerformance.Properties = m_StrategyBackTestingProperties.CompanyPerformanceProperties;
				}
				if (m_StrategyBackTestingProperties.ChartPanelProperties != null)
				{
					DockPanel_Chart.Properties = m_StrategyBackTestingProperties.ChartPanelProperties;
				}
				if (m_StrategyBackTestingProperties.StrategyHistoryProperties != null)
				{
					DockPanel_StrategyHistory.Properties = m_StrategyBackTestingProperties.StrategyHistoryProperties;
				}
				if (m_StrategyBackTestingProperties.StrategyWatchProperties != null)
				{
					_strategyWatchDockPanel.Properties = m_StrategyBackTestingProperties.StrategyWatchProperties;
				}
				bool savedScreenFound = false;
				foreach (Control control in navigationBar.Controls)
				{
					if (control is NavigationBarButtonControl)
					{
						NavigationBarButtonControl navigationBarButtonControl = control as NavigationBarButtonControl;
						// The double negation means Name equals SelectedScreen.
						if (!(navigationBarButtonControl.Name != m_StrategyBackTestingProperties.SelectedScreen))
						{
							NavigationBarButton_Click(navigationBarButtonControl, null);
							navigationBarButtonControl.Checked = true;
							savedScreenFound = true;
							break;
						}
					}
				}
				if (!savedScreenFound)
				{
					NavigationBarButton_Click(m_btnStrategiesPerformance, null);
					m_btnStrategiesPerformance.Checked = true;
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
			}
		}

		/// <summary>
		/// Overwrites each part with the panel's current Properties, and SelectedScreen with the
		/// Name of the first checked button in bar order. With no button checked, SelectedScreen
		/// keeps its old value. If no settings object exists yet, the exception is logged and null
		/// is returned.
		/// </summary>
		private clsStrategyBackTestingProperties GetStrategyBackTestingProperties()
		{
			try
			{
				m_StrategyBackTestingProperties.StrategiesPerformanceProperties = DockPanel_StrategiesPerformance.Properties;
				m_StrategyBackTestingProperties.CompanyPerformanceProperties = DockPanel_CompanyPerformance.Properties;
				m_StrategyBackTestingProperties.ChartPanelProperties = DockPanel_Chart.Properties;
				m_StrategyBackTestingProperties.StrategyHistoryProperties = DockPanel_StrategyHistory.Properties;
				m_StrategyBackTestingProperties.StrategyWatchProperties = _strategyWatchDockPanel.Properties;
				foreach (Control control in navigationBar.Controls)
				{
					if (control is NavigationBarButtonControl)
					{
						NavigationBarButtonControl navigationBarButtonControl = control as NavigationBarButtonControl;
						if (navigationBarButtonControl.Checked)
						{
							m_StrategyBackTestingProperties.SelectedScreen = navigationBarButtonControl.Name;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
			}
			return m_StrategyBackTestingProperties;
		}

		/// <summary>
		/// Refreshes the settings from the panels, backs up the existing default file under
		/// "StrategyBackTesting", writes the settings as the default properties, then writes the
		/// application-wide properties. The clsProperties locals are there because a ref argument
		/// must be a variable of exactly the parameter's type.
		/// </summary>
		public void SaveProperties()
		{
			m_StrategyBackTestingProperties = GetStrategyBackTestingProperties();
			clsProperties clsProperties = m_StrategyBackTestingProperties;
			Common.AppUtils.BackUpProperties("StrategyBackTesting", clsPropertiesReadWrite.GetDefaultPropertiesPath(clsProperties.GetType()));
			clsProperties obj2 = m_StrategyBackTestingProperties;
			clsPropertiesReadWrite.WriteDefaultProperties(ref obj2);
			clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
		}

		/// <summary>
		/// The draft path is resolved for the current workspace. The read result goes through the
		/// setter before the success flag is checked, so whatever ReadProperties leaves in
		/// LProperties is applied first. When the read fails, each panel then loads its own default
		/// page. An object of another type fails the cast, is logged, and skips LoadDefaultPage.
		/// </summary>
		public void LoadStrategyBackTesting()
		{
			try
			{
				string draftPath = Common.WorkSpaceUtils.GetPathAccordingToWorkSpace(Common.FilesPaths.PATH_DEFAULT_STRATEGYBACKTESTING_DraftPage);
				clsProperties LProperties = null;
				bool draftRead = clsPropertiesReadWrite.ReadProperties(typeof(clsStrategyBackTestingProperties), draftPath, out LProperties);
				StrategyBackTestingProperties = (clsStrategyBackTestingProperties)LProperties;
				if (!draftRead)
				{
					LoadDefaultPage();
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
			}
		}

		/// <summary>
		/// No try block; an exception from one panel skips the later ones and goes to the caller,
		/// which LoadStrategyBackTesting catches.
		/// </summary>
		private void LoadDefaultPage()
		{
			DockPanel_StrategiesPerformance.LoadDefaultPage();
			DockPanel_CompanyPerformance.LoadDefaultPage();
			DockPanel_Chart.LoadDefaultPage();
			DockPanel_StrategyHistory.LoadDefaultPage();
			_strategyWatchDockPanel.LoadDefaultPage();
		}

		/// <summary>
		/// Does not touch the panels; it only asks the back-testing operation singleton to notify
		/// its watchlist subscribers, and logs any error.
		/// </summary>
		public void ReFillMarkets()
		{
			try
			{
				cls_StrategyBackTesting_Operation.Instance.NotifyWatchlistsSubscribers();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
			}
		}

		/// <summary>
		/// Resets all five panels whatever their visibility, in fixed order; one exception stops
		/// the remaining resets and is logged.
		/// </summary>
		public void RestartAllOpenedScreens()
		{
			try
			{
				DockPanel_StrategiesPerformance.Reset();
				DockPanel_CompanyPerformance.Reset();
				DockPanel_Chart.Reset();
				DockPanel_StrategyHistory.Reset();
				_strategyWatchDockPanel.Reset();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex;
				Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
			}
		}

		/// <summary>
		/// This and the four helpers below set the Checked states directly, hide the currently
		/// active panel and show the target. Unlike a button click they neither log nor repaint the
		/// bar. Each dereferences GetActiveDockPanel's result, so some panel must be visible when
		/// they run.
		/// </summary>
		private static void ShowStrategyPerformance()
		{
			Instance.m_btnStrategiesPerformance.Checked = true;
			Instance.m_btnCompanyPerformance.Checked = false;
			Instance.m_btnChart.Checked = false;
			Instance.m_btnStrategyHistory.Checked = false;
			Instance.btnStrategyWatch.Checked = false;
			Instance.GetActiveDockPanel().Visible = false;
			Instance.DockPanel_StrategiesPerformance.Visible = true;
		}

		private static void ShowCompanyPerformance()
		{
			Instance.m_btnStrategiesPerformance.Checked = false;
			Instance.m_btnCompanyPerformance.Checked = true;
			Instance.m_btnChart.Checked = false;
			Instance.m_btnStrategyHistory.Checked = false;
			Instance.btnStrategyWatch.Checked = false;
			Instance.GetActiveDockPanel().Visible = false;
			Instance.DockPanel_CompanyPerformance.Visible = true;
		}

		private static void ShowChart()
		{
			Instance.m_btnStrategiesPerformance.Checked = false;
			Instance.m_btnCompanyPerformance.Checked = false;
			Instance.m_btnChart.Checked = true;
			Instance.m_btnStrategyHistory.Checked = false;
			Instance.btnStrategyWatch.Checked = false;
			Instance.GetActiveDockPanel().Visible = false;
			Instance.DockPanel_Chart.Visible = true;
		}

		private static void ShowStrategyHistory()
		{
			Instance.m_btnStrategiesPerformance.Checked = false;
			Instance.m_btnCompanyPerformance.Checked = false;
			Instance.m_btnChart.Checked = false;
			Instance.m_btnStrategyHistory.Checked = true;
			Instance.btnStrategyWatch.Checked = false;
			Instance.GetActiveDockPanel().Visible = false;
			Instance.DockPanel_StrategyHistory.Visible = true;
		}

		private static void ShowStrategyWatch()
		{
			Instance.m_btnStrategiesPerformance.Checked = false;
			Instance.m_btnCompanyPerformance.Checked = false;
			Instance.m_btnChart.Checked = false;
			Instance.m_btnStrategyHistory.Checked = false;
			Instance.btnStrategyWatch.Checked = true;
			Instance.GetActiveDockPanel().Visible = false;
			Instance._strategyWatchDockPanel.Visible = true;
		}

		/// <summary>
		/// The watch panel is reset only when AddStrategy reports true; the watch tab is shown
		/// either way.
		/// </summary>
		public static void AddStrategyToStrategyWatch(string strategyId)
		{
			if (Instance._strategyWatchDockPanel.StrategyWatch.AddStrategy(strategyId))
			{
				Instance._strategyWatchDockPanel.Reset();
			}
			ShowStrategyWatch();
		}

		/// <summary>
		/// Switches the tab first, then fills the toolbar, company and strategy parts. The period
		/// is computed by the toolbar's ReFillPeriods only after the toolbar has the interval.
		/// LoadReport runs last, so the report sees every value set above.
		/// </summary>
		public static void ShowStrategyPerformance(string watchlistId, string sectorId, string symbol, string interval, string strategyWatchlist, string selectedStrategy)
		{
			ShowStrategyPerformance();
			Instance.DockPanel_StrategiesPerformance.toolBar.StrategyWatchlistId = strategyWatchlist;
			Instance.DockPanel_StrategiesPerformance.toolBar.Interval = interval;
			Instance.DockPanel_StrategiesPerformance.toolBar.WatchlistId = watchlistId;
			Instance.DockPanel_StrategiesPerformance.toolBar.SectorId = sectorId;
			Instance.DockPanel_StrategiesPerformance.Company.WatchListId = watchlistId;
			Instance.DockPanel_StrategiesPerformance.Company.SectorId = sectorId;
			Instance.DockPanel_StrategiesPerformance.Company.SelectedSymbol = symbol;
			Instance.DockPanel_StrategiesPerformance.Strategy.Interval = interval;
			Instance.DockPanel_StrategiesPerformance.Strategy.Period = Instance.DockPanel_StrategiesPerformance.toolBar.ReFillPeriods(interval);
			Instance.DockPanel_StrategiesPerformance.Strategy.StrategyWatchlistID = strategyWatchlist;
			Instance.DockPanel_StrategiesPerformance.Strategy.SelectedStrategy = selectedStrategy;
			Instance.DockPanel_StrategiesPerformance.Strategy.LoadReport();
		}

		/// <summary>
		/// The company list is loaded for the watchlist and sector before the symbol is selected,
		/// so the selection applies to the refreshed list. Reset runs last instead of LoadReport.
		/// </summary>
		public static void ShowCompanyPerformance(string watchlistId, string sectorId, string symbol, string interval, string strategyWatchlist, string selectedStrategy)
		{
			ShowCompanyPerformance();
			Instance.DockPanel_CompanyPerformance.toolbar.StrategyWatchlistId = strategyWatchlist;
			Instance.DockPanel_CompanyPerformance.toolbar.Interval = interval;
			Instance.DockPanel_CompanyPerformance.toolbar.WatchlistId = watchlistId;
			Instance.DockPanel_CompanyPerformance.toolbar.SectorId = sectorId;
			Instance.DockPanel_CompanyPerformance.Watchlist.LoadWatchlistCompaniesList(watchlistId, sectorId);
			Instance.DockPanel_CompanyPerformance.Strategy.Interval = interval;
			Instance.DockPanel_CompanyPerformance.Strategy.Period = Instance.DockPanel_CompanyPerformance.toolbar.ReFillPeriods(interval);
			Instance.DockPanel_CompanyPerformance.Strategy.StrategyWatchlistID = strategyWatchlist;
			Instance.DockPanel_CompanyPerformance.Strategy.SelectedStrategy = selectedStrategy;
			Instance.DockPanel_CompanyPerformance.Watchlist.SelectedSymbol = symbol;
			Instance.DockPanel_CompanyPerformance.Strategy.Symbol = symbol;
			Instance.DockPanel_CompanyPerformance.Reset();
		}

		/// <summary>
		/// Switches to the chart tab, fills the toolbar and watchlist, and converts the interval
		/// text once. Screens whose interval or repeat differs get the new values, a fresh
		/// PeriodInfo, an emptied view and reset zoom; matching screens stay as they are. Only the
		/// active screen is emptied again, given the strategy's indicators and reloaded. Example:
		/// with every screen already on the requested interval, only the active screen changes.
		/// </summary>
		public static void ShowChat(string watchlistId, string sectorId, string symbol, string interval, string strategyWatchlist, string selectedStrategy)
		{
			ShowChart();
			Instance.DockPanel_Chart.CustomToolbar1.WatchlistId = watchlistId;
			Instance.DockPanel_Chart.CustomToolbar1.SectorId = sectorId;
			Instance.DockPanel_Chart.CustomToolbar1.Interval = interval;
			Instance.DockPanel_Chart.Watchlist.LoadWatchlistCompaniesList(watchlistId, sectorId);
			Instance.DockPanel_Chart.Watchlist.SelectedSymbol = symbol;
			IntervalInfo intervalInfo = cls_StrategyBackTesting_Operation.StringToInterval(interval);
			EnumPeriods periods = Instance.DockPanel_Chart.CustomToolbar1.ReFillPeriods(interval);
			// An explicit enumerator over fChartScreens; the list must not gain or lose screens
			// during this loop, or the enumerator throws.
			List<ChartLiveBackTestingStrategyChartScreen>.Enumerator enumerator = Instance.DockPanel_Chart.fChartScreens.GetEnumerator();
			while (enumerator.MoveNext())
			{
				ChartLiveBackTestingStrategyChartScreen chartLiveBackTestingStrategyChartScreen = enumerator.Current;
				if (chartLiveBackTestingStrategyChartScreen.CompanyInterval != intervalInfo.Interval || chartLiveBackTestingStrategyChartScreen.CompanyIntervalRepeat != intervalInfo.IntervalRepeat)
				{
					chartLiveBackTestingStrategyChartScreen.CompanyInterval = intervalInfo.Interval;
					chartLiveBackTestingStrategyChartScreen.CompanyIntervalRepeat = intervalInfo.IntervalRepeat;
					chartLiveBackTestingStrategyChartScreen.PeriodInfo = new PeriodInfo(periods);
					chartLiveBackTestingStrategyChartScreen.EmptyScreen(string.Empty);
					chartLiveBackTestingStrategyChartScreen.tickerChartControl.TickerChartControl_Zoom.ResetZoom();
				}
				if (Instance.DockPanel_Chart.ActiveStrategyChartScreen == chartLiveBackTestingStrategyChartScreen)
				{
					chartLiveBackTestingStrategyChartScreen.EmptyScreen(string.Empty);
					chartLiveBackTestingStrategyChartScreen.SetStrategyIndicators(selectedStrategy);
					chartLiveBackTestingStrategyChartScreen.LoadReport();
				}
			}
		}

		/// <summary>
		/// Sets the interval and watchlist on the toolbar, the watchlist dialog and the historical
		/// data, taking the period from the toolbar. The dialog is reset before SelectedStrategy is
		/// assigned, so the selection is applied after the reset.
		/// </summary>
		public static void ShowStrategyHistory(string interval, string strategyWatchlist, string selectedStrategy)
		{
			ShowStrategyHistory();
			Instance.DockPanel_StrategyHistory.CustomToolbar1.StrategyWatchlistId = strategyWatchlist;
			Instance.DockPanel_StrategyHistory.CustomToolbar1.Interval = interval;
			Instance.DockPanel_StrategyHistory._StrategyWatchlistDialog.Interval = interval;
			Instance.DockPanel_StrategyHistory._StrategyWatchlistDialog.StrategyWatchlistId = strategyWatchlist;
			Instance.DockPanel_StrategyHistory.HistoricalData.Interval = interval;
			Instance.DockPanel_StrategyHistory.HistoricalData.Period = Instance.DockPanel_StrategyHistory.CustomToolbar1.ReFillPeriods(interval);
			Instance.DockPanel_StrategyHistory._StrategyWatchlistDialog.Reset();
			Instance.DockPanel_StrategyHistory._StrategyWatchlistDialog.SelectedStrategy = selectedStrategy;
		}

		/// <summary>
		/// Disposes the container made by InitializeComponent; the base call disposes the form and
		/// its child controls.
		/// </summary>
		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Makes the form an MDI container with font scaling and hooks Shown to OnShown.
		/// GetInstance sets ShowInTaskbar back to false right after construction, overriding the
		/// true set here.
		/// </summary>
		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			components = new Container();
			SuspendLayout();
			base.AutoScaleMode = AutoScaleMode.Font;
			base.IsMdiContainer = true;
			base.ShowInTaskbar = true;
			ResumeLayout(false);
			Shown += OnShown;
		}
	}
}
