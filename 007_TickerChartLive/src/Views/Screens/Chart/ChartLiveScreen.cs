/*
 * Hosts a live chart control in a screen, wiring its toolbars, a context menu built on first use
 * and chart events to the screen's handlers, and moving settings between a clsChartLiveProperties
 * object and the live controls. The constructor builds the controls, loads default properties
 * through LoadDefaultProperties, and only after that attaches chart and data-update events.
 * SetProperties applies a stored property object through the same LoadDefaultProperties path plus
 * the tab settings. GetProperties writes the controls' state back into the same
 * _ChartLiveProperties instance and returns it. That field is the shared state: the load path
 * replaces it, the save path fills it in place, and both log exceptions instead of rethrowing
 * them.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.MovableToolbar;
using FenvoVo.Menu.Toolbar;
using FenvoVo.Menu.ContextMenu;
using Common;
using Common.ServerLogger;
using ChartControl4;
using TickerChartLive_Properties;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.Screens;
using TickerChartLive.Views.Controls;
using TickerChartLive.Views.Controls.ChartControl.ContextMenu;
using TickerChartLive.Views.Controls.TechnicalDrawing;

namespace TickerChartLive.Views.Screens.Chart
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class ChartLiveScreen : ChartScreen, IChartCustomIntervals
    {
        /// <summary>
        /// Created by InitializeComponent and released in Dispose; it stays null if
        /// InitializeComponent never ran, which the null check in Dispose allows for.
        /// </summary>
        private System.ComponentModel.Container components;

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even when disposing the container throws, so
            // the base form still releases its own resources.
            try
            {
                // Components are only disposed on an explicit Dispose call (disposing is true),
                // not from a finalizer; "is object" is simply a null test.
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The constructor calls this first, so the container exists before any later step can
        /// fail.
        /// </summary>
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// These companion windows have their Location and Size read by GetProperties whenever the
        /// matching visibility flag in _ChartLiveProperties is set.
        /// </summary>
        protected ChartValuesForm _ChartValuesScreen;
        protected DataBoxForm _DataBoxScreen;
        /// <summary>
        /// LoadDefaultProperties replaces this with the object it is given, and GetProperties fills
        /// it in place and returns it. A later GetProperties call therefore overwrites the instance
        /// an earlier caller received, unless SetProperties replaced it in between.
        /// </summary>
        private clsChartLiveProperties _ChartLiveProperties;
        /// <summary>
        /// The menu and its long list of handler subscriptions are built only when
        /// _ContextMenuChart is first read, not during construction.
        /// </summary>
        private Lazy<ChartContextMenuControl> _ContextMenuChartLazy;
        private bool customIntervalRemoved;

        /// <summary>
        /// LoadDefaultProperties and GetProperties dereference these toolbar fields directly, so
        /// they must be assigned before either method runs.
        /// </summary>
        protected CustomAutoHideToolbar CustomAutoHideToolbar1;
        protected FlatAutoHideToolbarItem Toolbar_PublishIdea;
        protected FlatAutoHideToolbarItem Toolbar_Interval;
        protected FlatAutoHideToolbarSeprator Toolbar_Interval_Seperator;
        protected FlatAutoHideToolbarItem Toolbar_Period;
        protected FlatAutoHideToolbarSeprator Toolbar_Period_Seperator;
        protected FlatAutoHideToolbarItem Toolbar_TechnicalDrawings;
        protected FlatAutoHideToolbarItem Toolbar_Indicators;
        protected FlatContextMenuSubItem Toolbar_TechnicalIndicators;
        protected FlatContextMenuSubItem Toolbar_FinancialIndicators;
        protected FlatContextMenuSubItem Toolbar_ComparisonIndicators;
        protected FlatContextMenuSubItem Toolbar_ViewAllIndicators;
        protected FlatAutoHideToolbarItem Toolbar_MovingAverages;
        protected FlatAutoHideToolbarItem Toolbar_VolumeProfile;
        protected FlatContextMenuSubItem Toolbar_VolumeProfile_FixedRange;
        protected FlatContextMenuSubItem Toolbar_VolumeProfile_VisibleRange;
        protected FlatContextMenuSubItem Toolbar_VolumeProfile_IntradaySession;
        protected FlatAutoHideToolbarItem Toolbar_PriceStyle;
        protected FlatToolbarSubItem Toolbar_PriceStyle_Line;
        protected FlatToolbarSubItem Toolbar_PriceStyle_HLC;
        protected FlatToolbarSubItem Toolbar_PriceStyle_OHLC;
        protected FlatToolbarSubItem Toolbar_PriceStyle_Candle;
        protected FlatToolbarSubItem Toolbar_PriceStyle_HeikinAshi;
        protected FlatToolbarSubItem Toolbar_PriceStyle_HollowCandles;
        protected FlatToolbarSubItem Toolbar_PriceStyle_Renko;
        protected FlatToolbarSubItem Toolbar_PriceStyle_PointAndFigure;
        protected FlatToolbarSubItem Toolbar_PriceStyle_Kagi;
        protected FlatToolbarSubItem Toolbar_PriceStyle_LineBreak;
        protected FlatAutoHideToolbarItem Toolbar_Undo;
        protected FlatAutoHideToolbarItem Toolbar_Redo;
        protected FlatContextMenuSubItem Toolbar_ValuesScreen;
        protected FlatContextMenuSubItem Toolbar_DataBoxScreen;
        protected FlatAutoHideToolbarItem Toolbar_AdvanceOptions;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_MoveChart;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_PriceLine;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_ExtendedSession;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_SessionBreaks;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_YearBreaks;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_ShowCompanyAnnouncement;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_ShowHideMarketDepth;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_TradingSettings;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_ShowHidePositions;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_ShowHideOrders;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_ShowHideTransactions;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_ShowHideSmartOrders;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_OverlayVolume;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_ReplayBars;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_CompareWith;
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_CompareWith_GeneralIndex; // Compare with market data
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_CompareWith_SectorIndex; // Compare with sector data
        protected FlatContextMenuSubItem Toolbar_AdvanceOptions_CompareWith_CompanyIndex; // Comparewith company data

        /// <summary>
        /// This separator is created by its field initializer, before the constructor body runs.
        /// UpdateAutoLinkScreen, by contrast, needs AutoCompleteTextBox to have been assigned.
        /// </summary>
        public FlatAutoHideToolbarSeprator SepAutoComplete = new FlatAutoHideToolbarSeprator();
        public CustomAutoCompleteTextBoxControl AutoCompleteTextBox;
        protected FlatAutoHideToolbarSeprator _AutoCompleteTextBox_Seperator;
        protected internal ToolBarManager _ToolBarManager;
        protected TechnicalDrawingsToolbarControl _TechnicalDrawingsToolbarControl;
        bool firstLoad;
        Common.AsyncWorker.clsRequestInfo bpRequest;

        public override ScreenType Type
        {
            get { return ScreenType.ChartLive; }
        }

        /// <summary>
        /// The size is 800 wide by 500 high, and a new Size value is returned on every read.
        /// </summary>
        public override Size DefaultSize
        {
            get { return new Size(800, 500); }
        }

        /// <summary>
        /// The first read runs InitContextMenu through the Lazy wrapper, and every later read
        /// returns that same menu.
        /// </summary>
        protected ChartContextMenuControl _ContextMenuChart
        {
            get { return _ContextMenuChartLazy.Value; }
        }

        public override clsChartControlProperties ChartControlProperties
        {
            get
            {
                // The value is read straight from the chart control, so it reflects any changes
                // made in the control since it was set.
                return tickerChartControl.ChartControlProperties;
            }

            set
            {
                // Creates an empty live property object when none exists yet, so
                // _ChartLiveProperties is non-null after any assignment. The value must be
                // non-null, because ShowCompanySummaryBar is read from it below.
                if(_ChartLiveProperties== null)
                    _ChartLiveProperties = new clsChartLiveProperties();
                tickerChartControl.ChartControlProperties = value;
                companySummaryBarControl.Visible = value.ShowCompanySummaryBar;
            }
        }

        public override clsProperties GetProperties()
        {
            try
            {
                // The base screen's properties are copied first, and the live-only fields below
                // are then written over them.
                clsPropertiesReadWrite.CopyObject(base.GetProperties(), _ChartLiveProperties);
                // Example: if the drawings toolbar is floating (ParentDocking is None), an empty
                // layout is saved, and LoadDefaultProperties skips an empty layout, so the manager
                // keeps its current layout on reload. If the toolbar is docked, the manager's full
                // layout string is saved.
                _ChartLiveProperties.ToolbarsLayout = _TechnicalDrawingsToolbarControl.ParentDocking == DockStyle.None ? "" : _ToolBarManager.ToolBarsLayout;
                _ChartLiveProperties.IsTechnicalDrawingsToolbarVisible = Toolbar_TechnicalDrawings.Checked;
                // Bounds are captured only for a window flagged visible. A hidden window keeps the
                // location and size saved on an earlier call.
                if (_ChartLiveProperties.ChartValuesScreenVisible)
                { 
                    _ChartLiveProperties.ChartValuesScreenLocation = _ChartValuesScreen.Location;
                    _ChartLiveProperties.ChartValuesScreenSize = _ChartValuesScreen.Size;
                }
                if (_ChartLiveProperties.DataBoxScreenVisible)
                { 
                    _ChartLiveProperties.DataBoxScreenLocation = _DataBoxScreen.Location;
                    _ChartLiveProperties.DataBoxScreenSize = _DataBoxScreen.Size;
                }
                // The dock side is stored only while docked, so a floating toolbar leaves the last
                // docked side in the properties.
                if (_TechnicalDrawingsToolbarControl.ParentDocking != DockStyle.None)
                    _ChartLiveProperties.TechnicalDrawingsToolBarDockStyle = _TechnicalDrawingsToolbarControl.ParentDocking;
                _ChartLiveProperties.QuickTechnicalDrawingsToolbarUsageString = _TechnicalDrawingsToolbarControl.LayoutString;
                // Tab settings are added last, after all the live fields are filled.
                GetTabProperties(_ChartLiveProperties);
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the partly filled object is still returned to
                // the caller.
                ServerLogger.Instance.LogError(ex);
            }
            return _ChartLiveProperties;
        }
        
        /// <summary>
        /// Applies a property object to the base screen and to every live control; both the
        /// constructor and SetProperties use it. The argument must be a clsChartLiveProperties, or
        /// the cast throws InvalidCastException, which both callers catch and log.
        /// </summary>
        private void LoadDefaultProperties(clsProperties lProperties)
        {
            _ChartLiveProperties = (clsChartLiveProperties)lProperties;
            // The base screen receives a separate clsChartProperties copy, not the live object
            // itself, so the base keeps no reference to _ChartLiveProperties.
            var lChartProperties = new clsChartProperties();
            clsPropertiesReadWrite.CopyObject(_ChartLiveProperties, lChartProperties);
            base.SetProperties(lChartProperties);

            // An empty layout string, which GetProperties writes for a floating drawings toolbar,
            // leaves the manager's current layout untouched.
            if (!String.IsNullOrEmpty(_ChartLiveProperties.ToolbarsLayout))
                _ToolBarManager.ToolBarsLayout = _ChartLiveProperties.ToolbarsLayout;
            Toolbar_TechnicalDrawings.Checked = _ChartLiveProperties.IsTechnicalDrawingsToolbarVisible;
            // Visibility is set on the toolbar manager's holder for the control, not on the
            // control itself.
            _ToolBarManager.GetHolder(_TechnicalDrawingsToolbarControl).Visible = _ChartLiveProperties.IsTechnicalDrawingsToolbarVisible;

            if (_ChartLiveProperties.ChartValuesScreenVisible)
            {
                // The click handlers are reused with a null sender and null args, so the windows
                // open the same way as a user click; those handlers must tolerate null arguments.
                MBI_ChartValues_Click(null, null);
            }
            if (_ChartLiveProperties.DataBoxScreenVisible)
            {
                MBI_DataBox_Click(null, null);
            }
            
            MaintainLastLoadedChartTemplatesProperty();
            
            Toolbar_AdvanceOptions_MoveChart.Checked = _ChartLiveProperties.MoveChart;
            tickerChartControl.ApplyCurrentCursor(ChartControl4.ChartCursor.Default);
            Toolbar_AdvanceOptions_PriceLine.Checked = _ChartLiveProperties.PriceLine;
            Toolbar_AdvanceOptions_ShowHideMarketDepth.Checked = _ChartLiveProperties.MarketDepthShown;
            Toolbar_Period.ItemText = IntervalPeriodMapper.MapPeriodToText(_ChartLiveProperties.Period);


            // If the saved interval and repeat pair is not offered by the interval service, it is
            // registered as a custom interval before the toolbar text is built, and the screen's
            // company interval fields take the saved values. Example: a saved repeat of 7 that is
            // not in the list leads to AddCustomInterval(interval, 7) and CompanyIntervalRepeat =
            // 7.
            if (!ChartIntervalsService.Instance.IsCurrentIntervalAvailable(_ChartLiveProperties.Interval, _ChartLiveProperties.IntervalRepeat))
            {
                ChartIntervalsService.Instance.AddCustomInterval(_ChartLiveProperties.Interval, _ChartLiveProperties.IntervalRepeat);
                CompanyInterval = _ChartLiveProperties.Interval;
                CompanyIntervalRepeat = _ChartLiveProperties.IntervalRepeat;
            }

            Toolbar_Interval.ItemText = IntervalPeriodMapper.MapIntervalToText(_ChartLiveProperties.Interval, _ChartLiveProperties.IntervalRepeat);
            // These three states come from the chart control's current properties, not from
            // _ChartLiveProperties.
            Toolbar_AdvanceOptions_ShowCompanyAnnouncement.Checked = this.tickerChartControl.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation;
            Toolbar_AdvanceOptions_SessionBreaks.Checked = this.tickerChartControl.ChartControlProperties.Show_Session_Breaks;
            Toolbar_AdvanceOptions_ExtendedSession.Checked = this.ChartControlProperties.TradingSessionType == Common.SessionTradingHours.MarketTradingSessionType.Extended;
            companySummaryBarControl.Visible = this.ChartControlProperties.ShowCompanySummaryBar;

            // The drawings toolbar takes its magnet, crosshair sync, crosshair and quick-usage
            // layout from the loaded object.
            _TechnicalDrawingsToolbarControl.MagnetActive = _ChartLiveProperties.MagnetActive;
            _TechnicalDrawingsToolbarControl.SyncTechnicalDrawingsAndCrossHair = _ChartLiveProperties.SyncTechnicalDrawingsAndCrossHair;
            _TechnicalDrawingsToolbarControl.CrossHair = _ChartLiveProperties.CrossHair;
            _TechnicalDrawingsToolbarControl.LayoutString = _ChartLiveProperties.QuickTechnicalDrawingsToolbarUsageString;
            

            // Runs after both the period and interval texts are set, so the enable state is
            // checked against the newly loaded values.
            ValidateToolBarPeriodItemsEnableState();

            // Undo and redo start out matching the chart control's current history; the handler
            // subscribed in the constructor keeps them updated afterwards.
            Toolbar_Redo.Enabled = tickerChartControl.CanRedo();
            Toolbar_Undo.Enabled = tickerChartControl.CanUndo();
        }

        public override void UpdateAutoLinkScreen(string symbol)
        {
            // The symbol is assigned before the data update, so UpdateChartData runs with the new
            // CompanySymbol. The search box is synced afterwards without changing the symbol
            // again.
            CompanySymbol = symbol;
            UpdateChartData();
            AutoCompleteTextBox.SetSelectedItem(symbol);
        }
        
        public override void SetProperties(clsProperties lProperties)
        {
            try
            {
                // If loading throws, SetTabProperties is skipped, and the controls may be left
                // partly updated.
                LoadDefaultProperties(lProperties);
                SetTabProperties(_ChartLiveProperties);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #region "Initialization_REGION"
        
        public ChartLiveScreen() : base()
        {
            try
            {
                this.InitializeComponent();

                // Only the factory is registered here; no menu is built until _ContextMenuChart is
                // read.
                _ContextMenuChartLazy = new Lazy<ChartContextMenuControl>(InitContextMenu);

                // This runs before the defaults are loaded, because LoadDefaultProperties
                // dereferences the toolbar fields and the drawings toolbar control.
                InitComponents();

                var lProperties = (clsChartLiveProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsChartLiveProperties));
                // The chart control defaults are attached to the live defaults, so one object
                // carries both into LoadDefaultProperties.
                lProperties.ChartControlProperties = (clsChartControlProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsChartControlProperties));
                LoadDefaultProperties(lProperties);
                
                base.UpdateWindowTitle();
                
                // The data-update and chart events are attached only after the defaults are
                // loaded, so the initial load runs without these handlers.
                BeforeUpdateData += new BeforeUpdateDataEventHandler(ChartScreen_BeforeUpdateData);
                AfterUpdateData += new AfterUpdateDataEventHandler(ChartScreen_AfterUpdateData);
                tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsLoaded += DrawingsLoaded;
                
                // These two are assigned with "=", which replaces any delegate already set, unlike
                // the "+=" event subscriptions around them.
                tickerChartControl.UpdateChartStateRequested = TickerChartChartControl1_UpdateChartRequisted;
                tickerChartControl.UpdateChartPeriodInfoRequested = TickerChartChartControl1_UpdateChartPeriodInfoRequested;
                tickerChartControl.CreateUndoRedoStateChanged += TickerChartChartControl1_UndoRedoStateChanged;
                tickerChartControl.OverlayVolumeRemoved += OverlayVolumeRemoved;
                tickerChartControl.RightMouseButtonClicked += RightMouseButtonClicked;
                tickerChartControl.ReplayBarsPanelControl.PlayPauseReplayBarsStateChanged += PlayPauseReplayBarsStateChanged;
                // Closing the replay panel goes through the same handler as the replay menu item.
                tickerChartControl.ReplayBarsPanelControl.CloseReplayBarsRequested += MBI_ReplayBars_Click;
                
                _TechnicalDrawingsToolbarControl.ToolbarBackColor = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_TechnicalDrawings_BackColor;
            }
            catch (Exception ex)
            {
                // Any exception skips the remaining steps. For example, a failure inside
                // LoadDefaultProperties leaves the title unchanged and none of the events
                // attached.
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        // Create it here because there is unknown problem in the Form Designer
        private ChartContextMenuControl InitContextMenu()
        {
            // The constructor arguments are passed as given; the wiring below connects each menu
            // event to its screen handler.
            var contextMenu  = new ChartContextMenuControl(175, false);
            contextMenu.MBI_IntervalClick += MBI_Interval_Click;
            contextMenu.MBI_RemoveCustomIntervalClick += MBI_RemoveCustomIntervalClick;
            contextMenu.MBI_CustomIntervalClick += MBI_CustomInterval_Click;

            contextMenu.MBI_PeriodClick += MBI_Period_Click;
            contextMenu.MBI_CustomPeriodClick += MBI_CustomPeriod_Click;
            contextMenu.MBI_TechnicalDrawingsClick += MBI_TechnicalDrawings_Click;


            contextMenu.MBI_IndicatorActivate += MBI_Indicator_Activate;
            contextMenu.MBI_TechnicalIndicatorsActivate += MBI_TechnicalIndicators_Activate;
            contextMenu.MBI_FinancialIndicatorsActivate += MBI_FinancialIndicators_Activate;
            contextMenu.MBI_ComparisonIndicatorsActivate += MBI_ComparisonIndicators_Activate;
            contextMenu.MBI_OtherIndicatorsActivate += MBI_OtherIndicators_Activate;
            contextMenu.MBI_Simple10Activate += MBI_Simple10_Activate;
            contextMenu.MBI_Simple20Activate += MBI_Simple20_Activate;
            contextMenu.MBI_Simple35Activate += MBI_Simple35_Activate;
            contextMenu.MBI_Simple50Activate += MBI_Simple50_Activate;
            contextMenu.MBI_Simple100Activate += MBI_Simple100_Activate;
            contextMenu.MBI_Simple200Activate += MBI_Simple200_Activate;
            contextMenu.MBI_SimpleCustomActivate += MBI_SimpleCustom_Activate;
            contextMenu.MBI_Exponential10Activate += MBI_Exponential10_Activate;
            contextMenu.MBI_Exponential20Activate += MBI_Exponential20_Activate;
            contextMenu.MBI_Exponential35Activate += MBI_Exponential35_Activate;
            contextMenu.MBI_Exponential50Activate += MBI_Exponential50_Activate;
            contextMenu.MBI_Exponential100Activate += MBI_Exponential100_Activate;
            contextMenu.MBI_Exponential200Activate += MBI_Exponential200_Activate;
            contextMenu.MBI_ExponentialCustomActivate += MBI_ExponentialCustom_Activate;
            contextMenu.MBI_VolumeProfileFixedRange_Clicked += MBI_VolumeProfileFixedRange_Clicked;
            contextMenu.MBI_VolumeProfileVisibleRange_Clicked += MBI_VolumeProfileVisibleRange_Clicked;
            contextMenu.MBI_VolumeProfileIntradaySession_Clicked += MBI_VolumeProfileIntradaySession_Clicked;

            contextMenu.MBI_LineActivate += MBI_Line_Activate;
            contextMenu.MBI_HLCActivate += MBI_HLC_Activate;
            contextMenu.MBI_OHLCActivate += MBI_OHLC_Activate;
            contextMenu.MBI_CandleStickActivate += MBI_CandleStick_Activate;
            contextMenu.MBI_HollowStickActivate += MBI_HollowCandleStick_Activate;
            contextMenu.MBI_RenkoStickActivate += MBI_RenkoStick_Activate;
            contextMenu.MBI_HeikinAshiStickActivate += MBI_HeikinAshiStick_Activate;
            contextMenu.MBI_PointAndFigureStickActivate += MBI_PointAndFigureStick_Activate;
            contextMenu.MBI_KagiStickActivate += MBI_KagiStick_Activate;
            contextMenu.MBI_LineBreakStickActivate += MBI_LineBreakStick_Activate;
            contextMenu.MBI_OpenChartTemplateActivate += MPI_OpenChartTemplate_Activate;
            contextMenu.MBI_SaveChartTemplateActivate += MBI_SaveChartTemplate_Activate;
            contextMenu.MBI_SaveChartTemplateAsActivate += MBI_SaveChartTemplateAs_Activate;
            contextMenu.MBI_LinearClick += MBI_Linear_Click;
            contextMenu.MBI_LogarithmicClick += MBI_Logarithmic_Click;
            contextMenu.MBI_SquareRootClick += MBI_SquareRoot_Click;
            contextMenu.MBI_RescaleYAxisClick += MBI_RescaleYAxis_Click;
            contextMenu.MBI_InvertScaleClick += MBI_InvertScale_Click;
            contextMenu.MBI_PropertiesClick += MBI_Properties_Click;
            contextMenu.MBI_AddAlertClick += MBI_AddAlert_Click;
            contextMenu.MBI_AddTrendAlertClick += MBI_AddTrendAlert_Click;

            contextMenu.MBI_PublishIdeaClick += MBI_PublishIdea_Click;
            contextMenu.MBI_MyDrawingsClick += MBI_MyDrawings_Click;

            contextMenu.MBI_AddExtraSpaceClick += MBI_AddExtraSpace_Click;
            contextMenu.MBI_RemoveExtraSpaceClick += MBI_RemoveExtraSpace_Click;
            contextMenu.MBI_ObjectTreeClick += MBI_ObjectTreeClick;


            contextMenu.MBI_MoveChartClick += MBI_MoveChart_Click;
            contextMenu.MBI_PriceLineClick += MBI_PriceLine_Click;
            contextMenu.MBI_ExtendedSessionClick += MBI_ExtendedSession_Click;
            contextMenu.MBI_SessionBreaksClick += MBI_SessionBreaks_Click;
            contextMenu.MBI_YearBreaksClick += MBI_YearBreaks_Click;
            // The company news item is routed to the announcement handler, the same one that
            // drives Toolbar_AdvanceOptions_ShowCompanyAnnouncement.
            contextMenu.MBI_ShowCompanyNewsClick += MBI_ShowCompanyAnnouncement_Click;
            contextMenu.MBI_MeasureCandleClick += MBI_MeasureCandle_Click;
            contextMenu.MBI_ShowHideMarketDepthClick += MBI_ShowHideMarketDepth_Click;
            contextMenu.MBI_ShowHideTradingPositionsClick += MBI_ShowHideTradingPositions_Click;
            contextMenu.MBI_ShowHideTradingOrdersClick += MBI_ShowHideTradingOrders_Click;
            contextMenu.MBI_ShowHideTradingTransactionsClick += MBI_ShowHideTradingTransactions_Click;

            contextMenu.MBI_ShowHideSmartOrdersClick += MBI_ShowHideSmartOrders_Click;
            // The overlay volume menu event uses MBI_Volume_Click; its name differs from the
            // event's.
            contextMenu.MBI_ShowHideOverlayVolumeClick += MBI_Volume_Click;
            contextMenu.MBI_ChartValuesClick += MBI_ChartValues_Click;
            contextMenu.MBI_DataBoxClick += MBI_DataBox_Click;
            contextMenu.MBI_RefreshDataClick += MBI_RefreshChart_Click;
            contextMenu.MBI_SaveAsImageClick += MBI_SaveChartAsPicture_Click;
            contextMenu.MBI_PrintClick += MBI_PrintChart_Click;
            // This handler is also attached to the replay panel's close request in the
            // constructor.
            contextMenu.MBI_ReplayBarsClick += MBI_ReplayBars_Click;

            contextMenu.MBI_CompareWithGeneralIndexClick += MBI_CompareWithGeneralIndex_Click;
            contextMenu.MBI_CompareWithCompanyIndexClick += MBI_CompareWithCompanyIndex_Click;
            contextMenu.MBI_CompareWithSectorIndexClick += MBI_CompareWithSectorIndex_Click;
            contextMenu.MBI_KeepDrawingClick += MBI_KeepDrawing_Click;
            contextMenu.MBI_HideDrawingClick += MBI_HideDrawing_Click;
            contextMenu.MBI_LockDrawingClick += MBI_LockDrawing_Click;
            contextMenu.MBI_RemoveDrawingsClick += MBI_RemoveDrawings_Click;
            contextMenu.MBI_RemoveIndicatorsClick += MBI_RemoveIndicators_Click;
            contextMenu.MBI_RemoveDrawingsAndIndicatorsClick += MBI_RemoveDrawingsAndIndicators_Click;
            contextMenu.MBI_EraseDrawingClick += MBI_EraseDrawings_Click;
            contextMenu.MBI_MagnetDrawingClick += MBI_Magnet_Click;
            contextMenu.MBI_ShowCompanySummaryBarClick += this.MBI_ShowCompanySummaryBar_Click;
            // Opening is subscribed last, after every item handler is in place.
            contextMenu.Opening += ChartLiveContextMenu_Opening;
            
            // The hook runs before the Lazy wrapper stores the menu. An override that reads
            // _ContextMenuChart would re-enter the Lazy and throw InvalidOperationException.
            OnChartContextMenuCreated();

            return contextMenu;
        }
        
        /// <summary>
        /// Overridable hook with an empty body here. It receives no argument, so an override cannot
        /// reach the new menu through it.
        /// </summary>
        protected virtual void OnChartContextMenuCreated() { }
        
        private void InitComponents()
        {
            // Exceptions are caught here, so the constructor still goes on to load defaults even
            // when building the toolbars fails.
            try
            {
                // The chart control is hosted inside chartPanel; it must be parented before the toolbars
                // are built around it.
                this.tickerChartControl.Parent = this.chartPanel;
                // The back color is taken from the current theme each time a screen is
                // constructed.
                this.BackColor = ObtaRia.Main.CurrentTheme.MainForm_BackColor;

                // Right-to-left layout is set before the toolbars are built, so they are created
                // under the final layout direction.
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }

                // The auto-hide toolbar is built before the other toolbars.
                BuildAutoHideToolbar();
                BuildToolbars();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion
    }
}
