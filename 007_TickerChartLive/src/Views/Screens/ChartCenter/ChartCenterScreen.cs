/*
 * Hosts a docking panel of chart screens, broker screens and other docked screens, and saves and
 * restores that arrangement as a page. Each page is a clsChartCenterProperties holding the dock
 * layout XML and each screen's own properties. On restore, GetContentFromPersistString rebuilds
 * each screen and matches it to its saved properties by WindowGUID. The form is a shared
 * singleton: GetInstance creates it hidden, then shows it and loads the draft page on first
 * display, while closing only hides it unless CloseScreen ran first. Dock panel activation sets
 * ActiveChartScreen, which rewires the toolbar control, the docked screens container and the
 * pattern analyzer. Navigator and shortcut handlers act on that active chart and on the symbol
 * grid of the docked container.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using Microsoft.VisualBasic.CompilerServices;
using EvteRio.Windows.iGridLib;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ApplicationMenu;
using ChartControl4;
using ChartControl4.RecognitionEngine;
using ChartControl4.GaldaTix.CustomControls;
using ChartControl4.Syncroizer;
using TickerChartDocking.Docking;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AutoSave;
using TickerChartLive.Services.ChartCenter.ChartCenterWithSynchronizedCharts;
using TickerChartLive.Services.ChartCenter;
using TickerChartLive.Services.ChartIndicators;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.DockContentCreator;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Recorder.Utils;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.ChartToolBars;
using TickerChartLive.Views.Controls.MainMenu;
using TickerChartLive.Views.Dialogs.Chart;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartLive.Views.Screens.Trading;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Screens.ChartCenter
{
	/// <summary>
	/// Main form for the chart workspace. It implements IChartCustomIntervals so it can react when
	/// a custom chart interval is removed.
	/// </summary>
	[DesignerGenerated()]
	public class ChartCenterScreen : CustomMainForm, TickerChartLive.Services.ChartIntervals.IChartCustomIntervals
	{
	#region  Windows Form Designer generated code 
		/// <summary>
		/// The parameterless constructor is the one GetInstance uses. It does the full setup
		/// through PerformDefaultConstructor.
		/// </summary>
		public ChartCenterScreen(): base()
		{
			PerformDefaultConstructor();
		}
		/// <summary>
		/// Only registers this object as the shared Instance. The parameter is not read and
		/// PerformDefaultConstructor is not run, so DockPanel1 and the helper controls stay
		/// unassigned on an object built this way.
		/// </summary>
		public ChartCenterScreen(bool isTickerChartTrend): base()
		{
			Instance = this;
		}
        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// The finally block makes sure base.Dispose runs even if disposing the component
			// container throws.
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		//Required by the Windows Form Designer
		private System.ComponentModel.Container components = null;
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartCenterScreen));
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(1287, 749);
			if (Common.GlobalFlags.IsLive)
			{
				this.Icon = (System.Drawing.Icon) (resources.GetObject("$this.Icon"));
			}
			this.IsMdiContainer = true;
			this.Name = "ChartCenterScreen";
			this.Text = "ChartCenter";
			if (Common.GlobalFlags.IsLive)
			{
				this.ShowInTaskbar = false;
			}
			else
			{
				this.ShowInTaskbar = true;
			}
			this.ResumeLayout(false);
		}
		
	#endregion 
	    /// <summary>
	    /// Set only by CloseScreen. frm_ChartCenter_FormClosing lets a close go through only when
	    /// this is true; otherwise it hides the form and cancels the close.
	    /// </summary>
	    bool m_UnLoad;
	    /// <summary>
	    /// Folder for saved pages in the current workspace, set in PerformDefaultConstructor. The
	    /// save dialogs create it on demand and use it as their start folder when no save folder
	    /// has been remembered.
	    /// </summary>
	    private static string m_draftPagesDirectory;
	    /// <summary>
	    /// State of the current page. It stays null until a page is applied, and GetInstance uses
	    /// that null to decide whether the draft page still has to be loaded.
	    /// </summary>
	    private TickerChartLive_Properties.clsChartCenterProperties m_Properties;
	    /// <summary>
	    /// Callback that DockPanel1.LoadFromXml uses to turn each saved persist string back into a
	    /// screen. It is bound to GetContentFromPersistString.
	    /// </summary>
	    private DeserializeDockContent m_deserializeDockContent;
	    /// <summary>
	    /// Chart that the toolbars, the analyzer and the shortcuts act on. It is kept by the
	    /// ActiveChartScreen setter and is not read from the dock panel on each use.
	    /// </summary>
	    private TickerChartLive.Views.Screens.Chart.ChartScreen m_ActiveChartScreen = null;
        /// <summary>
        /// Shared form object, created lazily by GetInstance. Static helpers such as
        /// HandleTradingScreensDockState reach the dock panel through it.
        /// </summary>
        public static ChartCenterScreen Instance;
		/// <summary>
		/// Cleared by GetInstance when the draft page cannot be loaded, and set again once the form
		/// is shown with a page.
		/// </summary>
		private static bool m_CanDoSave = true;
        /// <summary>
        /// Built in InitDesigner, not in InitializeComponent. Any member that touches the dock
        /// panel needs PerformDefaultConstructor to have run.
        /// </summary>
        internal DockPanel DockPanel1;
        /// <summary>
        /// This and each of the following properties return the same DockPanel1 object under
        /// another name.
        /// </summary>
        internal DockPanel DockPanel => DockPanel1;
        internal DockPanel dockPanel => DockPanel1;
        internal DockPanel _DockPanel => DockPanel1;
        internal DockPanel ChartCenterDockPanel => DockPanel1;
        internal DockPanel ChartsDockPanel => DockPanel1;
        internal DockPanel TrendPlusDockPanel => DockPanel1;
        internal DockPanel MainDockPanel => DockPanel1;
        internal DockPanel mChartCenterDockPanel => DockPanel1;
        internal DockPanel WNDChartDock => DockPanel1;
        internal DockPanel ChartDockPanel => DockPanel1;
        internal DockPanel dcChartCenter => DockPanel1;
        internal DockPanel central_dock_panel => DockPanel1;
        internal DockPanel ccMyDockPanel => DockPanel1;
        /// <summary>
        /// Owns the chart toolbars and the context menu. It is created once in
        /// PerformDefaultConstructor and receives page properties in SetChartCenterPageProperties.
        /// </summary>
        private ChartCenterToolBarsAndCMControl m_ChartToolBarsAndCMControl;
        /// <summary>
        /// Docked side screens, including the symbol grid whose rows drive next and previous
        /// navigation. It is replaced with a new object every time a page is applied.
        /// </summary>
        private ChartCenterDockedScreensContainer m_ChartDockedScreensContainer;
        /// <summary>
        /// Assigned from outside. The menu layout methods return early while it is null, and
        /// Maintain_LastLoadedChartCenterPages fills its header items.
        /// </summary>
        public MainMenuTrendPlusItemsControl MainMenu;

		/// <summary>
		/// Fixed title bar height of 30 pixels, reported to the base form.
		/// </summary>
		public override int TitleHeight
		{
			get
			{
				return 30;
			}
		}

		/// <summary>
		/// Watchlist currently chosen in the docked screens container.
		/// </summary>
		public string WatchlistID
		{
			get
			{
				return m_ChartDockedScreensContainer.WatchlistID;
			}
		}

		/// <summary>
		/// Static Control.MousePosition, which is in screen coordinates rather than client
		/// coordinates.
		/// </summary>
		public Point CurrentMousePosition
		{
			get
			{
				return MousePosition;
			}
		}

	    public clsChartCenterProperties _Properties
	    {
	        get
	        {
	            return m_Properties;
	        }
	        set
	        {
	            m_Properties = value;
	        }
	    }

	    /// <summary>
	    /// Reading this property takes a fresh snapshot of the page. Writing it applies a whole
	    /// page.
	    /// </summary>
	    public clsChartCenterProperties ChartCenterPageProperties
	    {
	        get
	        {
	            return GetChartCenterPageProperties();
	        }
	        set
	        {
	            // _Properties must point at the new page before SetChartCenterPageProperties runs,
	            // because rebuilding the layout reads saved screen properties from
	            // _Properties.ScreensProperties.
	            _Properties = value;
	            SetChartCenterPageProperties(value);
	            // The favorite toolbar is rebuilt last, after the toolbar control has received the
	            // page properties.
	            m_ChartToolBarsAndCMControl.BuildFavoriteToolbar();
	        }
	    }

	    /// <summary>
	    /// Fills the existing _Properties object in place and returns that same object, so
	    /// _Properties must already be set. It saves the dock layout and a new list with each
	    /// IScreen's properties, then lets the docked container and toolbars collect their state
	    /// and stores favorite toolbar and candle pattern data.
	    /// </summary>
	    private clsChartCenterProperties GetChartCenterPageProperties()
	    {
	        _Properties.PageLayout = DockPanel1.SaveAsXml();
	        _Properties.ScreensProperties = new List<clsProperties>();
	        // Every IScreen content is cast to TCDockContent here. Its tab settings are written
	        // into its own properties object, and that same object is added to the list.
	        foreach (TickerChartDocking.Docking.IDockContent Form in DockPanel1.Contents)
	        {
	            if (Form is IScreen)
	            {
	                ((TCDockContent)Form).GetTabProperties((clsTabProperties) ((IScreen) Form).Properties);
                    _Properties.ScreensProperties.Add(((IScreen)Form).Properties);
	            }
	        }
	        // Cleared first and filled at the end from the analyzer's current patterns.
	        _Properties.CandlePatternsXml = string.Empty;
            // Lets the docked screens container and the toolbar control collect their own state as
            // part of the snapshot.
            m_ChartDockedScreensContainer.CollectProperties();
            m_ChartToolBarsAndCMControl.CollectProperties();
            _Properties.FavoriteToolbarLocation = FavoriteToolbarToolsDialog.Instance.SavedLocation;
		    _Properties.CandlePatternsXml = Analyzer.Instance.ToXml();
	        return _Properties;
	    }

	    /// <summary>
	    /// Rebuilds the page from the given properties. The docked container and the toolbars are
	    /// then configured from the same object.
	    /// </summary>
	    private void SetChartCenterPageProperties(clsChartCenterProperties LDefaultPageProperties)
	    {
	        // A blank layout keeps the current screens and changes only the container, the
	        // toolbars, the path and the patterns. PageLayout must not be null here because Trim
	        // is called on it.
	        if (LDefaultPageProperties.PageLayout.Trim() != "")
	        {
	            // Iterates over a copy, because closing a screen removes it from
	            // DockPanel1.Contents during the loop.
	            foreach (TCDockContent form in new ArrayList(DockPanel1.Contents))
	            {
                    // Charts close through InternalClose, and every other screen closes through
                    // its dock handler.
                    if (form is ChartScreen)
                    {
                        ((ChartScreen)form).InternalClose();
                    }
                    else
                    {
                        form.DockHandler.Close();
                    }
	            }
	            // Each persist string in the layout goes through GetContentFromPersistString,
	            // which reads the saved properties from _Properties rather than from the argument.
	            DockPanel1.LoadFromXml(LDefaultPageProperties.PageLayout, m_deserializeDockContent);
	        }
	        // The old container is disposed and a new one is built for the restored screens before
	        // it receives the page settings.
	        if (m_ChartDockedScreensContainer != null)
	        {
	            m_ChartDockedScreensContainer.Dispose();
	        }
	        m_ChartDockedScreensContainer = new ChartCenterDockedScreensContainer(this);
	        m_ChartDockedScreensContainer.ApplyProperties(LDefaultPageProperties);
	        m_ChartToolBarsAndCMControl.ApplyProperties(LDefaultPageProperties);
	        // Copies the path explicitly, since _Properties and the argument can be different
	        // objects when called from LoadPropertiesPage.
	        _Properties.PagePath = LDefaultPageProperties.PagePath;
	        // Restores patterns from _Properties. From the ChartCenterPageProperties setter that
	        // is the argument itself. From LoadPropertiesPage it is the current analyzer state
	        // taken just before.
	        Analyzer.Instance.FromXml(_Properties.CandlePatternsXml);
	    }

	    /// <summary>
	    /// Builds the object that the save methods write. It takes a full snapshot, then rebuilds
	    /// ScreensProperties from each IScreen content without the tab-property copy step.
	    /// </summary>
	    private clsChartCenterProperties CreatePageProperties()
	    {
            GetChartCenterPageProperties();
            _Properties.PageLayout = DockPanel1.SaveAsXml();
            _Properties.ScreensProperties = new List<clsProperties>();
	        _Properties.ScreensProperties = new List<clsProperties>();
	        // Each content is cast to TCDockContent in this loop.
	        foreach (TCDockContent Form in DockPanel1.Contents)
	        {
	            if (Form is IScreen)
	            {
	                _Properties.ScreensProperties.Add(((IScreen) Form).Properties);
	            }
	        }
            return _Properties;
	    }

	    /// <summary>
	    /// Only the layout and the screens list come from the loaded file. Every other setting in
	    /// _Properties (toolbars, container, candle patterns) is the current one, freshly collected
	    /// by GetChartCenterPageProperties, and is reapplied unchanged.
	    /// </summary>
	    private void LoadPropertiesPage(clsChartCenterProperties LDefaultPageProperties)
	    {
            GetChartCenterPageProperties();
            _Properties.PageLayout = LDefaultPageProperties.PageLayout;
            _Properties.ScreensProperties = LDefaultPageProperties.ScreensProperties;
            SetChartCenterPageProperties(_Properties);
	        // Charts rebuilt from the layout get their horizontal navigator wired to the watchlist
	        // handlers of this form.
	        foreach (TCDockContent Form in Instance.DockPanel1.Contents)
	        {
                if (Form is ChartScreen)
                {
                    HockChartHorizontalNaviagatorEvents(((ChartScreen) Form).tickerChartControl);
                }
            }
	    }

		/// <summary>
		/// Turns a saved persist string of the form Name|Guid into a new screen. For example
		/// "A|B|C" splits into three parts and yields null. A two-part string creates the named
		/// screen, assigns the GUID, and applies the saved properties whose WindowGUID matches.
		/// </summary>
		private TickerChartDocking.Docking.IDockContent GetContentFromPersistString(string persistString)
		{
            string[] Parts = persistString.Split('|');

			if (Parts.Length != 2)
			{
				return null;
			}

			string DockContentName = Parts[0];

		    try
		    {
		        // Broker screens may only float; every other screen may only dock as a document.
		        TCDockContent dockContent = DockContentCreationHelper.Instance.GetDockContent(DockContentName, null);
		        dockContent.DockAreas = dockContent is BrokerDockContent ? DockAreas.Float : DockAreas.Document;
                ((IScreen) dockContent).WindowGUID = Parts[1];
                // Linear search by WindowGUID where the first match wins. With no match the screen
                // keeps its default properties.
                for (int i = 0; i < _Properties.ScreensProperties.Count; i++)
                {
                    if (Parts[1] == _Properties.ScreensProperties[i].WindowGUID)
                    {
                        dockContent.SetTabProperties((clsTabProperties) _Properties.ScreensProperties[i]);
                        ((IScreen) dockContent).Properties = _Properties.ScreensProperties[i];
                        break;
                    }
                }
                return dockContent;
            }
		    catch (Exception ex2)
		    {
                // The failing screen name is logged, then the exception is rethrown so that the
                // layout load fails. LoadChartCenter catches it and reports false.
                ServerLogger.Instance.LogError(new Exception("Fail To create Property for: " + DockContentName));
                throw;
		    }
		}

		/// <summary>
		/// The setter releases the previous chart and wires the new one into the analyzer, the
		/// toolbars and the docked container, in that order.
		/// </summary>
		public TickerChartLive.Views.Screens.Chart.ChartScreen ActiveChartScreen
		{
			get
			{
				return m_ActiveChartScreen;
			}
			set
			{
				if (m_ActiveChartScreen != null)
				{
					// A chart that is being replayed gets UpdateChartData called on it before it
					// stops being the active one.
					if (m_ActiveChartScreen.tickerChartControl.ChartWinControl1.InReplayingMode)
					{
						m_ActiveChartScreen.UpdateChartData();
					}
					// Toolbar handlers are removed from the old chart before the field changes, so
					// events from two charts never reach the toolbars at once.
					m_ChartToolBarsAndCMControl.UnHookChartEvents(m_ActiveChartScreen);
				}
				m_ActiveChartScreen = value;
				// Null means no chart is active. Harmonics and pattern forms are closed and no
				// other component is told.
				if (value == null)
				{
					m_ChartToolBarsAndCMControl.CloseHarmonicsAndPatternsForms();
					return;
				}
				Analyzer.Instance.SetChart(m_ActiveChartScreen.tickerChartControl);
				m_ChartToolBarsAndCMControl.HandleNewActiveChart();
				m_ChartDockedScreensContainer.HandleNewActiveChart();
				// Every chart that becomes active starts with the default cursor.
				m_ActiveChartScreen.tickerChartControl.ApplyCurrentCursor(ChartCursor.Default);
			}
		}


		private static bool m_IsInitialized = false;
		
		/// <summary>
		/// Set to true only by GetInstance when the form is shown; it is never reset here.
		/// </summary>
		public static bool IsInitialized
		{
			get
			{
				return m_IsInitialized;
			}
			set
			{
				m_IsInitialized = value;
			}
		}


		
		/// <summary>
		/// Static flag that GetInstance clears when the draft page fails to load and sets again
		/// when the form is shown with a page.
		/// </summary>
		public static bool CanDoSave
		{
			get
			{
				return m_CanDoSave;
			}
			set
			{
				m_CanDoSave = value;
			}
		}

		/// <summary>
		/// First call creates the form invisibly, with opacity 0 and no taskbar entry. With
		/// needShow it is shown, and the draft page is loaded the first time. If loading fails the
		/// form goes invisible again and an error box is shown. An OK or No answer returns the form
		/// still hidden; any other answer falls through and the form is shown.
		/// </summary>
		public static ChartCenterScreen GetInstance(bool needShow)
		{
		    if (Instance == null)
		    {
		        Instance = new ChartCenterScreen();
		        Instance.ShowInTaskbar = false;
		        Instance.Opacity = 0;
                HandleTradingScreensDockState(DockState.Float);
            }

			if (needShow)
			{
				m_IsInitialized = true;
				Instance.Show();
			    Instance.ShowInTaskbar = true;
			    // A minimized form is restored to Normal. Any other state, Normal included,
			    // becomes Maximized.
			    Instance.SetWindowState(Instance.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : FormWindowState.Maximized);
                if (Instance._Properties == null)
                {
                    if (!Instance.LoadChartCenter())
                    {
                        m_CanDoSave = false;
                        // Clearing the page lets the next GetInstance(true) call try
                        // LoadChartCenter again.
                        Instance._Properties = null;
                        Instance.ShowInTaskbar = false;
                        Instance.Opacity = 0;
                        string ErrorMessage = TcTextTranslation.ArabizingFormText("Your current account does not contain any Draft pages related to TickerChart, but <CompanyName> has some options that may help you", 102);
                        var result = MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("TickerChart", 0), "", ErrorMessage), MDI.Instance);
                        if (result == DialogResult.OK || result == DialogResult.No)
                        {
                            return Instance;
                        }
                    }
                }
			    // Reached when a page exists or was just loaded, or when the error box returned
			    // anything other than OK or No.
			    m_CanDoSave = true;
                Instance.Activate();
                Instance.RerefreshToolbars();
                if (Instance._Properties != null && Instance._Properties.IsFavoriteToolbarShown)
                {
                    FavoriteToolbarToolsDialog.Instance.ShowFavoriteToolbar(Instance);
                }
                // Opacity was 0 since creation or after a failed load, so it is made fully visible
                // here.
                if (Instance.Opacity != 1) { Instance.Opacity = 1; };
                // Closing the form sets broker screens to Hidden, and showing it again puts them
                // back to floating.
                HandleTradingScreensDockState(DockState.Float);
            }
            return Instance;
        }

        /// <summary>
        /// Each handler is removed and then added, so calling this several times for the same chart
        /// still leaves a single subscription. That happens after page loads and for each new tab.
        /// </summary>
        private void HockChartHorizontalNaviagatorEvents(TickerChartChartControl tickerChartControl)
        {
            tickerChartControl.ChartHorizontalNaviagtor.Visible = true;

            tickerChartControl.ChartHorizontalNaviagtor.PreviousCompanyRequested -= ChartHorizontalNaviagtor_PreviousCompanyRequested;
            tickerChartControl.ChartHorizontalNaviagtor.NextCompanyRequested -= ChartHorizontalNaviagtor_NextCompanyRequested;
            tickerChartControl.ChartHorizontalNaviagtor.CompanySelected -= ChartHorizontalNaviagtor_CompanySelected;
            tickerChartControl.ChartHorizontalNaviagtor.WatchlistCompaniesRequested -= ChartHorizontalNaviagtor_WatchlistCompaniesRequested;

            tickerChartControl.ChartHorizontalNaviagtor.PreviousCompanyRequested += ChartHorizontalNaviagtor_PreviousCompanyRequested;
            tickerChartControl.ChartHorizontalNaviagtor.NextCompanyRequested += ChartHorizontalNaviagtor_NextCompanyRequested;
            tickerChartControl.ChartHorizontalNaviagtor.CompanySelected += ChartHorizontalNaviagtor_CompanySelected;
            tickerChartControl.ChartHorizontalNaviagtor.WatchlistCompaniesRequested += ChartHorizontalNaviagtor_WatchlistCompaniesRequested;
        }

        /// <summary>
        /// Answers the navigator's previous request from the row before the current one in the
        /// docked grid. With no such row the event argument is left unchanged. Otherwise the symbol
        /// goes both to the navigator and to the container, so grid selection and chart stay in
        /// step.
        /// </summary>
        private void ChartHorizontalNaviagtor_PreviousCompanyRequested(object sender, FenvoVo.CustomControls.ChartHorizontalNaviagtor.PreviousCompanyEventArgs e)
        {
            iGRow previousRow = m_ChartDockedScreensContainer.PreviousRow;
            if (previousRow == null)
            {
                return;
            }
            string symbol = m_ChartDockedScreensContainer.GetRowKey(previousRow.Index);
            e.CompanySymbol = symbol;
            m_ChartDockedScreensContainer.CompanySymbol = symbol;
        }

        /// <summary>
        /// Same as the previous-company handler but with the row after the current one.
        /// </summary>
        private void ChartHorizontalNaviagtor_NextCompanyRequested(object sender, FenvoVo.CustomControls.ChartHorizontalNaviagtor.NextCompanyEventArgs e)
        {
            iGRow nextRow = m_ChartDockedScreensContainer.NextRow;
            if(nextRow == null)
            {
                return;
            }
            string symbol = m_ChartDockedScreensContainer.GetRowKey(nextRow.Index);
            e.CompanySymbol = symbol;
            m_ChartDockedScreensContainer.CompanySymbol = symbol;
        }

        /// <summary>
        /// Gives the navigator the active chart's symbol and the symbols of the watchlist shown in
        /// the docked container, so it can present the list to choose from.
        /// </summary>
        private void ChartHorizontalNaviagtor_WatchlistCompaniesRequested(object sender, FenvoVo.CustomControls.ChartHorizontalNaviagtor.WatchlistCompaniesRequestedEventArgs e)
        {
            string watchlistID = m_ChartDockedScreensContainer.WatchlistID;

            var currentCompany = ActiveChartScreen.CompanySymbol;
            e.CompanySymbol = currentCompany;
            e.WatchlistCompanies = WatchlistsService.Instance.GetWatchlist(watchlistID).ToSymbols();
        }

        /// <summary>
        /// A symbol chosen in the navigator is pushed to the docked container.
        /// </summary>
        private void ChartHorizontalNaviagtor_CompanySelected(object sender, FenvoVo.CustomControls.ChartHorizontalNaviagtor.CompanyChangedEventArgs e)
        {
            m_ChartDockedScreensContainer.CompanySymbol = e.CompanySymbol;
        }
        
	    /// <summary>
	    /// Setup order matters here. The page folder and layout callback come first, then designer
	    /// setup, then InitDesigner creates DockPanel1. InitComponents styles DockPanel1, and the
	    /// helper controls are built with this form. Closing, resize and the static recording
	    /// events are hooked last.
	    /// </summary>
	    public void PerformDefaultConstructor()
		{
            m_draftPagesDirectory = WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_CHARTCENTER_PAGES);
		    m_deserializeDockContent = this.GetContentFromPersistString;
			// This call is required by the Windows Form Designer.
			InitializeComponent();
            if (GlobalFlags.IsLive){InitControlBox();}
			// Add any initialization after the InitializeComponent() call
			InitDesigner();
		    InitComponents();
            m_ChartToolBarsAndCMControl = new ChartCenterToolBarsAndCMControl(this);
            m_ChartDockedScreensContainer = new ChartCenterDockedScreensContainer(this);

            this.FormClosing += this.frm_ChartCenter_FormClosing;
            this.Resize += this.frm_ChartCenter_Resize;
			this.RightToLeft = (GlobalFlags.IsArabic ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No);

			if (GlobalFlags.IsLive)
			{
				this.TitleText = TcTextTranslation.ArabizingFormText("TickerChart ChartCenter", 39);
			}
            // These static events keep a reference to this form's handlers for as long as they
            // stay subscribed.
            TcAppSharedMethods.RecordingStarted += RecorderStartRecording;
            TcAppSharedMethods.RecordingFinished += RecorderStopRecording;
        }

        /// <summary>
        /// Creates DockPanel1 and subscribes ActiveDocumentChanged before it is added to the form.
        /// The fixed location and size are overridden by DockStyle.Fill.
        /// </summary>
        private void InitDesigner()
        {
            DockPanel1 = new DockPanel(DockPanelType.ChartCenter);
            DockPanel1.ActiveDocumentChanged += DockPanel1_ActiveDocumentChanged;
            this.SuspendLayout();

            // DockPanel1
            DockPanel1.ActiveAutoHideContent = null;
            DockPanel1.DefaultFloatWindowSize = new Size(450, 300);
            DockPanel1.Dock = DockStyle.Fill;
            DockPanel1.DockBackColor = Color.Black;
            DockPanel1.DockPaddingLeft = 0;
            DockPanel1.DockPaddingRight = 0;
            DockPanel1.Location = new Point(5, 45);
            DockPanel1.Name = "DockPanel1";
            DockPanel1.Padding = new Padding(0, 4, 0, 4);
            DockPanel1.Size = new Size(1277, 699);
            DockPanel1.TabIndex = 4;
            // ChartCenter
            this.Controls.Add(DockPanel1);
            
            // The expert mode button is shown only outside live mode.
            btnAutoHide_Expand.Visible = false;
            btnEnterExpertMode.Visible = !GlobalFlags.IsLive;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Applies theme colors to the form and panel. A 4-pixel padding goes on the left in Arabic
        /// layout and on the right otherwise, replacing the zeros set in InitDesigner.
        /// </summary>
        private void InitComponents()
        {
            BackColor = Main.CurrentTheme.MainForm_BackColor;
            DockPanel1.DockBackColor = Main.CurrentTheme.DockPanelBackColor;
            DockPanel1.DockInternalBorderColor = Main.CurrentTheme.DockPanelInternalBorderColor;
            DockPanel1.Dock = DockStyle.Fill;
            if (GlobalFlags.IsArabic)
            {
                RightToLeft = RightToLeft.Yes;
                DockPanel1.RightToLeft = RightToLeft.Yes;
                DockPanel1.RightToLeftLayout = true;
                DockPanel1.DockPaddingLeft = 4;
            }
            else
            {
                DockPanel1.DockPaddingRight = 4;
            }
        }

	    /// <summary>
	    /// Counts contents docked as documents, whatever their type or visibility.
	    /// </summary>
	    private int GetDocumentsCount()
		{
			int I = 0;

			foreach (TCDockContent p in DockPanel1.Contents)
			{
				if (p.DockState == DockState.Document)
				{
					I += 1;
				}
			}
			return I;
	    }

        /// <summary>
        /// Counts only visible ChartScreen contents docked as documents. ActiveDocumentChanged uses
        /// this to decide whether any chart can become active.
        /// </summary>
        private int GetChartsCount()
        {
            int I = 0;

            foreach (TCDockContent p in this.DockPanel1.Contents)
            {
                if (p.Visible && p.DockState == DockState.Document &&  p is ChartScreen)
                {
                    I += 1;
                }
            }
            return I;
	    }

		/// <summary>
		/// Refreshes the snapshot, backs up the current default properties file through AppUtils,
		/// then overwrites the default file with the snapshot.
		/// </summary>
		public void SaveProperties()
        {
            _Properties = GetChartCenterPageProperties();
            clsProperties properties = _Properties;
            AppUtils.BackUpProperties(TcTextTranslationConstants.PAGES_TYPE_CHARTCENTER, clsPropertiesReadWrite.GetDefaultPropertiesPath(properties.GetType()));
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
        }

        /// <summary>
        /// Sets m_UnLoad so that a later close is not cancelled, and disposes the docked container.
        /// In live mode the form then really closes; otherwise only the harmonics and pattern forms
        /// are closed and the form stays open.
        /// </summary>
        public void CloseScreen()
		{
			m_UnLoad = true;
		    m_ChartDockedScreensContainer.Dispose();

            if (!GlobalFlags.IsLive)
            {
                m_ChartToolBarsAndCMControl.CloseHarmonicsAndPatternsForms();
                return;
            }
			this.Close();
		}

        /// <summary>
        /// Writes the snapshot to the default properties location. Unlike SaveProperties it makes
        /// no backup first.
        /// </summary>
        public void AutoSavePage()
        {
			_Properties = GetChartCenterPageProperties();
            if (_Properties == null)
            { return; }
			clsProperties properties = _Properties;
			clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
		}

        public void ReFillMarkets()
        {
            this.m_ChartDockedScreensContainer.ReFillMarkets();
        }

        public void RerefreshToolbars()
        {
            m_ChartToolBarsAndCMControl.RefreshToolbars();
        }

        public void RefreshConnectToolBarItem()
        {
            m_ChartToolBarsAndCMControl.RefreshConnectToolBarItem();
        }

        /// <summary>
        /// Does nothing when no chart is active.
        /// </summary>
        public void OpenOtherIndicators(ChartIndicatorCategory categoryToExpand)
		{
            if (ActiveChartScreen == null)
            { return; }
            ActiveChartScreen.ShowIndicatorsDialog(categoryToExpand);
        }
        public void OpenOtherIndicators(ChartTechnicalIndicatorCategory technicalCategoryToExpand)
        {
            if (ActiveChartScreen == null)
            { return; }
            ActiveChartScreen.ShowIndicatorsDialog(technicalCategoryToExpand);
        }

        /// <summary>
        /// Reads the crosshair flag of the first content whose exact type is ChartScreen, so
        /// derived types are skipped. Returns false when there is none. New tabs copy this so every
        /// chart starts with the same crosshair setting.
        /// </summary>
        public bool GetCrossHairState()
        {
            foreach (TickerChartDocking.Docking.IDockContent Content in this.DockPanel1.Contents)
            {
                if (Content.GetType() == typeof(ChartScreen))
                {
                    return ((ChartScreen)Content).tickerChartControl.Chart_CrossHair;
                }
            }
            return false;
        }

        #region Trading Support

        /// <summary>
        /// Sets the dock state of every broker screen in the shared Instance's panel. GetInstance
        /// passes Float and frm_ChartCenter_FormClosing passes Hidden.
        /// </summary>
        static void HandleTradingScreensDockState(DockState newDockState)
	    {
            // we need to set the new dock style so that the brokers screens can be floating
            foreach (TCDockContent form in Instance.DockPanel1.Contents)
            {
                if (form is BrokerDockContent)
                {
                    form.DockState = newDockState;
                }
            }
        }

	    /// <summary>
	    /// Brokers whose TraderType differs from the current trader are gathered first and closed
	    /// afterwards, because closing changes DockPanel1.Contents.
	    /// </summary>
	    private void CloseTradingScreenThatDoesNotBelongToCurrentBroker()
	    {
	        TickerChartLive_Properties.Trader traderType = BrokersController.GetCurrentTraderType();
            var tradingScreensToClose = new List<BrokerDockContent>();
            foreach (TCDockContent form in Instance.DockPanel1.Contents)
            {
                if (form is BrokerDockContent)
                {
                    var brokerDockContent = (BrokerDockContent)form;
                    if (brokerDockContent.TraderType != traderType)
                    {
                        tradingScreensToClose.Add(brokerDockContent);
                    }
                }
            }
            foreach (BrokerDockContent brokerDockContent in tradingScreensToClose)
            {
                brokerDockContent.Close();
            }
        }

        #endregion Trading Support

        #region Charts Center Page

        /// <summary>
        /// Asks to save only when a chart is open. Cancel aborts, Yes saves first and No continues.
        /// Only charts are closed, so other screens stay. The path is cleared so that the next save
        /// asks for a file name.
        /// </summary>
        public void NewChartCenterPage()
        {
            bool Hasdocument = false;
            foreach (TickerChartDocking.Docking.IDockContent item in DockPanel1.Contents)
            {
                if (item is ChartScreen)
                {
                    Hasdocument = true;
                    break;
                }
            }
            if (Hasdocument)
            {
                string caption = TcTextTranslation.ArabizingFormText("Save Document", 0);
                string text = TcTextTranslation.ArabizingFormText("Do you want to save the Chart Center Page before New?", 31);
                DialogResult dialogResult = MessageBoxService.ShowMessageBox(new QuestionMessageBoxParams(caption, "", text), this);
                if (dialogResult == DialogResult.Cancel)
                    return;
                if (dialogResult == DialogResult.Yes)
                {
                    SaveChartCenterPage();
                }
            }
            CloseAllCharts();
            GetChartCenterPageProperties();
            _Properties.PagePath = string.Empty;
            AutoSaveService.Instance.ReStartAutoSaveTimer();
        }

        private void CloseAllCharts()
        {
            // Iterates over a copy because InternalClose removes each chart from the collection.
            foreach (IDockContent dockContent in new ArrayList(DockPanel1.Contents))
            {
                if (dockContent is ChartScreen)
                {
                    ((ChartScreen) dockContent).InternalClose();
                }
            }
        }
        /// <summary>
        /// The folder of the path is remembered before reading. A failed read therefore still
        /// changes the save folder but leaves the page unchanged.
        /// </summary>
        public void OpenChartCenterPage(string path)
        {
            AppConfiguration.GetInstance.ChartCenterPageSaveDir = Path.GetDirectoryName(path);
            clsProperties properties;
            bool Succeed = clsPropertiesReadWrite.ReadProperties(typeof(clsChartCenterProperties), path, out properties);
            if (Succeed)
            {
                LoadPropertiesPage((TickerChartLive_Properties.clsChartCenterProperties) properties);
                _Properties.PagePath = path;
                AddPagePathToRecent();
                if (GlobalFlags.IsTrendPlus)
                {
                    Maintain_LastLoadedChartCenterPages(path);
                }
                AutoSaveService.Instance.ReStartAutoSaveTimer();
            }
        }

        /// <summary>
        /// Asks to save only when the page has no file path and holds a chart. The plain &amp;
        /// evaluates both sides, which here has no side effect. The file dialog starts in the
        /// remembered folder, or on the desktop if none is remembered.
        /// </summary>
        public void OpenChartCenterPage()
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenterPageOpened);
            bool Hasdocument = false;
            foreach (IDockContent item in DockPanel1.Contents)
            {
                if (item is ChartScreen)
                {
                    Hasdocument = true;
                    break;
                }
            }
            if (string.IsNullOrEmpty(_Properties.PagePath) & Hasdocument)
            {
                string caption = TcTextTranslation.ArabizingFormText("Save Document", 0);
                string text = TcTextTranslation.ArabizingFormText("Do you want to save the Chart Center Page before opening a new one?", 31);
                DialogResult dialogResult = MessageBoxService.ShowMessageBox(new QuestionMessageBoxParams(caption, "", text), this);
                if (dialogResult == DialogResult.Cancel)
                    return;
                if (dialogResult == DialogResult.Yes)
                {
                    SaveChartCenterPage();
                }
            }
            string Title = TcTextTranslation.ArabizingFormText("Open Draft Page", 113);
            string Filter = string.Format("{0}| *.{0}", FilesPaths.CHART_PAGE_EXTENSION);
            string InitialPath = AppConfiguration.GetInstance.ChartCenterPageSaveDir;
            InitialPath = !string.IsNullOrEmpty(InitialPath) ? InitialPath : FilesPaths.UserDeskTopPath;
            string FileSelected;
            if (!FileUtils.TryOpenFileUsingOpenFileDialog(this, Title, InitialPath, Filter, out FileSelected))
            {
                return;
            }
            OpenChartCenterPage(FileSelected);
        }

        /// <summary>
        /// With no path, or a path whose file no longer exists, a save dialog is shown. For
        /// example, a deleted "C:\p\a" page offers the name "a" and an unnamed page offers
        /// "Untitled". Otherwise the existing file is overwritten without a dialog. The autosave
        /// timer is restarted only when something was written.
        /// </summary>
        public void SaveChartCenterPage()
        {
            string FileSelected;
            if (string.IsNullOrEmpty(_Properties.PagePath) || !File.Exists(_Properties.PagePath))
            {
                if (!Directory.Exists(m_draftPagesDirectory))
                {
                    Directory.CreateDirectory(m_draftPagesDirectory);
                }
                
                string Filter = string.Format("{0}|*.{0}", FilesPaths.CHART_PAGE_EXTENSION);
                string FileName = !string.IsNullOrEmpty(_Properties.PagePath) ? Path.GetFileNameWithoutExtension(_Properties.PagePath) : "Untitled";
                string InitialPath = AppConfiguration.GetInstance.ChartCenterPageSaveDir;
	            InitialPath = !string.IsNullOrEmpty(InitialPath) ? InitialPath : m_draftPagesDirectory;
                if (!FileUtils.TrySaveFileUsingSaveFileDialog(TcAppSharedMethods.MainForm, FileName, InitialPath, Filter, out FileSelected))
                {
                    return;
                }
                // The chosen folder becomes the start folder for later open and save dialogs.
                AppConfiguration.GetInstance.ChartCenterPageSaveDir = Path.GetDirectoryName(FileSelected);
                clsProperties properties = CreatePageProperties();
                clsPropertiesReadWrite.WriteProperties(ref properties, FileSelected);
                _Properties.PagePath = FileSelected;
                AddPagePathToRecent();
            }
            else
            {
                clsProperties properties = CreatePageProperties();
                clsPropertiesReadWrite.WriteProperties(ref properties, _Properties.PagePath);
            }
			AutoSaveService.Instance.ReStartAutoSaveTimer();
        }

        /// <summary>
        /// Always shows the save dialog, ensures the pages folder exists, and makes the chosen file
        /// the page path. With TrendPlus the recent pages menu is also rebuilt.
        /// </summary>
        public void SaveAsChartCenterPage()
        {
            if (!Directory.Exists(m_draftPagesDirectory))
            {
                Directory.CreateDirectory(m_draftPagesDirectory);
            }
            string FileSelected;
            string Filter = string.Format("{0}|*.{0}", FilesPaths.CHART_PAGE_EXTENSION);
            string FileName = !string.IsNullOrEmpty(_Properties.PagePath) ? Path.GetFileNameWithoutExtension(_Properties.PagePath) : "Untitled";
            string InitialPath = AppConfiguration.GetInstance.ChartCenterPageSaveDir;
            InitialPath = !string.IsNullOrEmpty(InitialPath) ? InitialPath : m_draftPagesDirectory;
            if (!FileUtils.TrySaveFileUsingSaveFileDialog(TcAppSharedMethods.MainForm, FileName, InitialPath, Filter, out FileSelected))
            {
                return;
            }

            AppConfiguration.GetInstance.ChartCenterPageSaveDir = Path.GetDirectoryName(FileSelected);

            clsProperties properties = CreatePageProperties();
            clsPropertiesReadWrite.WriteProperties(ref properties, FileSelected);
            _Properties.PagePath = FileSelected;
            AddPagePathToRecent();
            if (GlobalFlags.IsTrendPlus)
            {
                Maintain_LastLoadedChartCenterPages(_Properties.PagePath);
            }
            AutoSaveService.Instance.ReStartAutoSaveTimer();
        }

        /// <summary>
        /// Unlike OpenChartCenterPage(path), this leaves the remembered save folder, the recent
        /// list and the menu untouched.
        /// </summary>
        public void OpenRecentChartCenterPage(string path)
        {
            clsProperties properties;
            bool Succeed = clsPropertiesReadWrite.ReadProperties(typeof(clsChartCenterProperties), path, out properties);
            if (Succeed)
            {
                LoadPropertiesPage((TickerChartLive_Properties.clsChartCenterProperties) properties);
                _Properties.PagePath = path;
				
				AutoSaveService.Instance.ReStartAutoSaveTimer();
			}
        }

        /// <summary>
        /// A path already in the list stays where it is rather than moving to the front. A new path
        /// goes to the front and entries are dropped from the end until NumberOFRecentPages is met.
        /// For example, with a limit of 5 and 5 entries, the insert makes 6 and the oldest is
        /// removed.
        /// </summary>
        private void AddPagePathToRecent()
        {
            if (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Contains(_Properties.PagePath))
            {
                return;
            }
            ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Insert(0, _Properties.PagePath);
            while (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Count > ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.NumberOFRecentPages)
            {
                ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.RemoveAt(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Count - 1);
            }
        }

        /// <summary>
        /// Caps the recent list at 8, then adds an existing file at the front if it is absent and
        /// caps again. With the default empty path File.Exists is false, so only the cap and the
        /// rebuild apply. Then every menu item is rebuilt from the list.
        /// </summary>
        public void Maintain_LastLoadedChartCenterPages(string lastLoadedPath = "")
        {
            while (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Count > 8)
            {
                ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.RemoveAt(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Count - 1);
            }
            if (File.Exists(lastLoadedPath))
            {
                if (!ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Contains(lastLoadedPath))
                {
                    ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Insert(0, lastLoadedPath);
                    while (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Count > 8)
                    {
                        ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.RemoveAt(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Count - 1);
                    }
                }
            }
            // Items are copied out first so the menu collection is not changed while it is being
            // enumerated.
            ArrayList itemArrayList = new ArrayList();
            foreach (ApplicationMenuSubItem item in MainMenu._MainMenuApplicationItem_ApplicationHeader.Items)
            {
                itemArrayList.Add(item);
            }
            foreach (GenericMenuItem itemtoremove in itemArrayList)
            {
                MainMenu._MainMenuApplicationItem_ApplicationHeader.Items.Remove(itemtoremove as ApplicationMenuSubItem);
            }
            List<string> toRemoveList = new List<string>();
            // Paths whose file is gone get no menu item. They are removed from the list after the
            // loop, because the list is being enumerated here.
            foreach (string path in ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages)
            {
                if (!File.Exists(path))
                {
                    toRemoveList.Add(path);
                    continue;
                }
                FileInfo file = new FileInfo(path);
                ApplicationMenuSubItem des_CenterPageRecent = new ApplicationMenuSubItem();
                // Replace removes each occurrence of the extension text. For example, with
                // extension ".pg" the file "a.pg.pg" is shown as "a".
                des_CenterPageRecent.ItemText = file.Name.Replace(file.Extension, "");
                // Tag keeps the full path, while the item text shows only the shortened file name.
                des_CenterPageRecent.Tag = path;
                des_CenterPageRecent.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                des_CenterPageRecent.HoverTextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
                des_CenterPageRecent.TextFont = Main.CurrentTheme.NormalFont;
                des_CenterPageRecent.ItemImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_Page;
                des_CenterPageRecent.ItemHoverImage = Main.CurrentTheme.MainMenu_FlatMenuSubItem_Image_Application_Page_MouseEnter;
                des_CenterPageRecent.Click += MainMenu.MBI_OpenRecentPage_Activate;
                MainMenu._MainMenuApplicationItem_ApplicationHeader.Items.Add(des_CenterPageRecent);

            }
            foreach (var itemToRemove in toRemoveList)
            {
                ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.RecentPages.Remove(itemToRemove);
            }
        }

		#endregion

        #region ShowCharts

        /// <summary>
        /// Opens the first symbol of the current watchlist in a new tab. Returns null without
        /// opening anything when that symbol is null or empty.
        /// </summary>
        public TickerChartLive.Views.Screens.Chart.ChartScreen ShowChartInNewTab()
        {
            string symbol = m_ChartDockedScreensContainer.GetFirstSymbolFromCurrentWatchList();
            if (string.IsNullOrEmpty(symbol))
            {
                return null;
            }
            return this.ShowChartInNewTab(new NewChartCenterTabParams(symbol));
        }

        /// <summary>
        /// Configures the new chart before showing it: crosshair copied from an existing chart,
        /// sync flag and navigator handlers. It is docked against a given pane when docking
        /// parameters are passed, otherwise as a document. It then becomes the active chart and is
        /// loaded through ShowChart.
        /// </summary>
        public TickerChartLive.Views.Screens.Chart.ChartScreen ShowChartInNewTab(NewChartCenterTabParams newChartCenterTabParams)
        {
            var chart = new TickerChartLive.Views.Screens.Chart.ChartScreen();
            chart.CompanySymbol = newChartCenterTabParams.CompanySymbol;
            chart.CompanyInterval = newChartCenterTabParams.Interval;
            chart.CompanyIntervalRepeat = newChartCenterTabParams.IntervalRepeat;
            chart.PeriodInfo = newChartCenterTabParams.PeriodInfo;
            chart.DockAreas = DockAreas.Document;
            chart.AutoLink = newChartCenterTabParams.AutoLink;

            chart.tickerChartControl.Chart_CrossHair = GetCrossHairState();
            chart.tickerChartControl.SyncTechnicalDrawingsAndCrossHair = ChartCenterWithSynchronizedChartsService.GetSynchronizeTechnicalDrawingsAndCrossHairState();
            HockChartHorizontalNaviagatorEvents(chart.tickerChartControl);

            if (newChartCenterTabParams.DockingParams != null)
            {
                chart.Show(newChartCenterTabParams.DockingParams.Pane,
                           newChartCenterTabParams.DockingParams.Alignment,
                           newChartCenterTabParams.DockingParams.DockProportion);
            }
            else
            {
                chart.Show(this.DockPanel1, DockState.Document);
            }

            ActiveChartScreen = chart;
            // A chart now exists, so ShowChart sets the symbol on this chart rather than opening
            // another tab.
            ShowChart(newChartCenterTabParams.CompanySymbol);

            return chart;
        }

        /// <summary>
        /// Loads a symbol into the active chart, opening a tab first if no chart exists. In that
        /// case ShowChartInNewTab calls back into this method, so the steps after the branch run
        /// twice: once inside and once here. The remove-then-add keeps the update handler
        /// subscribed only once.
        /// </summary>
        public void ShowChart(string symbol)
        {
            bool Hasdocument = false;
            foreach (IDockContent item in DockPanel1.Contents)
            {
                if (item is ChartScreen)
                {
                    Hasdocument = true;
                    break;
                }
            }

            if (Hasdocument)
            {
                // Assumes ActiveChartScreen is set whenever a chart exists, which the setter and
                // ActiveDocumentChanged maintain.
                ActiveChartScreen.CompanySymbol = symbol;
            }
            else
            {
                this.ShowChartInNewTab(new NewChartCenterTabParams(symbol));
            }
            BrokersController.SetFloatingBuyAndSellActivateWindow(ActiveChartScreen);
            UpdateChartCenterScreensAutoLink();
            // The docked grid follows the symbol shown in the chart.
            m_ChartDockedScreensContainer.CompanySymbol = symbol;

            ActiveChartScreen.AfterUpdateData -= new TickerChartLive.Views.Screens.Chart.ChartScreen.AfterUpdateDataEventHandler(this.AfterChartScreenUpdated);
            ActiveChartScreen.AfterUpdateData += new TickerChartLive.Views.Screens.Chart.ChartScreen.AfterUpdateDataEventHandler(this.AfterChartScreenUpdated);
            m_ChartToolBarsAndCMControl.ValidatePriceLineText();
            m_ChartToolBarsAndCMControl.ValidateExtendedSessionToolBarItem();
        }

        /// <summary>
        /// After each data update of the active chart, the docked container refreshes its own data.
        /// </summary>
        private void AfterChartScreenUpdated(object sender, EventArgs e)
        {
            this.m_ChartDockedScreensContainer.AfterDataUpdate();
        }

        /// <summary>
        /// Without a link color only the active chart reloads. With a color, every chart or broker
        /// screen with the same color receives the active symbol, including the active chart
        /// itself.
        /// </summary>
        private void UpdateChartCenterScreensAutoLink()
        {
            if (ActiveChartScreen.AutoLink == AutoLinkColor.None)
            {
                //Always update chart if the is neither has an autolink.
                ActiveChartScreen.UpdateChartData();
                return;
            }

            foreach (TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent dockContent in this.DockPanel1.Contents)
            {
                if (dockContent.Type == ScreenType.Chart || dockContent is BrokerDockContent)
                {
                    if (dockContent.AutoLink == ActiveChartScreen.AutoLink)
                    {
                        ((IScreen)dockContent).UpdateAutoLinkScreen(ActiveChartScreen.CompanySymbol);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the workspace draft page if its file exists and applies it. Otherwise it reads
        /// properties with an empty path, applies them and builds the default three-chart page.
        /// Then it logs the chart count, wires navigators and closes broker screens of other
        /// traders. Any exception is logged and reported as false.
        /// </summary>
        public bool LoadChartCenter()
        {
            clsProperties properties;
            string draftPagePath =
                WorkSpaceUtils.GetPathAccordingToWorkSpace(FilesPaths.PATH_DEFAULT_CHARTCENTER_DraftPage);
            try
            {
                clsChartCenterProperties chartCenterPropertie;

                if (File.Exists(draftPagePath))
                {
                    if (
                        !clsPropertiesReadWrite.ReadProperties(
                            typeof (clsChartCenterProperties), draftPagePath, out properties))
                    {
                        return false;
                    }
                    chartCenterPropertie = (clsChartCenterProperties) properties;
                    // Setting the property applies the whole page, layout included.
                    ChartCenterPageProperties = chartCenterPropertie;
                }
                else if (
                    clsPropertiesReadWrite.ReadProperties(typeof (clsChartCenterProperties), "", out properties))
                {
                    chartCenterPropertie = (clsChartCenterProperties) properties;
                    ChartCenterPageProperties = chartCenterPropertie;
                    LoadDefaultPage();
                }
                else
                {
                    return false;
                }

                LogChartCenterPagesCount();
                foreach (TCDockContent chartCenterPageTabPropertie in Instance.DockPanel1.Contents)
                {
                    if (chartCenterPageTabPropertie.Type == ScreenType.Chart)
                    {
                        HockChartHorizontalNaviagatorEvents(((ChartScreen) chartCenterPageTabPropertie).tickerChartControl);
                    }
                }
                CloseTradingScreenThatDoesNotBelongToCurrentBroker();
			}
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets only charts among the document contents, then refreshes the docked windows.
        /// </summary>
        public void ResetCharts(bool needToResetRegisterCharts)
        {
            foreach (TCDockContent chartCenterScreenTabPropertie in DockPanel1.Documents)
            {
                if (chartCenterScreenTabPropertie.Type == ScreenType.Chart)
                {
                    ((ChartScreen)chartCenterScreenTabPropertie).ResetChart(needToResetRegisterCharts);
                }
            }
            RefreshDockedWindows();
        }

        public void RefreshDockedWindows()
        {
            m_ChartDockedScreensContainer.RefreshDockedWindows();
        }

        /// <summary>
        /// Counts charts on the page and logs that number after MathUtils.RoundValue with 10.
        /// </summary>
        private void LogChartCenterPagesCount()
        {
            ArrayList dockContentsArray = new ArrayList(DockPanel1.Contents);
            int counter = 0;
            foreach (DockContent content in dockContentsArray)
            {
                if (content is ChartScreen)
                { counter++; }
            }
            ServerLogger.Instance.LogAction(ServerLogMessageType.ChartCenterPageCreated, Common.ConversionUtils.ToString(MathUtils.RoundValue(counter, 10)));
        }

        /// <summary>
        /// Uses the general index symbol of the first market, or an empty symbol when there is no
        /// market. It opens a daily all-years chart, a weekly three-year chart below it at
        /// proportion 0.35, and another daily all-years chart to the left of the weekly one at
        /// proportion 0.5. The first chart is then selected.
        /// </summary>
        private void LoadDefaultPage()
        {
            string symbol = "";
            MarketRowInfo firstMarket = WatchlistsService.Instance.GetAllMarkets().FirstOrDefault();
            if (firstMarket != null)
            {
                symbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(firstMarket.Abrv);
            }
            CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            // When the resolved company belongs to the NYSE market, the symbol is replaced by the
            // name of the NASDQ enum member.
            if (company != null && company.Market.Abrv == Enum.GetName(typeof(TASEMarketAbrv), TASEMarketAbrv.NYSE))
            {
                symbol = Enum.GetName(typeof(TASEMarketAbrv), TASEMarketAbrv.NASDQ);
            }

            NewChartCenterTabParams newChartCenterTabParams;
            newChartCenterTabParams = new NewChartCenterTabParams(symbol, EnumIntervals.Day, 1, PeriodInfo.CreateAllYearPeriod());
            ChartScreen allDayScreen = ShowChartInNewTab(newChartCenterTabParams);

            NewChartCenterTabDockingParams newChartCenterTabDoc1 = new NewChartCenterTabDockingParams(allDayScreen.Pane, DockAlignment.Bottom, .35);
            newChartCenterTabParams = new NewChartCenterTabParams(symbol, EnumIntervals.Week, 1, PeriodInfo.Create3YearsPeriod(), dockingParams: newChartCenterTabDoc1);
            ChartScreen threeYearsScreen = ShowChartInNewTab(newChartCenterTabParams);

            NewChartCenterTabDockingParams newChartCenterTabDoc2 = new NewChartCenterTabDockingParams(threeYearsScreen.Pane, DockAlignment.Left, .5);
            newChartCenterTabParams = new NewChartCenterTabParams(symbol, EnumIntervals.Day, 1, PeriodInfo.CreateAllYearPeriod(), dockingParams: newChartCenterTabDoc2);
            ShowChartInNewTab(newChartCenterTabParams);

            allDayScreen.Select();
        }

        /// <summary>
        /// Reads a chart file as XML into ICHRFile, with DTD processing prohibited and no resolver.
        /// It opens the symbol in a new tab, then applies the saved drawings and extend ratio to
        /// that tab. File and XML errors are not caught here.
        /// </summary>
        public void OpenICHRFile(string filePath)
		{
            using (var froot = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (StreamReader readerStream = new StreamReader(froot))
                using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(readerStream, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ICHRFile));
                    ICHRFile ichrFiletoRead = (ICHRFile)xmlSerializer.Deserialize(xmlReader);
                    PeriodInfo PeriodInfo = new PeriodInfo(ichrFiletoRead.Period, ichrFiletoRead.CustomPeriodStartDate, ichrFiletoRead.CustomPeriodEndDate);

                    var newChartCenterTabParams = new NewChartCenterTabParams(ichrFiletoRead.Symbol, ichrFiletoRead.Interval, ichrFiletoRead.IntervalRepeat, PeriodInfo);
                    ChartScreen tickerChartScreen = ShowChartInNewTab(newChartCenterTabParams);
                    tickerChartScreen.tickerChartControl.ChartPersistor = ichrFiletoRead.ChartPersistor;
                    tickerChartScreen.tickerChartControl.ExtendRatio = ichrFiletoRead.ExtendRatio;
                    m_ChartToolBarsAndCMControl.ValidatePriceLineText();
                }
            }
        }

        #endregion ShowCharts

        #region Event Functions

		/// <summary>
		/// Switches the record button to its stop images while recording runs. Nothing changes on
		/// Mac.
		/// </summary>
		private void RecorderStartRecording(object sender, EventArgs e)
		{
		    if (GlobalFlags.IsMac)
		    { return; }
			this.btnRecord.InactiveImage = Main.CurrentTheme.MainForm_InactiveStopRecord;
			this.btnRecord.ActiveImage = Main.CurrentTheme.MainForm_ActiveStopRecord;
			this.btnRecord.HighlightedImage = Main.CurrentTheme.MainForm_ActiveStopRecord;
            this.btnRecord.Refresh();
		}

		/// <summary>
		/// Restores the normal record images when recording ends. Nothing changes on Mac.
		/// </summary>
		private void RecorderStopRecording(object sender, EventArgs e)
		{
            if (GlobalFlags.IsMac)
            { return; }
			this.btnRecord.InactiveImage = Main.CurrentTheme.MainForm_InactiveRecord;
			this.btnRecord.ActiveImage = Main.CurrentTheme.MainForm_ActiveRecord;
			this.btnRecord.HighlightedImage = Main.CurrentTheme.MainForm_ActiveRecord;
            this.btnRecord.Refresh();
		}

		/// <summary>
		/// Ignored before the handle exists or after disposal. An active chart document becomes
		/// ActiveChartScreen only if its exact type is ChartScreen. Otherwise the first visible
		/// chart document is activated and made current. With no visible chart documents the active
		/// chart is cleared.
		/// </summary>
		private void DockPanel1_ActiveDocumentChanged(object sender, EventArgs e)
		{
            if (!IsHandleCreated || IsDisposed)
            {return;}
            
            if ((GetDocumentsCount() > 0 && DockPanel1.ActiveContent != null) && DockPanel1.ActiveContent is ChartScreen)
            {
                if (DockPanel1.ActiveDocument != null && DockPanel1.ActiveDocument.GetType() == typeof(ChartScreen))
                {
                    ActiveChartScreen = (ChartScreen)DockPanel1.ActiveDocument;
                }
            }
			else if (GetChartsCount() > 0)
			{
				foreach (TCDockContent p in DockPanel1.Contents)
				{
					if (p.Visible && p.DockState == TickerChartDocking.Docking.DockState.Document &&
                        p.Type == ScreenType.Chart)
					{
						p.DockHandler.Activate();
						ActiveChartScreen = p as TickerChartLive.Views.Screens.Chart.ChartScreen;
						break;
					}
				}
            }
			else if (GetChartsCount() == 0)
			{
                ActiveChartScreen = null;
            }
        }

        /// <summary>
        /// The extra title button starts recording this window and its dock panel, or stops a
        /// recording already in progress.
        /// </summary>
        protected override void OnExtaClicked(object sender, EventArgs e)
        {
            if (TcAppSharedMethods.IsRecording == false)
            {
                TcAppSharedMethods.RecordSpecificWindow(null, this, DockPanel1);
            }
            else
            {
                TcAppSharedMethods.MBI_RecordStop_Activate(sender, e);
            }
        }

        /// <summary>
        /// Closing normally only hides the form and cancels the close. Broker screens go Hidden and
        /// the favorite toolbar is hidden, so GetInstance can show the same object again. Only
        /// after CloseScreen set m_UnLoad does the close go through. An open quick drawings editor
        /// is hidden first.
        /// </summary>
        protected virtual void frm_ChartCenter_FormClosing(System.Object eventSender, System.Windows.Forms.FormClosingEventArgs eventArgs)
        {
            if (QuickDrawingsPropertiesEditorDialog.IsShown)
            {
                ActiveChartScreen.tickerChartControl.ChartElementsSyncronizer.Hide(QuickDrawingsPropertiesEditorDialog.GlobalForm);
            }
            m_ChartToolBarsAndCMControl.CloseHarmonicsAndPatternsForms();
            if (m_UnLoad)
            {
                eventArgs.Cancel = false;
            }
            else
            {
                Hide();
                FavoriteToolbarToolsDialog.Instance.HideFavoriteToolbar();
                HandleTradingScreensDockState(DockState.Hidden);
                eventArgs.Cancel = true;
            }
        }

        /// <summary>
        /// Repaints the whole form on each resize.
        /// </summary>
        private void frm_ChartCenter_Resize(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Resizes the menu before placing it, because the right-to-left placement uses the width
        /// that ResizeMenu sets.
        /// </summary>
        public void MDI_Layout(System.Object eventSender, System.EventArgs eventArgs)
        {
            if (this.MainMenu == null)
            {
                return;
            }
            this.ResizeMenu();
            this.RepositionMenu();
        }

        public void MainMenuSizeChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            if (this.MainMenu == null)
            {
                return;
            }
            this.RepositionMenu();
            this.MainMenu.MeasureSize();
            this.MainMenu.Refresh();
        }

        /// <summary>
        /// Lets the menu use its measured width only if it fits beside the control box, which
        /// counts as its width plus 25. For example, in left-to-right with Width 1287 and a
        /// 100-pixel box the limit is 1162. A 900-pixel menu fits, while a 1200-pixel one is set to
        /// 1162. Width is not forced while minimized.
        /// </summary>
        private void ResizeMenu()
        {
            if (this.MainMenu == null)
            {
                return;
            }
            int mainMenuWidth;
            int controlBoxWidth;
            Size mainMenuSize = MainMenu.MeasureSize();
            mainMenuWidth = mainMenuSize.Width;
            controlBoxWidth = ControlBoxMainContainer.Width + 25;
            if (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
            {
                int xDesPoint = Width - mainMenuWidth;
                this.MainMenu.UseCalcualtedWidth = xDesPoint >= ControlBoxMainContainer.Location.X + controlBoxWidth;
                if (!MainMenu.UseCalcualtedWidth && WindowState != FormWindowState.Minimized)
                {
                    this.MainMenu.Width = Width - (ControlBoxMainContainer.Location.X + controlBoxWidth);
                }
            }
            else
            {
                int xDesPoint = Width - controlBoxWidth;
                this.MainMenu.Location = new System.Drawing.Point(BorderThickness, 1);
                this.MainMenu.UseCalcualtedWidth = this.MainMenu.Location.X + mainMenuSize.Width < xDesPoint;
                if (!MainMenu.UseCalcualtedWidth && WindowState != FormWindowState.Minimized)
                {
                    this.MainMenu.Width = this.Width - controlBoxWidth;
                }
            }
        }

        /// <summary>
        /// Right-to-left anchors the menu to the right edge and left-to-right to the border. The y
        /// of 0 replaces the y of 1 that ResizeMenu sets.
        /// </summary>
        private void RepositionMenu()
        {
            if (this.MainMenu == null)
            {
                return;
            }
            if (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
            {
                this.MainMenu.Location = new Point(Width - this.MainMenu.Width, 0);
            }
            else
            {
                this.MainMenu.Location = new System.Drawing.Point(BorderThickness, 0);
            }
        }

		#endregion
        #region Loading Watchlist Charts

        /// <summary>
        /// Reloads data for every chart among all contents, documents or not.
        /// </summary>
        public void ReLoadCharts()
        {
            foreach (TCDockContent dockContent in DockPanel1.Contents)
            {
                if (dockContent.Type == ScreenType.Chart)
                {
                    ((ChartScreen)dockContent).UpdateChartData();
                }
            }
        }

        #endregion

        /// <summary>
        /// Only chart documents are passed to the toolbar control, which decides how each chart
        /// handles the removed interval.
        /// </summary>
        public void CustomIntervalIsRemoved(IntervalInfo intervalInfo)
        {
            foreach (IDockContent dockContent in this.DockPanel1.Documents)
            {
                if (((TCDockContent)dockContent).Type == ScreenType.Chart)
                {
                    m_ChartToolBarsAndCMControl.HandleRemovingCustomInterval((ChartScreen) dockContent, intervalInfo);
                }
            }
        }

        #region Shortcuts Handling
        /// <summary>
        /// Undo and redo shortcuts are handled entirely by the toolbar control.
        /// </summary>
        public void Receive_Ctrl_Z_Shortcut()
        {
            m_ChartToolBarsAndCMControl.Handle_Ctrl_Z_ShortCut();
        }
        public void Receive_Ctrl_Y_Shortcut()
        {
            m_ChartToolBarsAndCMControl.Handle_Ctrl_Y_ShortCut();
        }
        /// <summary>
        /// The guard checks the dock panel's active content, but the action runs on the
        /// ActiveChartScreen field.
        /// </summary>
        public void Receive_Ctrl_I_Shortcut()
        {
            if (DockPanel1.ActiveContent == null)
            { return; }
            if (!(DockPanel1.ActiveContent is ChartScreen))
            { return; }
            ActiveChartScreen.OpenIndicatorBuilderScreen(this);
        }
        /// <summary>
        /// Opens a non-modal period dialog seeded from the active chart. The result is applied in
        /// SelectChartPeriodDialog_FormClosed.
        /// </summary>
        public void Receive_OemPeriod_Shortcut()
        {
            if (DockPanel1.ActiveContent == null)
            { return; }
            if (!(DockPanel1.ActiveContent is ChartScreen))
            { return; }
            SelectChartPeriodDialog selectChartPeriodDialog = new SelectChartPeriodDialog(ActiveChartScreen.PeriodInfo, ActiveChartScreen.CompanyInterval, ActiveChartScreen.CompanyIntervalRepeat);
            selectChartPeriodDialog.FormClosed += SelectChartPeriodDialog_FormClosed;
            selectChartPeriodDialog.StartPosition = FormStartPosition.CenterScreen;
            selectChartPeriodDialog.Show(this);
        }
        /// <summary>
        /// Only an OK result sets the new period on the active chart and updates the toolbars.
        /// </summary>
        private void SelectChartPeriodDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            SelectChartPeriodDialog instance = (SelectChartPeriodDialog)sender;
            if (instance.DialogResult != DialogResult.OK)
                return;
            ActiveChartScreen.PeriodInfo = instance.ChartPeriodInfo;
            m_ChartToolBarsAndCMControl.HandleUpdatingChartPeriod();
        }
        /// <summary>
        /// Opens the interval dialog from SelectChartIntervalDialog.Instance seeded with the active
        /// chart's interval. The result is applied when it closes.
        /// </summary>
        public void Receive_Oemcomma_Shortcut()
        {
            if (DockPanel1.ActiveContent == null)
            { return; }
            if (!(DockPanel1.ActiveContent is ChartScreen))
            { return; }
            SelectChartIntervalDialog instance = SelectChartIntervalDialog.Instance(ActiveChartScreen.CompanyInterval, ActiveChartScreen.CompanyIntervalRepeat);
            instance.FormClosed += SelectChartIntervalDialog_Closed;
            instance.StartPosition = FormStartPosition.CenterScreen;
            instance.Show(this);
        }

        /// <summary>
        /// On OK the chart takes the new interval and repeat. A pair the service does not know yet
        /// is added as a custom interval before the toolbars refresh.
        /// </summary>
        private void SelectChartIntervalDialog_Closed(object sender, FormClosedEventArgs formClosedEventArgs)
        {
            SelectChartIntervalDialog instance = (SelectChartIntervalDialog)sender;
            if (instance.DialogResult != DialogResult.OK)
            {
                return;
            }
            ActiveChartScreen.CompanyInterval = instance.Interval;
            ActiveChartScreen.CompanyIntervalRepeat = instance.IntervalRepeat;
            //Because of custom interval issue we add interval after creation
            if (!ChartIntervalsService.Instance.IsCurrentIntervalAvailable(instance.Interval, instance.IntervalRepeat))
            {
                ChartIntervalsService.Instance.AddCustomInterval(instance.Interval, instance.IntervalRepeat);
            }
            m_ChartToolBarsAndCMControl.HandleIntervalChanged();
        }

        /// <summary>
        /// Opens the indicators dialog with the favourite category expanded, only when a chart is
        /// the active content.
        /// </summary>
        public void Receive_OemQuestion_Shortcut()

        {
            if (DockPanel1.ActiveContent == null)
            { return; }
            if (!(DockPanel1.ActiveContent is ChartScreen))
            { return; }
            OpenOtherIndicators(ChartIndicatorCategory.Favourite);
        }

        /// <summary>
        /// Opens the indicators dialog with moving averages expanded, only when a chart is the
        /// active content.
        /// </summary>
        public void Oem5_Pressed()

        {
            if (DockPanel1.ActiveContent == null)
            { return; }
            if (!(DockPanel1.ActiveContent is ChartScreen))
            { return; }
            OpenOtherIndicators(ChartTechnicalIndicatorCategory.MovingAverages);
        }

        /// <summary>
        /// Runs the custom period toolbar action, skipped when there is no active chart or it has
        /// been disposed.
        /// </summary>
        public void Receive_Alt_G_Shortcut()
        {
            if (ActiveChartScreen == null)
            {
                return;
            }
            if (ActiveChartScreen.IsDisposed)
            {
                return;
            }
            m_ChartToolBarsAndCMControl.MBI_CustomPeriod_Click(this,new EventArgs());
        }

        #endregion End Shortcuts Handling
    }
}
