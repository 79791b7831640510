/*
 * Shows one company symbol as a vertical stack of widget controls: details, notes, price summary,
 * bid/ask, price range, chart, grid, market depth, key stats and financials. These sit inside a
 * scrolling panel under an auto-hide toolbar. The toolbar menu and the context menu toggle the
 * widgets through a single clsDetailedQuoteProperties object, which is also what gets saved,
 * cloned and edited in the properties dialog. The constructor registers the screen with the
 * quotes, market depth, generic column service and, when authorized, the alerts, smart orders and
 * announcements services; the Disposed handler unregisters it. Setting CompanySymbol runs
 * UpdateChartData, which clears every widget, binds the new company and asks the services to
 * re-read what this screen subscribes to. Incoming quote and market depth pushes are filtered by
 * symbol before they reach the widgets, and UpdateControlsLocation re-stacks the visible widgets
 * after each change.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.MarketDepth;
using Common.ServerLogger;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Notes;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.MarketDepth;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.DetailedQuote;
using TickerChartLive.Views.Controls.Trading.Common.TradingCompanySummaryControl;
using TickerChartLive.Views.Screens.Chart;

using TickerChartLive.Views.Screens.DetailedQuote;
using TickerChartLive.Views.Screens.FinancialStatements.FinancialData;
using TickerChartLive.Views.Dailogs.DetailedQuote;
using TickerChartLive.Views.Screens.MarketDepth;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using ObtaRia;

using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Views.Screens.CompanyTrades;

#endregion

namespace TickerChartLive.Views.Screens.DetailedQuote
{
    public partial class DetailedQuoteScreen : TCDockContent, IScreen, IContextMenuInfo, IQuotesSubscriber, IAlertsListeners, ISmartOrdersListeners, IAnnouncementsSubsrciber, IGenericColumnListener, IMarketDepthSubscriber
    {
        private Container components;// Required by the Windows Form Designer
        
        /// <summary>
        /// Empty until a company is chosen; the constructor sets it to "". While it is empty the
        /// context menu refuses to open, QuoteSymbols returns an empty set and UpdateChartData
        /// returns at once.
        /// </summary>
        private string _companySymbol;
        /// <summary>
        /// The single properties object behind the screen. The IsXShown properties read and write
        /// its flags, and the grid and key stats controls are handed this same instance.
        /// SetProperties replaces it wholesale, and GetProperties refreshes it before it is saved
        /// or cloned.
        /// </summary>
        private clsDetailedQuoteProperties _detailedQuoteProperties;
        /// <summary>
        /// When true, several widgets are built with false, and the context menu hides its
        /// open-in-screen item and separator.
        /// </summary>
        private bool _IsOwnerChartCenter;
        private CustomAutoHideToolbar _CustomAutoHideToolBar;
        private CustomPanel _PnlMain;
        private DetailedQuoteCompanyDetailsControl _CompanyDetailsControl;
        private DetailedQuoteCompanyAddNotesControl _CompanyAddNotesControl;
        private DetailedQuoteCompanyPriceSummaryControl _CompanyPriceSummary;
        private DetailedQuoteCompanyBidAskControl _CompanyBidAskDetails;
        private DetailedQuoteCompanyPriceRangeControl _CompanyPriceRangeDetails;
        private DetailedQuoteChartControl _CompanyChartControl;
        private TradingCompanySummaryMarketDepthControl _CompanyMarketDepth;
        private DetailedQuoteGridControl _CompanyGridControl;
        private DetailedQuoteCompanyFinancialIndicatorsControl _CompanyFinancialIndicatorsControl;
        private DetailedQuoteCompanyFinancialsControl _CompanyFinancialsControl;

        /// <summary>
        /// Assigned as the screen's ContextMenuStrip in BuildContextMenu and also shown on request
        /// from the details control.
        /// </summary>
        private ContextMenuSymbolControl _ContextMenuSymbol;
        private FlatContextMenuSubItem _ContextMenu_WidgetNotes;
        private FlatContextMenuSubItem _ContextMenu_WidgetBidAsk;
        private FlatContextMenuSubItem _ContextMenu_WidgetPriceRange;
        private FlatContextMenuSubItem _ContextMenu_WidgetChart;
        private FlatContextMenuSubItem _ContextMenu_WidgetGrid;
        private FlatContextMenuSubItem _ContextMenu_WidgetKeyStats;
        private FlatContextMenuSubItem _ContextMenu_WidgetFinancials;
        private FlatContextMenuSubItem _ContextMenu_WidgetMarketDepth;
        private FlatContextMenuSubItem _ContextMenu_Properties;

        /// <summary>
        /// Settings drop-down on the toolbar. Each sub item's Ticked state mirrors the matching
        /// visibility flag, because the Handle...VisiblityState methods set it and the click
        /// handlers invert it.
        /// </summary>
        private FlatAutoHideToolbarItem _ToolbarItem_OptionsList;
        private FlatToolbarSubItem _ToolbarItem_OptionNotes;
        private FlatToolbarSubItem _ToolbarItem_OptionBidAsk;
        private FlatToolbarSubItem _ToolbarItem_OptionPriceRange;
        private FlatToolbarSubItem _ToolbarItem_OptionChart;
        private FlatToolbarSubItem _ToolbarItem_OptionMarketDepth;
        private FlatToolbarSubItem _ToolbarItem_OptionGrid;
        private FlatToolbarSubItem _ToolbarItem_OptionKeyStats;
        private FlatToolbarSubItem _ToolbarItem_OptionFinancails;
        private FlatToolbarSubItem _ToolbarItem_Properties;

        /// <summary>
        /// Created in InitFlatToolbar. The CompanySymbol setter calls into it, so CompanySymbol
        /// must not be assigned before InitFlatToolbar has run.
        /// </summary>
        public CustomAutoCompleteTextBoxControl AutoCompleteTextBox;
        public FlatAutoHideToolbarSeprator AutoCompleteSeprator;
        private clsRequestInfo _ChartOnlyUpdatesInfo;

        /// <summary>
        /// Holds the last grid height seen, so that CompanyGridControl_SizeChanged re-stacks only
        /// when the height changes and ignores width-only resizes.
        /// _height_LastFinancialControlHeight plays the same role for the key stats control.
        /// </summary>
        private int _height_LastGridControlHeight;
        private int _height_LastFinancialControlHeight;

        /// <summary>
        /// HandleQuoteMessage locks on this, so two batches of quote messages are never applied to
        /// the widgets at the same time.
        /// </summary>
        private object _QuoteMessageHandlingLocker;

        /// <summary>
        /// Replaced by a fresh instance for the current symbol on every market depth push.
        /// </summary>
        private TradingRealTimeData _TradingRealTimeData;

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region VisualPart
        /// <summary>
        /// Sets the initial client size and title, and hooks Disposed so the screen leaves every
        /// service it registered with.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // MDI_Child_DetailedQuote
            // 
            ClientSize = new Size(820, 520);
            Name = ("MDI_Child_DetailedQuote");
            ShowInTaskbar = false;
            Text = ("Detailed Quote");
            Disposed += MDI_Child_DetailedQuote_Disposed;
            ResumeLayout(false);
        }

        /// <summary>
        /// Result of the getter is used to compare whether the current screen already in dock manager.
        /// </summary>
        public override ScreenType Type
        {
            // The docking service compares this value to find screens of the same kind and to
            // enforce the limit on how many can be open.
            get { return ScreenType.DetailedQuote; }
        }

        public override Size DefaultSize
        {
            get { return new Size(370, 750); }
        }

        /// <summary>
        /// The screen is not bound to a watchlist, so there is no ID to report.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        /// <summary>
        /// Both checks must pass. The user needs the OpenDetailedQuote feature, and the number of
        /// open screens of this Type must not already exceed the maximum.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.OpenDetailedQuote))
                {
                    return false; //Cannot open the screen if the user is not authorized to open it
                }
                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Enable/Disable Notes Showing
        /// </summary>
        public bool IsNoteShown
        {
            get { return _detailedQuoteProperties.IsNoteShown; }
            // Each visibility setter follows the same pattern: store the flag in the shared
            // properties, then sync the toolbar tick, the widget's Visible state and the stacked
            // layout.
            set
            {
                _detailedQuoteProperties.IsNoteShown = value;
                HandleNotesVisiblityState();
            }
        }

        /// <summary>
        /// Enable/Disable Bid Ask Showing
        /// </summary>
        public bool IsBidAskShown
        {
            get { return _detailedQuoteProperties.IsBidAskShown; }
            set
            {
                _detailedQuoteProperties.IsBidAskShown = value;
                HandleBidAskVisiblityState();
            }
        }

        /// <summary>
        /// Enable/Disable Price Range Showing
        /// </summary>
        public bool IsPriceRangeShown
        {
            get { return _detailedQuoteProperties.IsPriceRangeShown; }
            set
            {
                _detailedQuoteProperties.IsPriceRangeShown = value;
                HandlePriceRangeVisiblityState();
            }
        }

        /// <summary>
        /// Enable/Disable Chart Showing
        /// </summary>
        public bool IsChartShown
        {
            get { return _detailedQuoteProperties.IsChartShown; }
            set
            {
                _detailedQuoteProperties.IsChartShown = value;
                HandleChartVisiblityState();
            }
        }

        /// <summary>
        /// Enable/Disable Grid Showing
        /// </summary>
        public bool IsGridShown
        {
            get { return _detailedQuoteProperties.IsGridShown; }
            set
            {
                _detailedQuoteProperties.IsGridShown = value;
                HandleGridVisiblityState();
            }
        }

        /// <summary>
        /// Enable/Disable Key Stats Showing
        /// </summary>
        public bool IsKeyStatsShown
        {
            // Key stats are stored under the IsRatiosShown flag of the properties.
            get { return _detailedQuoteProperties.IsRatiosShown; }
            set
            {
                _detailedQuoteProperties.IsRatiosShown = value;
                HandleKeyStatsVisiblityState();
            }
        }

        /// <summary>
        /// Enable/Disable IsFinancials Showing
        /// </summary>
        public bool IsFinancialsShown
        {
            get { return _detailedQuoteProperties.IsFinancialsShown; }
            set
            {
                _detailedQuoteProperties.IsFinancialsShown = value;
                HandleFinancialsVisiblityState();
            }
        }

        /// <summary>
        /// Enable/Disable Market Depth Showing
        /// </summary>
        public bool IsMarketDepthShown
        {
            get { return _detailedQuoteProperties.IsMarketDepthShown; }
            set
            {
                // The old value is captured before it is overwritten, so market depth is wired
                // only on an off-to-on change while a symbol is set. For example, false→true with
                // symbol set subscribes; true→true, or false→true with no symbol, does not.
                // Turning the widget off only hides it.
                bool wasShown = _detailedQuoteProperties.IsMarketDepthShown;
                _detailedQuoteProperties.IsMarketDepthShown = value;
                HandleMarketDepthVisiblityState();
                if (value && !wasShown && !string.IsNullOrEmpty(_companySymbol))
                {
                    CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(_companySymbol);
                    if (companyInfo != null)
                    {
                        WireMarketDepth(companyInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Authorization is checked per market using the company's market abbreviation. When
        /// authorized, the saved ShowMarketDepth choice decides whether the detailed view is
        /// expanded, and that handler also re-stacks. When not authorized, the detailed view is
        /// forced open and the panel is re-stacked. Either way, the market depth service is told
        /// that this subscriber's topics changed, so it re-reads MarketDepthSymbol and
        /// MarketDepthType.
        /// </summary>
        private void WireMarketDepth(CompanyRowInfo companyInfo)
        {
            _CompanyMarketDepth.IsAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.MarketDepth, companyInfo.Market.Abrv);
            if (_CompanyMarketDepth.IsAuthorized)
            {
                CompanySummaryMarketDepthControl_ExtraMarketDepthVisiblityChanged(_detailedQuoteProperties.ShowMarketDepth);
            }
            else
            {
                _CompanyMarketDepth.ShowDetailedMarketDepth();
                UpdateControlsLocation();
            }
            MarketDepthTopicService.Instance.SubscribedTopicsUpdated(this);
        }

        /// <summary>
        /// Every Handle...VisiblityState method ends in UpdateControlsLocation, so showing or
        /// hiding any widget closes or opens its gap in the stack at once.
        /// </summary>
        private void HandleNotesVisiblityState()
        {
            _ToolbarItem_OptionNotes.Ticked = IsNoteShown;
            _CompanyAddNotesControl.Visible = IsNoteShown;
            UpdateControlsLocation();
        }

        private void HandleBidAskVisiblityState()
        {
            _ToolbarItem_OptionBidAsk.Ticked = IsBidAskShown;
            _CompanyBidAskDetails.Visible = IsBidAskShown;
            UpdateControlsLocation();
        }

        private void HandlePriceRangeVisiblityState()
        {
            _ToolbarItem_OptionPriceRange.Ticked = IsPriceRangeShown;
            _CompanyPriceRangeDetails.Visible = IsPriceRangeShown;
            UpdateControlsLocation();
        }

        private void HandleChartVisiblityState()
        {
            _ToolbarItem_OptionChart.Ticked = IsChartShown;
            _CompanyChartControl.Visible = IsChartShown;
            UpdateControlsLocation();
        }

        private void HandleGridVisiblityState()
        {
            _ToolbarItem_OptionGrid.Ticked = IsGridShown;
            _CompanyGridControl.Visible = IsGridShown;
            UpdateControlsLocation();
        }

        private void HandleKeyStatsVisiblityState()
        {
            _ToolbarItem_OptionKeyStats.Ticked = IsKeyStatsShown;
            _CompanyFinancialIndicatorsControl.Visible = IsKeyStatsShown;
            UpdateControlsLocation();
        }

        private void HandleFinancialsVisiblityState()
        {
            _ToolbarItem_OptionFinancails.Ticked = IsFinancialsShown;
            _CompanyFinancialsControl.Visible = IsFinancialsShown;
            UpdateControlsLocation();
        }

        private void HandleMarketDepthVisiblityState()
        {
            _ToolbarItem_OptionMarketDepth.Ticked = IsMarketDepthShown;
            _CompanyMarketDepth.Visible = IsMarketDepthShown;
            UpdateControlsLocation();
        }

        /// <summary>
        /// Re-applies all eight visibility flags to the toolbar ticks and widgets. It needs the
        /// toolbar sub items, so it can only run after InitFlatToolbar has created them. It
        /// re-stacks once per widget.
        /// </summary>
        private void ApplyToolBarNeededProperties()
        {
            HandleNotesVisiblityState();
            HandleBidAskVisiblityState();
            HandlePriceRangeVisiblityState();
            HandleChartVisiblityState();
            HandleGridVisiblityState();
            HandleKeyStatsVisiblityState();
            HandleFinancialsVisiblityState();
            HandleMarketDepthVisiblityState();
        }

        /// <summary>
        /// The last change-point text applied. It is null or empty until the first quote after a
        /// symbol change, because UpdateChartData assigns null through the setter.
        /// </summary>
        private string _CurrentCompanyChange;
        private string CurrentCompanyChange
        {
            // Chart data is fetched or cleared only when the change moves into or out of "0".
            // Traces: from unset to "0.25" fetches, and from unset to "0" clears. From "0" to
            // "0.10" fetches, and from "0.10" to "0" clears. From "0.10" to "0.20", or from "0" to
            // "0", does nothing.
            set
            {
                if (String.IsNullOrEmpty(_CurrentCompanyChange))
                {
                    if (value != "0")
                    {
                        _CompanyChartControl.SubscribeAndGetChartData();
                    }
                    else
                    {
                        _CompanyChartControl.SubscribeAndClearChartData();
                    }
                }
                else
                {
                    bool shouldGetChartData = _CurrentCompanyChange == "0" && value != "0";
                    bool shouldClearChartData = _CurrentCompanyChange != "0" && value == "0";
                    if (shouldGetChartData)
                    {
                        _CompanyChartControl.SubscribeAndGetChartData();
                    }
                    if (shouldClearChartData)
                    {
                        _CompanyChartControl.SubscribeAndClearChartData();
                    }
                }
                _CurrentCompanyChange = value;
                // A change of exactly zero counts as up for the chart's colouring.
                _CompanyChartControl.IsUp(value.ToDouble_WithHandlingSpecificValues() >= 0);
                _CompanyPriceSummary.Change = _CurrentCompanyChange;
            }
        }

        public string CompanySymbol
        {
            // Assigning the symbol already held does nothing, so to reload the same company
            // UpdateChartData must be called directly, as Reset does. A new symbol updates the
            // search box first, then reloads every widget.
            set
            {
                if (_companySymbol != value)
                {
                    _companySymbol = value;
                    AutoCompleteTextBox.SetSelectedItem(value);
                    UpdateChartData(value);
                }
            }
            get { return _companySymbol; }
        }

        protected override string GetPersistString()
        {
            // The persist string is the screen's type name followed by its WindowGUID, which lets
            // a saved layout be matched back to this window.
            return GetType() + ",WindowGUID=" + WindowGUID;
        }

        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            // A non-empty custom title is used as it stands. Otherwise the title is built from the
            // company's info plus a translated suffix in parentheses.
            CompanyWindowTitleInfo windowTitleInfo = new CompanyWindowTitleInfo();
            windowTitleInfo.Title = new WindowTitleTextItem(base.CustomTitle);
            if (String.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
                windowTitleInfo.TitleEndExtraParams.Add(new WindowTitleTextItem("(" + TcTextTranslation.ArabizingFormText("Detailed Quote", 1) + " - " + TcTextTranslation.ArabizingFormText("Arabic", 0) + ")"));
            }
            return windowTitleInfo;
        }

        /// <summary>
        /// Get - Set the properties
        /// </summary>
        public clsProperties Properties
        {
            // The getter refreshes the shared object and returns that same instance, not a copy,
            // so CloneScreen clones it before handing it to another screen. The setter requires a
            // clsDetailedQuoteProperties instance and otherwise throws on the cast.
            get { return GetProperties(); }
            set { SetProperties((clsDetailedQuoteProperties)value); }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Copies the live window state into the shared object: GUID, title, tab settings, symbol,
        /// auto-link colour and the grid's column choices. This makes the returned object current
        /// for saving.
        /// </summary>
        private clsDetailedQuoteProperties GetProperties()
        {
            _detailedQuoteProperties.WindowGUID = WindowGUID;

            _detailedQuoteProperties.Title = base.CustomTitle;
            GetTabProperties(_detailedQuoteProperties);
            _detailedQuoteProperties.Symbol = CompanySymbol;
            _detailedQuoteProperties.AutoLink = AutoLink;
            _detailedQuoteProperties.IsExtraFieldsShown = _CompanyGridControl.Properties.IsExtraFieldsShown;
            _detailedQuoteProperties.EssentialColumns = _CompanyGridControl.Properties.EssentialColumns;
            _detailedQuoteProperties.IsFinancialIndicatorsExtraFieldsShown = _CompanyGridControl.Properties.IsFinancialIndicatorsExtraFieldsShown;

            return _detailedQuoteProperties;
        }

        private void SetProperties(clsDetailedQuoteProperties properties)
        {
            // The order matters. The grid, key stats and market depth type are given the new
            // properties before CompanySymbol triggers UpdateChartData. That reload then
            // subscribes with the restored columns and depth type.
            _detailedQuoteProperties = properties;
            base.CustomTitle = _detailedQuoteProperties.Title;
            AutoLink = _detailedQuoteProperties.AutoLink;
            SetTabProperties(_detailedQuoteProperties);
            _CompanyGridControl.Properties = _detailedQuoteProperties;
            _CompanyFinancialIndicatorsControl.Properties = _detailedQuoteProperties;
            _CompanyMarketDepth.SetSelectedMarketDepthType(_detailedQuoteProperties.MarketDepthType);
            if (_detailedQuoteProperties.ShowMarketDepth)
            {
                _CompanyMarketDepth.ShowDetailedMarketDepth();
            }
            else
            {
                _CompanyMarketDepth.HideDetailedMarketDepth();
            }
            // If the restored symbol equals the current one, the setter does nothing. The search
            // box is still synced on the next line.
            CompanySymbol = _detailedQuoteProperties.Symbol;
            AutoCompleteTextBox.SetSelectedItem(_detailedQuoteProperties.Symbol);
            // Runs last so the toolbar ticks and widget visibility match the restored flags.
            ApplyToolBarNeededProperties();
        }
        #endregion Properties

        #region mdi_Child_DetailedQuote()
        /// <summary>
        /// The construction steps run in a needed order. Default properties are read first, because
        /// InitFlatToolbar applies their flags through ApplyToolBarNeededProperties, which also
        /// needs the toolbar items that method creates. Registration with the services happens
        /// while the symbol is still "", so the first subscription covers no symbol.
        /// </summary>
        public DetailedQuoteScreen(bool isOwnerChartCenter)
        {
            _companySymbol = "";
            AutoCompleteSeprator = new FlatAutoHideToolbarSeprator();
            _IsOwnerChartCenter = isOwnerChartCenter;
            _QuoteMessageHandlingLocker = new object();
            BackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;
            _detailedQuoteProperties = (clsDetailedQuoteProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsDetailedQuoteProperties));
            InitializeComponent();

            InitDesigner();

            QuotesTopicService.Instance.RegisterSubscriber(this);

            MarketDepthTopicService.Instance.RegisterSubscriber(this);


            // Registration with the alerts, smart orders and announcements services depends on
            // authorization, and the Disposed handler repeats the same checks when unregistering.
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
            {
                AlertsService.Instance.RegisterAlertsListenerScreen(this);
            }
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrders))
            {
                SmartOrdersService.Instance.RegisterSmartOrdersListenerScreen(this);
            }
            GenericColumnHandler.Instance.RegisterListener(this);
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Announcements))
            {
                AnnouncementsService.Instance.RegisterSubscriber(this);
            }
            SetControlsText();
            // Runs after InitDesigner because it moves the controls that method placed inside
            // _PnlMain.
            UpdateLayout();

            _CompanyGridControl.Properties = _detailedQuoteProperties;
            _CompanyFinancialIndicatorsControl.Properties = _detailedQuoteProperties;
            _CompanyMarketDepth.SetSelectedMarketDepthType(_detailedQuoteProperties.MarketDepthType);
            InitFlatToolbar();
            base.Toolbar = _CustomAutoHideToolBar;
            BuildContextMenu();
            DockStateChanged += DetailedQuoteScreen_DockStateChanged;
            Layout += DetailedQuoteScreen_Layout;
        }

        public DetailedQuoteScreen()
            : this(false)
        {
        }
        #endregion mdi_Child_DetailedQuote()

        #region Init Controls
        /// <summary>
        /// Builds every widget and puts it in the panel. The sizes come from the form's current
        /// Width and the positions are only a starting point, because UpdateControlsLocation later
        /// re-stacks the controls in _PnlMain.Controls order.
        /// </summary>
        private void InitDesigner()
        {
            _CustomAutoHideToolBar = new CustomAutoHideToolbar();
            _PnlMain = new CustomPanel();
            _CompanyDetailsControl = new DetailedQuoteCompanyDetailsControl(!_IsOwnerChartCenter);
            _CompanyAddNotesControl = new DetailedQuoteCompanyAddNotesControl();
            _CompanyPriceSummary = new DetailedQuoteCompanyPriceSummaryControl(!_IsOwnerChartCenter);
            _CompanyBidAskDetails = new DetailedQuoteCompanyBidAskControl(!_IsOwnerChartCenter);
            _CompanyPriceRangeDetails = new DetailedQuoteCompanyPriceRangeControl();
            _CompanyChartControl = new DetailedQuoteChartControl(!_IsOwnerChartCenter);
            _CompanyMarketDepth = new TradingCompanySummaryMarketDepthControl();
            _CompanyGridControl = new DetailedQuoteGridControl();
            _CompanyFinancialIndicatorsControl = new DetailedQuoteCompanyFinancialIndicatorsControl(!_IsOwnerChartCenter);
            _CompanyFinancialsControl = new DetailedQuoteCompanyFinancialsControl();
            _PnlMain.SuspendLayout();
            _CompanyDetailsControl.SuspendLayout();
            _CompanyPriceSummary.SuspendLayout();
            SuspendLayout();

            // PanelAutoHideToolbar
            _CustomAutoHideToolBar.Dock = DockStyle.Top;
            _CustomAutoHideToolBar.Location = new Point(0, 0);
            _CustomAutoHideToolBar.Padding = new Padding(5);
            _CustomAutoHideToolBar.Size = new Size(794, 30);
            _CustomAutoHideToolBar.TabStop = true;

            // PanelMain
            _PnlMain.Dock = DockStyle.Fill;
            _PnlMain.BackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;
            _PnlMain.SizeChanged += PnlMain_SizeChanged;

            // PanelCompanyDetailsControl
            _CompanyDetailsControl.BackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;
            // Widths are set again by PnlMain_SizeChanged once the panel has its real size. Each
            // widget keeps its own offset from the panel width there.
            _CompanyDetailsControl.Width = Width - 10;
            _CompanyDetailsControl.Location = new Point(5, 10);
            _CompanyDetailsControl.ContextMenuRequests += CompanyDetailsControl_ContextMenuRequests;

            // PanelCompanyAddNotes
            _CompanyAddNotesControl.BackColor = ObtaRia.Main.CurrentTheme.Community_AnalysisTicket_BackColor;
            _CompanyAddNotesControl.Width = Width - 10;
            _CompanyAddNotesControl.Location = new Point(5, _CompanyDetailsControl.Bottom + 5);

            // PanelCompanyPriceSummary
            _CompanyPriceSummary.BackColor = Color.Transparent;
            _CompanyPriceSummary.Width = Width - 10;
            _CompanyPriceSummary.Location = new Point(5, _CompanyAddNotesControl.Bottom + 10);
            _CompanyPriceSummary.OpenDetailedOwnerRequested += CompanyPriceSummary_OpenContentDeatilsRequested;

            // PanelCompanyBidAskDetails
            _CompanyBidAskDetails.BackColor = Color.Transparent;
            _CompanyBidAskDetails.Width = Width - 10;
            _CompanyBidAskDetails.Location = new Point(0, _CompanyPriceSummary.Bottom);
            _CompanyBidAskDetails.OpenDetailedOwnerRequested += CompanyBidAskDetails_OpenDetailedOwnerRequested;

            // PanelCompanyPriceRangeDetails
            _CompanyPriceRangeDetails.BackColor = Color.Transparent;
            _CompanyPriceRangeDetails.Width = Width - 8;
            _CompanyPriceRangeDetails.Location = new Point(5, _CompanyBidAskDetails.Bottom + 10);

            // _CompanyChartControl
            _CompanyChartControl.BackColor = Color.Transparent;
            _CompanyChartControl.Size = new Size(Width - 10, 100);
            _CompanyChartControl.Location = new Point(5, _CompanyPriceRangeDetails.Bottom + 10);
            // The chart gets its real symbol in UpdateChartData once a company is found.
            _CompanyChartControl.CompanySymbol = "";
            _CompanyChartControl.OpenDetailedOwnerRequested += CompanyChartControl_OpenChartRequested;

            // _CompanyGridControl
            _CompanyGridControl.Size = new Size(Width - 10, 100);
            _CompanyGridControl.Location = new Point(5, _CompanyMarketDepth.Bottom + 20);
            _CompanyGridControl.SizeChanged += CompanyGridControl_SizeChanged;
            _CompanyGridControl.DetailedFieldsChanged += CompanyGridControl_DetailedFieldsChanged;

            // _CompanyMarketDepth
            _CompanyMarketDepth.BackColor = Color.Transparent;
            _CompanyMarketDepth.Size = new Size(Width - 10, 88);
            _CompanyMarketDepth.Location = new Point(5, _CompanyGridControl.Bottom + 30);
            _CompanyMarketDepth.MarketDepthTypeChanged += CompanySummaryMarketDepthControl_MarketDepthTypeChanged;
            _CompanyMarketDepth.ExtraMarketDepthVisiblityChanged += CompanySummaryMarketDepthControl_ExtraMarketDepthVisiblityChanged;

            // _CompanyFinancialIndicatorsControl
            _CompanyFinancialIndicatorsControl.BackColor = Color.Transparent;
            _CompanyFinancialIndicatorsControl.Size = new Size(Width - 10, 50);
            _CompanyFinancialIndicatorsControl.Location = new Point(5, _CompanyMarketDepth.Bottom + 20);
            _CompanyFinancialIndicatorsControl.SizeChanged += CompanyFinancialIndicatorsControl_SizeChanged;
            _CompanyFinancialIndicatorsControl.FinancialIndicatorsChanged += CompanyFinancialIndicatorsControl_FinancialIndicatorsChanged;
            _CompanyFinancialIndicatorsControl.OpenDetailedOwnerRequested += CompanyFinacialIndicatorsControl_OpenContentDetailsRequested;

            // _CompanyFinancialsControl
            _CompanyFinancialsControl.BackColor = ObtaRia.Main.CurrentTheme.DetailedQuote_Chart_BackColor;
            _CompanyFinancialsControl.Size = new Size(Width - 10, 220);
            _CompanyFinancialsControl.Location = new Point(5, _CompanyFinancialIndicatorsControl.Bottom + 20);


            // The order of these Add calls is the top-to-bottom order UpdateControlsLocation uses:
            // details, notes, price summary, bid/ask, price range, chart, grid, market depth, key
            // stats, financials.
            _PnlMain.Controls.Add(_CompanyDetailsControl);
            _PnlMain.Controls.Add(_CompanyAddNotesControl);
            _PnlMain.Controls.Add(_CompanyPriceSummary);
            _PnlMain.Controls.Add(_CompanyBidAskDetails);
            _PnlMain.Controls.Add(_CompanyPriceRangeDetails);
            _PnlMain.Controls.Add(_CompanyChartControl);
            _PnlMain.Controls.Add(_CompanyGridControl);
            _PnlMain.Controls.Add(_CompanyMarketDepth);
            _PnlMain.Controls.Add(_CompanyFinancialIndicatorsControl);
            _PnlMain.Controls.Add(_CompanyFinancialsControl);
            // Adding the fill panel before the top-docked toolbar lets WinForms dock the toolbar
            // first. The panel then fills the space under it.
            Controls.Add(_PnlMain);
            Controls.Add(_CustomAutoHideToolBar);
            _CompanyDetailsControl.ResumeLayout(true);
            _CompanyPriceSummary.ResumeLayout(true);
            _PnlMain.ResumeLayout(true);
            ResumeLayout(true);
        }
        #endregion Init Controls

        #region SetControlsText
        private void SetControlsText()
        {
            // Only the window text is translated here. Widget and menu captions are translated
            // where they are built.
            Text = TcTextTranslation.ArabizingFormText("Detailed Quote", 0);
        }
        /// <summary>
        /// Does nothing unless GlobalFlags.IsArabic is set. It then switches the form to
        /// right-to-left and mirrors each panel child horizontally with newX = panelWidth −
        /// controlWidth − oldX. For example, a 100-wide control at X 5 in a 300-wide panel moves to
        /// X 195.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            RightToLeft = RightToLeft.Yes;
            foreach (Control component in _PnlMain.Controls)
            {
                component.Location = new Point(_PnlMain.Width - component.Size.Width - component.Location.X, component.Location.Y);
            }
        }
        #endregion Init Controls

        #region Build Context Menu
        /// <summary>
        /// Builds the symbol context menu: the company name and open-in-screen items, one toggle
        /// per widget, a separator, then Properties. Each widget item flips its flag through the
        /// matching IsXShown property. Tick images are set later, in ContextMenu_Opening.
        /// </summary>
        private void BuildContextMenu()
        {
            _ContextMenuSymbol = new ContextMenuSymbolControl(175, this);
            _ContextMenuSymbol.Opening += ContextMenu_Opening;

            ContextMenuStrip = _ContextMenuSymbol;

            _ContextMenuSymbol.AddItem_CompanyNameItem();
            _ContextMenuSymbol.AddItem_OpenInScreenItem();

            _ContextMenu_WidgetNotes = new FlatContextMenuSubItem();
            _ContextMenu_WidgetNotes.ItemText = TcTextTranslation.ArabizingFormText("Notes Widget", 26);
            _ContextMenu_WidgetNotes.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _ContextMenu_WidgetNotes.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _ContextMenu_WidgetNotes.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _ContextMenu_WidgetNotes.Click += ContextMenu_WidgetNotes_Clicked;
            _ContextMenuSymbol.MenuItems.Add(_ContextMenu_WidgetNotes);

            _ContextMenu_WidgetBidAsk = new FlatContextMenuSubItem();
            _ContextMenu_WidgetBidAsk.ItemText = TcTextTranslation.ArabizingFormText("Bid/Ask Widget", 27);
            _ContextMenu_WidgetBidAsk.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _ContextMenu_WidgetBidAsk.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _ContextMenu_WidgetBidAsk.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _ContextMenu_WidgetBidAsk.Click += ContextMenu_WidgetBidAsk_Clicked;
            _ContextMenuSymbol.MenuItems.Add(_ContextMenu_WidgetBidAsk);

            _ContextMenu_WidgetPriceRange = new FlatContextMenuSubItem();
            _ContextMenu_WidgetPriceRange.ItemText = TcTextTranslation.ArabizingFormText("Price Range Widget", 28);
            _ContextMenu_WidgetPriceRange.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _ContextMenu_WidgetPriceRange.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _ContextMenu_WidgetPriceRange.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _ContextMenu_WidgetPriceRange.Click += ContextMenu_WidgetPriceRange_Clicked;
            _ContextMenuSymbol.MenuItems.Add(_ContextMenu_WidgetPriceRange);

            _ContextMenu_WidgetChart = new FlatContextMenuSubItem();
            _ContextMenu_WidgetChart.ItemText = TcTextTranslation.ArabizingFormText("Chart Widget", 29);
            _ContextMenu_WidgetChart.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _ContextMenu_WidgetChart.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _ContextMenu_WidgetChart.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _ContextMenu_WidgetChart.Click += ContextMenu_WidgetChart_Clicked;
            _ContextMenuSymbol.MenuItems.Add(_ContextMenu_WidgetChart);

            _ContextMenu_WidgetMarketDepth = new FlatContextMenuSubItem();
            _ContextMenu_WidgetMarketDepth.ItemText = TcTextTranslation.ArabizingFormText("Market Depth Widget", 35);
            _ContextMenu_WidgetMarketDepth.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _ContextMenu_WidgetMarketDepth.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _ContextMenu_WidgetMarketDepth.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _ContextMenu_WidgetMarketDepth.Click += _ContextMenu_WidgetMarketDepth_Clicked;
            _ContextMenuSymbol.MenuItems.Add(_ContextMenu_WidgetMarketDepth);

            _ContextMenu_WidgetGrid = new FlatContextMenuSubItem();
            _ContextMenu_WidgetGrid.ItemText = TcTextTranslation.ArabizingFormText("Grid Widget", 32);
            _ContextMenu_WidgetGrid.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _ContextMenu_WidgetGrid.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _ContextMenu_WidgetGrid.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _ContextMenu_WidgetGrid.Click += ContextMenu_WidgetGrid_Clicked;
            _ContextMenuSymbol.MenuItems.Add(_ContextMenu_WidgetGrid);

            _ContextMenu_WidgetKeyStats = new FlatContextMenuSubItem();
            _ContextMenu_WidgetKeyStats.ItemText = TcTextTranslation.ArabizingFormText("Key Stats Widget", 30);
            _ContextMenu_WidgetKeyStats.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _ContextMenu_WidgetKeyStats.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _ContextMenu_WidgetKeyStats.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _ContextMenu_WidgetKeyStats.Click += ContextMenu_WidgetKeyStats_Clicked;
            _ContextMenuSymbol.MenuItems.Add(_ContextMenu_WidgetKeyStats);

            _ContextMenu_WidgetFinancials = new FlatContextMenuSubItem();
            _ContextMenu_WidgetFinancials.ItemText = TcTextTranslation.ArabizingFormText("Financials Widget", 31);
            _ContextMenu_WidgetFinancials.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _ContextMenu_WidgetFinancials.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _ContextMenu_WidgetFinancials.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _ContextMenu_WidgetFinancials.Click += ContextMenu_WidgetFinancials_Clicked;
            _ContextMenuSymbol.MenuItems.Add(_ContextMenu_WidgetFinancials);


            _ContextMenuSymbol.MenuItems.Add(new FlatMenuStripSeparator());


            _ContextMenu_Properties = new FlatContextMenuSubItem();
            _ContextMenu_Properties.ItemText = TcTextTranslation.ArabizingFormText("Properties", 12);
            _ContextMenu_Properties.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _ContextMenu_Properties.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            _ContextMenu_Properties.ItemImage = ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage;
            _ContextMenu_Properties.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _ContextMenu_Properties.Click += Properties_Click;
            _ContextMenuSymbol.MenuItems.Add(_ContextMenu_Properties);
        }

        private void ContextMenu_WidgetNotes_Clicked(object sender, EventArgs e)
        {
            // The context menu toggles from the stored flag, while the toolbar handlers toggle
            // from the item's Ticked state. Both agree because every visibility setter keeps
            // Ticked in sync.
            IsNoteShown = !IsNoteShown;
        }

        private void ContextMenu_WidgetBidAsk_Clicked(object sender, EventArgs e)
        {
            IsBidAskShown = !IsBidAskShown;
        }

        private void ContextMenu_WidgetPriceRange_Clicked(object sender, EventArgs e)
        {
            IsPriceRangeShown = !IsPriceRangeShown;
        }

        private void ContextMenu_WidgetChart_Clicked(object sender, EventArgs e)
        {
            IsChartShown = !IsChartShown;
        }

        private void ContextMenu_WidgetGrid_Clicked(object sender, EventArgs e)
        {
            IsGridShown = !IsGridShown;
        }

        private void ContextMenu_WidgetKeyStats_Clicked(object sender, EventArgs e)
        {
            IsKeyStatsShown = !IsKeyStatsShown;
        }

        private void ContextMenu_WidgetFinancials_Clicked(object sender, EventArgs e)
        {
            IsFinancialsShown = !IsFinancialsShown;
        }

        private void _ContextMenu_WidgetMarketDepth_Clicked(object sender, EventArgs e)
        {
            IsMarketDepthShown = !IsMarketDepthShown;
        }

        /// <summary>
        /// The menu is cancelled when no symbol is set. Otherwise the tick images are rebuilt on
        /// every opening, because the flags can change meanwhile from the toolbar or the properties
        /// dialog. The open-in-screen entry is hidden when _IsOwnerChartCenter is true.
        /// </summary>
        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (String.IsNullOrEmpty(CompanySymbol))
            {
                e.Cancel = true;
                return;
            }
            _ContextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = !_IsOwnerChartCenter;
            _ContextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = !_IsOwnerChartCenter;
            _ContextMenu_WidgetNotes.ItemImage = IsNoteShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            _ContextMenu_WidgetNotes.ItemHoverImage = IsNoteShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            _ContextMenu_WidgetBidAsk.ItemImage = IsBidAskShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            _ContextMenu_WidgetBidAsk.ItemHoverImage = IsBidAskShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            _ContextMenu_WidgetPriceRange.ItemImage = IsPriceRangeShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            _ContextMenu_WidgetPriceRange.ItemHoverImage = IsPriceRangeShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            _ContextMenu_WidgetChart.ItemImage = IsChartShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            _ContextMenu_WidgetChart.ItemHoverImage = IsChartShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            _ContextMenu_WidgetMarketDepth.ItemImage = IsMarketDepthShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            _ContextMenu_WidgetMarketDepth.ItemHoverImage = IsMarketDepthShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            _ContextMenu_WidgetGrid.ItemImage = IsGridShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            _ContextMenu_WidgetGrid.ItemHoverImage = IsGridShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            _ContextMenu_WidgetKeyStats.ItemImage = IsKeyStatsShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            _ContextMenu_WidgetKeyStats.ItemHoverImage = IsKeyStatsShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;

            _ContextMenu_WidgetFinancials.ItemImage = IsFinancialsShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
            _ContextMenu_WidgetFinancials.ItemHoverImage = IsFinancialsShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null;
        }
        #endregion Build Context Menu

        #region Init FlatToolbar
        /// <summary>
        /// Builds the toolbar: the settings drop-down with one sub item per widget plus Properties,
        /// then a separator, then the symbol search box. KeepImageSpace on each sub item keeps the
        /// texts aligned whether or not a tick is drawn. It ends by applying the current visibility
        /// flags.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (GlobalFlags.IsArabic)
            {
                _CustomAutoHideToolBar.RightToLeft = RightToLeft.Yes;
            }
            _ToolbarItem_OptionsList = new FlatAutoHideToolbarItem();
            _ToolbarItem_OptionsList.ItemText = "";
            _ToolbarItem_OptionsList.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _ToolbarItem_OptionsList.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _ToolbarItem_OptionsList.ItemImage = ObtaRia.Main.CurrentTheme.Settings_Small;
            if (GlobalFlags.IsArabic)
            {
                _ToolbarItem_OptionsList.RightToLeft = RightToLeft.Yes;
            }

            _ToolbarItem_OptionNotes = _ToolbarItem_OptionsList.AddSubItem(TcTextTranslation.ArabizingFormText("Notes Widget", 26), null, NoteWidgetItem_Click, null);
            _ToolbarItem_OptionNotes.KeepImageSpace();
            _ToolbarItem_OptionBidAsk = _ToolbarItem_OptionsList.AddSubItem(TcTextTranslation.ArabizingFormText("Bid/Ask Widget", 27), null, BidAskWidgetItem_Click, null);
            _ToolbarItem_OptionBidAsk.KeepImageSpace();
            _ToolbarItem_OptionPriceRange = _ToolbarItem_OptionsList.AddSubItem(TcTextTranslation.ArabizingFormText("Price Range Widget", 28), null, PriceRangeWidgetItem_Click, null);
            _ToolbarItem_OptionPriceRange.KeepImageSpace();
            _ToolbarItem_OptionChart = _ToolbarItem_OptionsList.AddSubItem(TcTextTranslation.ArabizingFormText("Chart Widget", 29), null, ChartWidgetItem_Click, null);
            _ToolbarItem_OptionChart.KeepImageSpace();
            _ToolbarItem_OptionMarketDepth = _ToolbarItem_OptionsList.AddSubItem(TcTextTranslation.ArabizingFormText("Market Depth Widget", 35), null, MarketDepthWidgetItem_Click, null);
            _ToolbarItem_OptionMarketDepth.KeepImageSpace();
            _ToolbarItem_OptionGrid = _ToolbarItem_OptionsList.AddSubItem(TcTextTranslation.ArabizingFormText("Grid Widget", 32), null, GridWidgetItem_Click, null);
            _ToolbarItem_OptionGrid.KeepImageSpace();
            _ToolbarItem_OptionKeyStats = _ToolbarItem_OptionsList.AddSubItem(TcTextTranslation.ArabizingFormText("Key Stats Widget", 30), null, KeyStatsWidgetItem_Click, null);
            _ToolbarItem_OptionKeyStats.KeepImageSpace();
            _ToolbarItem_OptionFinancails = _ToolbarItem_OptionsList.AddSubItem(TcTextTranslation.ArabizingFormText("Financials Widget", 31), null, FinancailWidgetItem_Click, null);
            _ToolbarItem_OptionFinancails.KeepImageSpace();
            _ToolbarItem_OptionsList.AddSeparator();
            _ToolbarItem_Properties = _ToolbarItem_OptionsList.AddSubItem(TcTextTranslation.ArabizingFormText("Properties", 12), null, Properties_Click, ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage);
            _ToolbarItem_Properties.KeepImageSpace();

            _CustomAutoHideToolBar.Controls.Add(_ToolbarItem_OptionsList);
            _CustomAutoHideToolBar.Controls.Add(AutoCompleteSeprator);


            // The search box excludes no companies. Picking an item sets CompanySymbol through
            // AutoCompleteTextBox_Item_Selected.
            AutoCompleteTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.None);
            if (GlobalFlags.IsArabic)
            {
                AutoCompleteTextBox.RightToLeft = RightToLeft.Yes;
            }

            AutoCompleteTextBox.Width = 290;
            AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText("SYMBOL / COMPNAY NAME", 46);
            AutoCompleteTextBox.ItemSelected += AutoCompleteTextBox_Item_Selected;
            _CustomAutoHideToolBar.Controls.Add(AutoCompleteTextBox);


            ApplyToolBarNeededProperties();
        }

        private void NoteWidgetItem_Click(object sender, EventArgs e)
        {
            // Inverts the item's current tick. The setter then re-ticks it to match the stored
            // flag.
            IsNoteShown = !_ToolbarItem_OptionNotes.Ticked;
        }

        private void BidAskWidgetItem_Click(object sender, EventArgs e)
        {
            IsBidAskShown = !_ToolbarItem_OptionBidAsk.Ticked;
        }

        private void PriceRangeWidgetItem_Click(object sender, EventArgs e)
        {
            IsPriceRangeShown = !_ToolbarItem_OptionPriceRange.Ticked;
        }

        private void ChartWidgetItem_Click(object sender, EventArgs e)
        {
            IsChartShown = !_ToolbarItem_OptionChart.Ticked;
        }

        private void GridWidgetItem_Click(object sender, EventArgs e)
        {
            IsGridShown = !_ToolbarItem_OptionGrid.Ticked;
        }

        private void KeyStatsWidgetItem_Click(object sender, EventArgs e)
        {
            IsKeyStatsShown = !_ToolbarItem_OptionKeyStats.Ticked;
        }

        private void FinancailWidgetItem_Click(object sender, EventArgs e)
        {
            IsFinancialsShown = !_ToolbarItem_OptionFinancails.Ticked;
        }

        private void MarketDepthWidgetItem_Click(object sender, EventArgs e)
        {
            IsMarketDepthShown = !_ToolbarItem_OptionMarketDepth.Ticked;
        }
        #endregion

        #region Events

        /// <summary>
        /// Every layout pass of the form re-stacks the widgets, so changes made by the docking
        /// layer or child resizes are picked up.
        /// </summary>
        private void DetailedQuoteScreen_Layout(object sender, LayoutEventArgs e)
        {
            UpdateControlsLocation();
        }

        /// <summary>
        /// Mirrors the constructor's registrations so the services stop pushing updates to a
        /// disposed screen. The alerts, smart orders and announcements unregistrations depend on
        /// the same authorization checks used at registration.
        /// </summary>
        public void MDI_Child_DetailedQuote_Disposed(object sender, EventArgs e)
        {
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
            MarketDepthTopicService.Instance.UnRegisterSubscriber(this);
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Alerts))
            {
                AlertsService.Instance.UnRegisterAlertsListenerScreen(this);
            }
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrders))
            {
                SmartOrdersService.Instance.UnRegisterSmartOrdersListenerScreen(this);
            }
            GenericColumnHandler.Instance.UnRegisterListener(this);
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Announcements))
            {
                AnnouncementsService.Instance.UnRegisterSubscriber(this);
            }

        }

        /// <summary>
        /// Other handlers also call this directly with null arguments, since it ignores them. The
        /// usable width is the panel width minus the vertical scrollbar when one shows. Each widget
        /// then takes its own offset. For example, a 370-wide panel with a 17-wide scrollbar gives
        /// 353, so the details control gets 343 and the chart gets 341.
        /// </summary>
        private void PnlMain_SizeChanged(object sender, EventArgs e)
        {
            int widthReductionVSBar = _PnlMain.Width;
            if (_PnlMain.VerticalScroll.Visible)
            {
                widthReductionVSBar = widthReductionVSBar - _PnlMain.VerticalScroll.Width;
            }
            _CompanyDetailsControl.Width = widthReductionVSBar - 10;
            _CompanyAddNotesControl.Width = widthReductionVSBar - 10;
            _CompanyPriceSummary.Width = widthReductionVSBar - 10;
            _CompanyBidAskDetails.Width = widthReductionVSBar - 10;
            _CompanyPriceRangeDetails.Width = widthReductionVSBar - 8;
            _CompanyChartControl.Width = widthReductionVSBar - 12;
            _CompanyMarketDepth.Width = widthReductionVSBar - 12;
            _CompanyGridControl.Width = widthReductionVSBar - 11;
            _CompanyFinancialIndicatorsControl.Width = widthReductionVSBar - 11;
            _CompanyFinancialsControl.Width = widthReductionVSBar - 12;
            _PnlMain.ContentContainer.Refresh();
        }

        private void CompanyGridControl_SizeChanged(object sender, EventArgs e)
        {
            // Width-only changes keep the same height and stop here.
            if (_height_LastGridControlHeight == _CompanyGridControl.Height)
            {
                return;
            }
            // Places key stats directly under the grid and financials directly under key stats,
            // with no margin. The height is cached before the widths are refreshed.
            _CompanyFinancialIndicatorsControl.Top = _CompanyGridControl.Bottom;
            _CompanyFinancialsControl.Top = _CompanyFinancialIndicatorsControl.Bottom;
            _height_LastGridControlHeight = _CompanyGridControl.Height;
            PnlMain_SizeChanged(null, null);
        }

        /// <summary>
        /// Like the grid handler, this reacts only to height changes. Financials is placed 10
        /// pixels below key stats, and the cached height is updated after the widths are refreshed.
        /// </summary>
        private void CompanyFinancialIndicatorsControl_SizeChanged(object sender, EventArgs e)
        {
            if (_height_LastFinancialControlHeight == _CompanyFinancialIndicatorsControl.Height)
            {
                return;
            }
            _CompanyFinancialsControl.Top = _CompanyFinancialIndicatorsControl.Bottom + 10;
            PnlMain_SizeChanged(null, null);
            _height_LastFinancialControlHeight = _CompanyFinancialIndicatorsControl.Height;
        }

        /// <summary>
        /// The grid's extra-fields switch is stored in the shared properties and re-applied to the
        /// grid. The quotes service is then told the topics changed, because QuoteRealTimeColumns
        /// reads the grid's current columns. Finally the panel is re-stacked for the new grid
        /// height.
        /// </summary>
        private void CompanyGridControl_DetailedFieldsChanged(bool showDetailedColumns)
        {
            _detailedQuoteProperties.IsExtraFieldsShown = showDetailedColumns;
            _CompanyGridControl.Properties = _detailedQuoteProperties;
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            UpdateControlsLocation();
        }

        /// <summary>
        /// Same flow as the grid switch, for the key stats control's extra fields.
        /// </summary>
        private void CompanyFinancialIndicatorsControl_FinancialIndicatorsChanged(bool showDetailedColumns)
        {
            _detailedQuoteProperties.IsFinancialIndicatorsExtraFieldsShown = showDetailedColumns;
            _CompanyFinancialIndicatorsControl.Properties = _detailedQuoteProperties;
            QuotesTopicService.Instance.SubscribedTopicsUpdated(this);
            UpdateControlsLocation();
        }

        private void DetailedQuoteScreen_DockStateChanged(object sender, EventArgs e)
        {
            UpdateControlsLocation();
        }

        private void CompanyDetailsControl_ContextMenuRequests(object sender, EventArgs e)
        {
            // By default the menu opens at the details control's top-right corner, 5 pixels in.
            // When GlobalFlags.IsArabic is set it opens at the top-left.
            Point position = new Point(_CompanyDetailsControl.Location.X + _CompanyDetailsControl.Width - 5, _CompanyDetailsControl.Location.Y);
            if (GlobalFlags.IsArabic)
            {
                position = _CompanyDetailsControl.Location;
            }
            _ContextMenuSymbol.Show(_CompanyDetailsControl, position);
        }
        #endregion Events

        #region Functions
        private void Properties_Click(object sender, EventArgs e)
        {
            OpenPropertiesDialog();
        }

        /// <summary>
        /// Refuses to open and shows an error while there is no internet connection. The dialog
        /// edits a clone, so Cancel leaves the live properties untouched. OK applies the result
        /// through LoadDefault. When the dialog's scope is Default, the result is also written as
        /// the default properties that new screens read in their constructor.
        /// </summary>
        private void OpenPropertiesDialog(string currentTab = "")
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("Data Server is Down", 6)), this, false);
                return;
            }
            DetailedQuotePropertiesDialog propDialog = new DetailedQuotePropertiesDialog((clsDetailedQuoteProperties)(clsPropertiesReadWrite.CloneProperties(_detailedQuoteProperties)));
            propDialog.CurrentTab = currentTab;
            if (propDialog.ShowDialog(this) == DialogResult.OK)
            {
                clsDetailedQuoteProperties NewProperties = propDialog.Properties;
                LoadDefault(NewProperties);
                if (propDialog.ApplyProperties == ApplyPropertiesTo.Default)
                {
                    clsProperties saveProp = NewProperties;
                    clsPropertiesReadWrite.WriteDefaultProperties(ref saveProp);
                }
            }
        }
        private void CompanyBidAskDetails_OpenDetailedOwnerRequested()
        {
            // Opens a market-depth-by-price screen for the current symbol and asks it to recompute
            // its size.
            MarketDepthByPriceScreenParams screenParams = new MarketDepthByPriceScreenParams(CompanySymbol);
            screenParams.NeedToRecaculateScreenSize = true;
            DockableScreensService.Instance.OpenDockableWindow(screenParams);
        }

        private void CompanyFinacialIndicatorsControl_OpenContentDetailsRequested()
        {
            DockableScreensService.Instance.OpenDockableWindow(new CompanyFinancialDataScreenParams(CompanySymbol));
        }

        private void CompanySummaryMarketDepthControl_MarketDepthTypeChanged(MarketDepthType marketDepthType)
        {
            // A repeated selection of the same depth type does nothing.
            if (_detailedQuoteProperties.MarketDepthType == marketDepthType)
            {
                return;
            }
            _detailedQuoteProperties.MarketDepthType = marketDepthType;
            // Reset reloads the company and, when the widget is shown, rewires market depth. That
            // makes the service re-read MarketDepthType and get the new type.
            Reset();
            _CompanyMarketDepth.SetSelectedMarketDepthType(marketDepthType);
            _CompanyMarketDepth.Invalidate();
        }

        private void CompanySummaryMarketDepthControl_ExtraMarketDepthVisiblityChanged(bool showExtraMarketDepthData)
        {
            // Stored in the properties so the expanded or collapsed state survives saving and
            // cloning.
            _detailedQuoteProperties.ShowMarketDepth = showExtraMarketDepthData;
            if (showExtraMarketDepthData)
            {
                _CompanyMarketDepth.ShowDetailedMarketDepth();
            }
            else
            {
                _CompanyMarketDepth.HideDetailedMarketDepth();
            }
            UpdateControlsLocation();
        }

        private void CompanyChartControl_OpenChartRequested()
        {
            DockableScreensService.Instance.OpenDockableWindow(new ChartScreenParams(CompanySymbol));
        }

        private void CompanyPriceSummary_OpenContentDeatilsRequested()
        {
            DockableScreensService.Instance.OpenDockableWindow(new CompanyTradesScreenParams(CompanySymbol));
        }

        /// <summary>
        /// Copies only the essential columns and the eight visibility flags into the live
        /// properties. Each flag goes through its setter, which also syncs the toolbar, visibility
        /// and layout. Any other field of the passed object is not copied. The grid and key stats
        /// controls are then re-given the properties, and the company is reloaded.
        /// </summary>
        public void LoadDefault(clsDetailedQuoteProperties properties)
        {
            _detailedQuoteProperties.EssentialColumns = properties.EssentialColumns;

            IsNoteShown = properties.IsNoteShown;
            IsBidAskShown = properties.IsBidAskShown;
            IsPriceRangeShown = properties.IsPriceRangeShown;
            IsChartShown = properties.IsChartShown;
            IsGridShown = properties.IsGridShown;
            IsKeyStatsShown = properties.IsRatiosShown;
            IsFinancialsShown = properties.IsFinancialsShown;
            IsMarketDepthShown = properties.IsMarketDepthShown;

            _CompanyGridControl.Properties = _detailedQuoteProperties;
            _CompanyFinancialIndicatorsControl.Properties = _detailedQuoteProperties;

            UpdateChartData(_companySymbol);
            ApplyToolBarNeededProperties();
            UpdateControlsLocation();
        }


        /// <summary>
        /// An empty symbol returns at once, though the window title is still refreshed. Otherwise
        /// every widget is cleared first and the recorded change is reset to null. The company is
        /// then looked up. If the lookup fails, the widgets stay cleared and no subscription is
        /// updated. The finally block refreshes the window title on every path, including
        /// exceptions.
        /// </summary>
        public void UpdateChartData(string newSymbol)
        {
            try
            {
                if (string.IsNullOrEmpty(newSymbol))
                {
                    return;
                }

                _CompanyAddNotesControl.Note = NotesService.Manager.GetNote(newSymbol);
                _CompanyAddNotesControl.Invalidate();

                _CompanyPriceSummary.ResetData();
                _CompanyBidAskDetails.ResetData();
                _CompanyPriceRangeDetails.ResetData();
                _CompanyChartControl.ResetData();
                _CompanyGridControl.ResetData();
                _CompanyFinancialIndicatorsControl.ResetData();
                _CompanyMarketDepth.MarketDepthDetails = null;
                // Resetting through the setter means the first change-point quote for the new
                // company decides whether chart data is fetched or cleared.
                CurrentCompanyChange = null;
                CompanyRowInfo aMainCompanyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(newSymbol);

                if (aMainCompanyRowInfo == null)
                {
                    return;
                }

                _CompanyDetailsControl.CompanyInfo = aMainCompanyRowInfo;
                _CompanyAddNotesControl.CompanySymbol = aMainCompanyRowInfo.Symbol;
                _CompanyPriceSummary.CompanySymbol = aMainCompanyRowInfo.Symbol;
                _CompanyGridControl.CompanyInfo = aMainCompanyRowInfo;
                _CompanyFinancialsControl.CompanyInfo = aMainCompanyRowInfo;
                _CompanyChartControl.CompanySymbol = CompanySymbol;

                // Makes the quotes service re-read QuoteSymbols and QuoteRealTimeColumns for the
                // new company.
                QuotesTopicService.Instance.SubscribedTopicsUpdated(this);

                // Market depth is wired only while the widget is shown; turning the widget on
                // later wires it through the IsMarketDepthShown setter.
                if (IsMarketDepthShown)
                {
                    WireMarketDepth(aMainCompanyRowInfo);
                }
            }
            finally
            {
                UpdateWindowTitle();
            }
        }

        /// <summary>
        /// Only the price, change and change-percent fields present in ChangedData are written to
        /// the price summary, so fields missing from a partial update keep their last values. The
        /// whole message is then passed to the grid, price range, bid/ask and key stats widgets. An
        /// exception is logged, not thrown, so the other messages in the same batch are still
        /// applied.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (_QuoteMessageHandlingLocker)
            {
                try
                {
                    if (update.ChangedData.ContainsKey(QuoteMessage.LAST_TRADE_PRICE_FIELD))
                    {
                        _CompanyPriceSummary.Price = update.ChangedData[QuoteMessage.LAST_TRADE_PRICE_FIELD].FormattedValue;
                    }
                    if (update.ChangedData.ContainsKey(QuoteMessage.CHANGE_POINT_FIELD))
                    {
                        CurrentCompanyChange = update.ChangedData[QuoteMessage.CHANGE_POINT_FIELD].FormattedValue;
                    }
                    if (update.ChangedData.ContainsKey(QuoteMessage.CHANGE_PERCENT_FIELD))
                    {
                        _CompanyPriceSummary.ChangePercent = update.ChangedData[QuoteMessage.CHANGE_PERCENT_FIELD].FormattedValue;
                    }

                    _CompanyGridControl.HandleQuoteMessage(update);
                    _CompanyPriceRangeDetails.LoadCompanyQuoteMessage(update);
                    _CompanyBidAskDetails.LoadCompanyQuoteMessage(CompanySymbol, update);
                    _CompanyFinancialIndicatorsControl.HandleQuoteMessage(update);
                }
                catch (Exception ope)
                {
                    ServerLogger.Instance.LogError(ope);
                }
            }
        }

        /// <summary>
        /// Stacks the visible panel children top to bottom in Controls order, starting at the
        /// details control's current top. Hidden children are skipped, so they leave no gap. The
        /// gap below each control is 10 pixels; it is 5 below the price summary when bid/ask is
        /// visible, and 20 below a ChartBasicControl. For example, details at top 10 with height 60
        /// puts the next visible widget at 80. Widths are refreshed afterwards.
        /// </summary>
        private void UpdateControlsLocation()
        {

            int TopLocation = _CompanyDetailsControl.Top;
            foreach (Control component in _PnlMain.Controls)
            {
                int ControlMargin = 10;
                if (!component.Visible)
                {
                    continue;
                }
                if (component is DetailedQuoteCompanyPriceSummaryControl && _CompanyBidAskDetails.Visible)
                {
                    ControlMargin = 5;
                }
                if (component is TickerChartLive.Views.Controls.ChartControl.ChartBasic.ChartBasicControl)
                {
                    ControlMargin = 20;
                }
                component.Top = TopLocation;
                TopLocation = component.Bottom + ControlMargin;
            }
            PnlMain_SizeChanged(null, null);
        }

        public void UpdateCompanyAnalysis(string companySymbol)
        {
            // Refreshes the details control's annotations only when the update is for the company
            // on screen.
            if (CompanySymbol == companySymbol)
            {
                _CompanyDetailsControl.CompanyAnnotationsUpdated();
            }
        }
        #endregion Functions

        #region IScreen Implementation
        void IScreen.PrintPreviewScreen()
        {

        }

        void IScreen.PrintScreen()
        {

        }

        /// <summary>
        /// The screen keeps no per-market state, so a market opening needs no reset here.
        /// </summary>
        void IScreen.OnMarketOpenReset(string marketAbrv)
        {
        }
        #endregion IScreen Implementation

        #region INotesSubscriber Implementation

        /// <summary>
        /// Ignores updates for other symbols, or when the symbol is empty. Otherwise the note is
        /// reloaded from the notes manager and the notes widget is repainted.
        /// </summary>
        public void NotesUpdated(string symbol)
        {
            if (string.IsNullOrEmpty(symbol) || symbol != CompanySymbol)
            {
                return;
            }
            _CompanyAddNotesControl.Note = NotesService.Manager.GetNote(symbol);
            _CompanyAddNotesControl.Invalidate();
        }

        #endregion INotesSubscriber Implementation

        #region IMultipleScreens Implementation

        /// <summary>
        /// With no symbol yet, falls back to the general index symbol of the first market the
        /// watchlists service returns. That value is assigned to the field directly, bypassing the
        /// setter, so the search box is not changed here. UpdateChartData is then called directly,
        /// which reloads even an unchanged symbol.
        /// </summary>
        public void Reset()
        {
            if (string.IsNullOrEmpty(_companySymbol))
            {
                string MarketAbbr = WatchlistsService.Instance.GetAllMarkets().FirstOrDefault().Abrv;
                _companySymbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(MarketAbbr);
            }
            UpdateChartData(CompanySymbol);
            _CompanyGridControl.Properties = _detailedQuoteProperties;
            _CompanyFinancialIndicatorsControl.Properties = _detailedQuoteProperties;


        }

        // A company chosen in the search box becomes the screen's company.
        private void AutoCompleteTextBox_Item_Selected(CompanyRowInfo company)
        {
            CompanySymbol = company.Symbol;
        }

        /// <summary>
        /// A linked screen pushes its symbol here. Pushing the symbol already shown does nothing,
        /// because of the setter's equality check.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
            CompanySymbol = symbol;
        }

        public override bool NeedToShowPrintOptions()
        {
            return false;
        }
        #endregion IMultipleScreens Implementation

        #region IGenericColumnListener Implementation
        public static AvailableColumnCategory AllowedAvailableColumnsCategories
        {
            // A bitwise union of column categories: Trading, Shared, Alerts, SmartOrder and
            // Financial.
            get { return (AvailableColumnCategory.Trading | AvailableColumnCategory.Shared | AvailableColumnCategory.Alerts | AvailableColumnCategory.SmartOrder | AvailableColumnCategory.Financial); }
        }

        /// <summary>
        /// Only Update operations on a column listed in EssentialColumns lead to a reload, and that
        /// reload is deferred through the async worker.
        /// </summary>
        public void HandleGenericColumnOperationFired(GenericColumnInfo columnInfo, GenericColumnOperationType operation)
        {
            if (operation != GenericColumnOperationType.Update)
            {
                return;
            }
            if (!IsThisGenericColumnUsedHere(columnInfo))
            {
                return;
            }
            CallUpdateChartDataWithDelay();
        }

        /// <summary>
        /// A linear, ordinal, case-sensitive match of the column's Id against each essential column
        /// name.
        /// </summary>
        private bool IsThisGenericColumnUsedHere(GenericColumnInfo columnInfo)
        {
            string[] essentialColumns = _detailedQuoteProperties.EssentialColumns;
            for (int i = 0; i < essentialColumns.Length; i++)
            {
                if (string.Equals(essentialColumns[i], columnInfo.Id))
                {
                    return true;
                }
            }

            return false;
        }

        private void CallUpdateChartDataWithDelay()
        {
            // The request key is fixed per window. Every column update from this screen is
            // therefore queued under the same key built from WindowGUID.
            string changedOnlyRequestGUID = WindowGUID + "_DetailedQuote";
            var requestInfo = new clsRequestInfo(changedOnlyRequestGUID, 500);
            requestInfo.MethodName = OnCallUpdateChartDataWithDelayFired;
            requestInfo.Parameters = new object[0];
            requestInfo.Completed += null;
            AsyncWorker.GetInstance.AddRequest(changedOnlyRequestGUID, requestInfo);
        }

        /// <summary>
        /// The worker calls this off the UI thread. BeginInvoke on the main form moves the reload
        /// onto the UI thread, where WinForms controls must be touched.
        /// </summary>
        private void OnCallUpdateChartDataWithDelayFired(object[] parameters)
        {
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(InvokeOnCallUpdateChartDataWithDelayFired));
        }
        #endregion IGenericColumnListener Implementation

        #region IContextMenuInfo Implementation
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            // Always a one-item list, which holds "" when no company is set.
            return new System.Collections.Generic.List<string> { GetCompanySymbol() };
        }

        public string GetCompanySymbol()
        {
            return _companySymbol;
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLink;
        }

        public string GetCompanyPrice()
        {
            // Returns null on purpose.
            return null; // this function is used to notify the DrawingWindow to change to the company last traded price if it is being eddited
        }

        public string GetWatchListID()
        {
            return null;
        }

        public CustomGrid GetGrid()
        {
            // Exposes the grid widget's inner grid to context-menu callers.
            return _CompanyGridControl.Grid;
        }


        #endregion IContextMenuInfo Implementation

        #region IWatchlistsListener Implementation
        public void SelectWatchlist(string watchlistID)
        {
            // this function is used when the screen is linked to the watchlist
        }

        #endregion IWatchlistsListener Implementation

        #region IMarketWatchSubscribers Implementation

        /// <summary>
        /// Function used by QuotesTopicService in order to get the selected symbol
        /// </summary>
        /// <returns></returns>
        public string GetActiveSymbol()
        {
            // The quotes service asks for the active symbol here; it is the same value as
            // GetCompanySymbol.
            return GetCompanySymbol();
        }
        #endregion IMarketWatchSubscribers Implementation

        #region Clone Screen
        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// Applies the same authorization and open-limit checks as opening a new screen. The
        /// properties are cloned so the two screens never share one object. The clone's AutoLink is
        /// cleared so the copy is not linked to this screen's group. Assigning Properties on the
        /// new screen runs SetProperties, which loads the cloned symbol and layout.
        /// </summary>
        public override void CloneScreen()
        {
            UnAuthorizedFeatureReason result;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.OpenDetailedQuote, out result))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.OpenDetailedQuote, this, result);
                return;
            }

            if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type))
            {
                return;
            }

            clsDetailedQuoteProperties clone = (clsDetailedQuoteProperties)clsPropertiesReadWrite.CloneProperties(Properties);
            DetailedQuoteScreen newScreen = new DetailedQuoteScreen();
            clone.AutoLink = AutoLinkColor.None;
            newScreen.Properties = clone;
            OpenDockableWindow(newScreen);
        }
        #endregion

        #region IQuotesSubscriber Implementation
        public HashSet<string> QuoteSymbols()
        {
            // An empty set while no symbol is chosen means the screen asks for no quotes.
            if (!string.IsNullOrEmpty(CompanySymbol))
            {
                HashSet<string> compSymbol = new HashSet<string>();
                compSymbol.Add(CompanySymbol);
                return compSymbol;
            }
            return new HashSet<string>();
        }

        /// <summary>
        /// The union of the grid's current columns, the default financial indicators and the change
        /// percent field. The HashSet drops duplicates when a column appears in more than one
        /// source.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> currentColumns = new HashSet<string>();
            foreach (string column in _CompanyGridControl.GetCompanyCurrentColumns())
            {
                currentColumns.Add(column);
            }
            foreach (var generalIndicator in FinancialColumnService.DetailedQuoteDefaultFinancialIndicators)
            {
                currentColumns.Add(generalIndicator);
            }
            currentColumns.Add(QuoteMessage.CHANGE_PERCENT_FIELD);
            return currentColumns;
        }

        public string QuoteFilterID()
        {
            return "";
        }

        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            // Pushes are dropped before the window handle exists and after disposal, since widgets
            // cannot be updated then.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            foreach (QuoteMessage update in updates)
            {
                // Messages without company info, or for a different symbol, are skipped. The
                // others are handled in list order.
                if (update.CompanyInfo != null && update.CompanyInfo.Symbol == _companySymbol)
                {
                    HandleQuoteMessage(update);

                }
            }
        }


        #endregion IQuotesSubscriber Implementation

        #region IAlertsListener Implementation
        public void PopulateAlerts()
        {
            // Any alerts change refreshes the details control's annotations, whatever the symbol.
            _CompanyDetailsControl.CompanyAnnotationsUpdated();
        }

        public void ShowLoadingImage()
        {
            //no need to implement this event
        }

        public void HideLoadingImage()
        {
            //no need to implement this event
        }

        #endregion IAlertsListener Implementation

        #region ISmartOrderListener Implementation
        public void PopulateSmartOrders()
        {
            _CompanyDetailsControl.CompanyAnnotationsUpdated();
        }

        public void HandleSmartOrdersDisposed()
        {
            _CompanyDetailsControl.CompanyAnnotationsUpdated();
        }

        #endregion ISmartOrderListener Implementation

        #region IAnnouncementsSubscriber Implementation


        /// <summary>
        /// The announcement handlers refresh annotations only for the current company, except
        /// AnnouncementsDeleted, which refreshes whatever the symbol.
        /// </summary>
        public void AnnouncementAdded(AnnouncementInfo announcementInfo)
        {
            if (CompanySymbol == announcementInfo.Symbol)
            {
                _CompanyDetailsControl.CompanyAnnotationsUpdated();
            }
        }

        public void AnnouncementDeleted(AnnouncementInfo announcementInfo)
        {
            if (CompanySymbol == announcementInfo.Symbol)
            {
                _CompanyDetailsControl.CompanyAnnotationsUpdated();
            }
        }

        public void AnnouncementUpdated(AnnouncementInfo announcementInfo)
        {
            if (CompanySymbol == announcementInfo.Symbol)
            {
                _CompanyDetailsControl.CompanyAnnotationsUpdated();
            }
        }

        public void AnnouncementsDeleted()
        {
            _CompanyDetailsControl.CompanyAnnotationsUpdated();
        }

        public void AnnoucemenentsViewed(string companySymbol)
        {
            if (CompanySymbol == companySymbol)
            {
                _CompanyDetailsControl.CompanyAnnotationsUpdated();
            }
        }

        public void AnnoucementsRefresh()
        {

        }
        #endregion IAnnouncementsSubscriber Implementation

        #region IMarketDepthSubscriber Implementation
        /// <summary>
        /// Read by the market depth service after SubscribedTopicsUpdated, together with
        /// MarketDepthType.
        /// </summary>
        public string MarketDepthSymbol()
        {
            return CompanySymbol;
        }

        public MarketDepthType MarketDepthType()
        {
            return _detailedQuoteProperties.MarketDepthType;
        }

        /// <summary>
        /// Ignores pushes before the handle exists or after disposal. An update without a company,
        /// or for another symbol, is logged locally and dropped. A matching update's full data goes
        /// to the market depth widget and the screen is repainted.
        /// </summary>
        public void PushMarketDepthUpdates(MarketDepthMessage update)
        {
            _TradingRealTimeData = new TradingRealTimeData(CompanySymbol);
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            if (update.FullData.Company == null)
            {
                string noCompanyMessage = string.Format("{0}: market depth update received without a company", Name);
                ServerLogger.Instance.LogInfoLocally(noCompanyMessage);
                return;
            }
            if (update.FullData.Company.Symbol != CompanySymbol)
            {
                string otherSymbolMessage = string.Format("{0}: market depth update for {2} ignored, current symbol is {1}", Name, _detailedQuoteProperties.Symbol, update.FullData.Company.Symbol);
                ServerLogger.Instance.LogInfoLocally(otherSymbolMessage);
                return;
            }
            _TradingRealTimeData.MarketDepth = update.FullData;
            _CompanyMarketDepth.MarketDepthDetails = _TradingRealTimeData.MarketDepth;
            Invalidate();
        }
        #endregion IMarketWatchSubscribers Implementation

        /// <summary>
        /// The screen may have closed between queueing and execution, so disposal is checked again
        /// here on the UI thread. The grid then gets the properties again before the company is
        /// reloaded, so updated column definitions are picked up.
        /// </summary>
        private void InvokeOnCallUpdateChartDataWithDelayFired()
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }
            _CompanyGridControl.Properties = _detailedQuoteProperties;
            UpdateChartData(CompanySymbol);
        }
    }
}
