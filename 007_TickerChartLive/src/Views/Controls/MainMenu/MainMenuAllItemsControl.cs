/*
 * Defines the abstract base of the main menu bar: it declares a field for every top-level menu,
 * sub-item and separator, each starting as null, and builds the menus when an instance is
 * constructed. The constructor runs inside a MemoryMan scope, creates the component container,
 * takes the left and right overflow icons from the current theme, and then calls the build steps
 * in a fixed order. Any exception during construction is logged and swallowed. Concrete subclasses
 * must implement the nine AddNeeded hooks, one per menu group, and Dispose releases the container
 * before the base control.
 */
using System;
using System.Windows.Forms;

using FenvoVo;
using FenvoVo.Menu.ApplicationMenu;
using FenvoVo.Menu.FlatMenu;

using TickerChartLib.TickerForm;



namespace TickerChartLive.Views.Controls.MainMenu
{
    /// <summary>
    /// MainMenuAllItemsControl deals with MainMenu Tabs controls
    /// that contains all menu Tabs regardless of its visibility,
    /// some of MainMenu methods depends on these controls.
    /// </summary>
    public abstract partial class MainMenuAllItemsControl : FlatMenu
    {
        /// <summary>
        /// Container created in InitializeComponent and released in Dispose; it stays null only if
        /// construction failed before InitializeComponent ran.
        /// </summary>
        System.ComponentModel.Container components = null;

        /// <summary>
        /// Application menu: the top item, its popup and its sub-items, grouped under local
        /// workspace, cloud workspace and page headers. Every field starts as null, so code that
        /// runs before the build step that assigns a field sees null.
        /// </summary>
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuItem _MainMenuApplicationItem = null;
        protected ApplicationFlatMenu _MainMenuApplicationPopup = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_LocalWorkSpaceHeader = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_NewWorkSpace = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_OpenWorkSpace = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_ReloadWorkSpace = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_SaveWorkSpace = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_SaveWorkSpaceAs = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_CloudWorkSpaceHeader = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_OpenCloudWorkSpace = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_SaveCloudWorkSpace = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_SaveAsCloudWorkSpace = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_UpdateCloudWorkSpace = null;

        /// <summary>
        /// Page commands and close-all-windows belong to the application menu, after the workspace
        /// entries.
        /// </summary>
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_NewPage = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_OpenPage = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_ReloadPage = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_SavePage = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_SavePageAs = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_CloseAllWindows = null;

        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_AboutTickerChart = null;
        /// <summary>
        /// These two headers are internal rather than protected, so code elsewhere in the assembly
        /// can reach them, not just subclasses.
        /// </summary>
        internal FenvoVo.Menu.ApplicationMenu.ApplicationMenuHeaderFlatMenuSubItem _MainMenuApplicationItem_ApplicationHeader = null;
        internal FenvoVo.Menu.ApplicationMenu.ApplicationMenuHeaderFlatMenuSubItem _MainMenuApplicationItem_PageHeader = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_Close = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_Settings = null;
        protected FenvoVo.Menu.ApplicationMenu.ApplicationMenuSubItem _MainMenuApplicationItem_SperatorItem_2 = null;

        /// <summary>
        /// File menu, which holds the two trading-strategy file commands.
        /// </summary>
        protected FlatMenuItem _MainMenuFileItem = null;
        protected FlatMenuSubItem _MainMenuFileItem_SaveTradingStrategyAsFile = null;
        protected FlatMenuSubItem _MainMenuFileItem_OpenTradingStrategyFile = null;

        /// <summary>
        /// Add menu entries. The TradesSummary and InstantLiquidity fields are each followed by
        /// their own child fields (Trades, Volume, Value and Time, Price), which mirrors a nested
        /// submenu layout.
        /// </summary>
        protected FlatMenuItem _MainMenuAddtem = null;
        protected FlatMenuSubItem _MainMenuAddtem_MarketWatch = null;
        protected FlatMenuSubItem _MainMenuAddtem_Chart = null;
        protected FlatMenuSubItem _MainMenuAddtem_ChartNew = null;
        protected FlatMenuSubItem _MainMenuAddtem_ChartFromFile = null;
        protected FlatMenuSubItem _MainMenuAddtem_MyScreen = null;
        protected FlatMenuSubItem _MainMenuAddtem_CompanyTrades = null;
        protected FlatMenuSubItem _MainMenuAddtem_MarketDepthByOrder = null;
        protected FlatMenuSubItem _MainMenuAddtem_MarketDepthByPrice = null;
        protected FlatMenuSubItem _MainMenuAddtem_CompanyStrategyReport = null;
        protected FlatMenuSubItem _MainMenuAddtem_DetailedQuote = null;
        protected FlatMenuSubItem _MainMenuAddtem_TradesSummary = null;
        protected FlatMenuSubItem _MainMenuAddtem_TradesSummary_Trades = null;
        protected FlatMenuSubItem _MainMenuAddtem_TradesSummary_Volume = null;
        protected FlatMenuSubItem _MainMenuAddtem_TradesSummary_Value = null;
        protected FlatMenuSubItem _MainMenuAddtem_InstantLiquidity = null;
        protected FlatMenuSubItem _MainMenuAddtem_InstantLiquidity_Time = null;
        protected FlatMenuSubItem _MainMenuAddtem_InstantLiquidity_Price = null;
        protected FlatMenuSubItem _MainMenuAddtem_HistoricalLiquidity = null;
        protected FlatMenuSubItem _MainMenuAddtem_FinancialReports = null;
        protected FlatMenuSubItem _MainMenuAddtem_CompanyAnnouncements = null;
        protected FlatMenuSubItem _MainMenuAddtem_CompanyAnalysis = null;
        protected FlatMenuSubItem _MainMenuAddtem_Watchlist = null;
        protected FlatMenuSubItem _MainMenuAddtem_AddBackTestingAlert = null;
        protected FlatMenuSubItem _MainMenuAddtem_AddTradingStrategy = null;
        
        /// <summary>
        /// View menu entries. The Quant and Community items each have a separator field declared
        /// right after them.
        /// </summary>
        protected FlatMenuItem _MainMenuViewItem = null;
        protected FlatMenuSubItem _MainMenuViewItem_ChartCenter = null;


        protected FlatMenuSubItem _MainMenuViewItem_Quant = null;
        protected FlatMenuStripSeparator _MainMenuViewItem_Quant_Separator = null;
        protected FlatMenuSubItem _MainMenuViewItem_Community = null;
        protected FlatMenuStripSeparator _MainMenuViewItem_Community_Separator = null;
        protected FlatMenuSubItem _MainMenuViewItem_Follow_TickerChart_Community = null;
        protected FlatMenuSubItem _MainMenuViewItem_IndexAnalysis = null;
        protected FlatMenuSubItem _MainMenuViewItem_MarketPreOpen = null;
        protected FlatMenuSubItem _MainMenuViewItem_MarketMovers = null;
        /// <summary>
        /// Market movers children: gainers, losers and the three "most active" variants by volume,
        /// value and trades.
        /// </summary>
        protected FlatMenuSubItem _MainMenuViewItem_MarketMovers_Gainers = null;
        protected FlatMenuSubItem _MainMenuViewItem_MarketMovers_Losers = null;
        protected FlatMenuSubItem _MainMenuViewItem_MarketMovers_ActiveVolume = null;
        protected FlatMenuSubItem _MainMenuViewItem_MarketMovers_ActiveValue = null;
        protected FlatMenuSubItem _MainMenuViewItem_MarketMovers_ActiveTrades = null;
        protected FlatMenuSubItem _MainMenuViewItem_TechnicalStrategyReports = null;
        /// <summary>
        /// Children of the technical strategy reports entry, one field per report type.
        /// </summary>
        protected FlatMenuSubItem _MainMenuViewItem_TechnicalStrategyReports_MA_Report = null;
        protected FlatMenuSubItem _MainMenuViewItem_TechnicalStrategyReports_Ichemoko_Reprot = null;
        protected FlatMenuSubItem _MainMenuViewItem_TechnicalStrategyReports_TechnicalSignals_Report = null;
        protected FlatMenuSubItem _MainMenuViewItem_TechnicalStrategyReports_OverBought_OverSold_Report = null;
        protected FlatMenuSubItem _MainMenuViewItem_TechnicalStrategyReports_IndicatorStatus_Report = null;
        protected FlatMenuSubItem _MainMenuViewItem_MarketShareHolders = null;
        protected FlatMenuSubItem _MainMenuViewItem_MarkeScope = null;

        protected FlatMenuSubItem _MainMenuViewItem_FinancailReport = null;
        protected FlatMenuSubItem _MainMenuViewItem_MarketTrades = null;
        protected FlatMenuSubItem _MainMenuViewItem_BigTrades = null;
        protected FlatMenuSubItem _MainMenuViewItem_AnnouncementsCenter = null;
        protected FlatMenuSubItem _MainMenuViewItem_AnalysisCenter = null;
        protected FlatMenuSubItem _MainMenuViewItem_MarketScope_TechnicalSignals = null;

        protected FlatMenuSubItem _MainMenuViewItem_Alerts_Log = null;

        /// <summary>
        /// Tadawul menu: broker connection, cash transfers, portfolios, orders and the buy-sell
        /// tape toggle, with separators after the connect entry and after the tape entry.
        /// </summary>
        protected FlatMenuItem _MainMenuTadawul = null;
        protected FlatMenuSubItem _MainMenuTadawul_ConnectWithBroker = null;
        protected FlatMenuStripSeparator _MainMenuTadawul_ConnectWithBroker_Separator = null;
        protected FlatMenuSubItem _MainMenuTadawul_AccountBalance = null;
        protected FlatMenuSubItem _MainMenuTadawul_CashTransferBetweenAccounts = null;
        protected FlatMenuSubItem _MainMenuTadawul_CashTransfer = null;
        protected FlatMenuSubItem _MainMenuTadawul_CashTransferFromPortfolio = null;
        protected FlatMenuSubItem _MainMenuTadawul_CashTransferBetweenPortfolios = null;
        protected FlatMenuSubItem _MainMenuTadawul_MyPortfolios = null;
        protected FlatMenuSubItem _MainMenuTadawul_MyOrders = null;
        protected FlatMenuSubItem _MainMenuTadawul_SmartOrdersCenter = null;
        /// <summary>
        /// A single internal field that backs the tape entry; the six read-only aliases that follow
        /// all return it.
        /// </summary>
        internal FlatMenuSubItem _MainMenuTadawul_ShowBuySellTape = null;
        // The broker services name the same show-buy-sell-tape entry each in its own way.
        internal FlatMenuSubItem evterioMenu_TalsaTro_MainMenu => _MainMenuTadawul_ShowBuySellTape;
        /// <summary>
        /// Like the alias above, each of these properties reads the field on every access. They
        /// return whatever the field holds at that moment, null before it is assigned, and offer no
        /// setter, so only the field itself can be replaced.
        /// </summary>
        internal FlatMenuSubItem mCYVIVEL_ShowBuySaleTape => _MainMenuTadawul_ShowBuySellTape;
        internal FlatMenuSubItem miTapeTradeStation => _MainMenuTadawul_ShowBuySellTape;
        internal FlatMenuSubItem IBrokerMenuItem => _MainMenuTadawul_ShowBuySellTape;
        internal FlatMenuSubItem _PaperTradingShowBuySellTapeMenuItem => _MainMenuTadawul_ShowBuySellTape;
        internal FlatMenuSubItem _ShowHideLorriLixBuySellFloatingToolbarMenuItem => _MainMenuTadawul_ShowBuySellTape;
        protected FlatMenuStripSeparator _MainMenuTadawul_ShowBuySellTape_Separator = null;
        protected FlatMenuSubItem _MainMenuTadawul_Setting = null;

        /// <summary>
        /// The connection menu item has no sub-item fields declared in this class.
        /// </summary>
        protected FlatMenuItem _MainMenuConnectionItem = null;

        /// <summary>
        /// My account menu: reconnect, offline/online mode, connect/disconnect, subscriptions,
        /// account info and analyst entries. The analysis separator is the only field here without
        /// an explicit null initializer, but as a reference-type field it still defaults to null.
        /// </summary>
        protected FlatMenuItem _MainMenuMyAccountItem = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_ReConnect = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_OfflineMode = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_OnlineMode = null;
        protected FlatMenuStripSeparator _MainMenuMyAccountItem_Connect_Seperator = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_Connect = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_Disconnect = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_UserPoints = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_CurrentSubscriptions = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_RenewSubscriptions = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_AccountInfo = null;
        protected FlatMenuStripSeparator _MainMenuMyAccountItem_Analysis_Separator;
        protected FlatMenuSubItem _MainMenuMyAccountItem_VideoLibrary = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_FollowingMarkets = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_AnalystAccount = null;
        protected FlatMenuSubItem _MainMenuMyAccountItem_OpenAnalystAccountInCommunity = null;

        /// <summary>
        /// Settings menu: toolbar toggles, font size, theme, language, connection and layout-order
        /// options.
        /// </summary>
        protected FlatMenuItem _MainMenuSettingsItem = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_Toolbars = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_Toolbars_Tools = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_Toolbars_MarketSummary = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_Toolbars_TickerTape = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_Toolbars_NewsTape = null;
        /// <summary>
        /// The four RTS toolbar entries are internal, unlike the other toolbar entries, so they are
        /// reachable from the rest of the assembly.
        /// </summary>
        internal FlatMenuSubItem _MainMenuSettingsItem_Toolbars_RTS_SnapshotOrdersSummray = null;
        internal FlatMenuSubItem _MainMenuSettingsItem_Toolbars_RTS_BrokerTrades = null;
        internal FlatMenuSubItem _MainMenuSettingsItem_Toolbars_RTS_AdvancedBook = null;
        internal FlatMenuSubItem _MainMenuSettingsItem_Toolbars_RTS_InsiderTrades = null;

        /// <summary>
        /// Font size parent entry followed by its five size options, from small up to XX-large.
        /// </summary>
        protected FlatMenuSubItem _MainMenuSettingsItem_ApplicationFont = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_ApplicationFont_Small = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_ApplicationFont_Normal = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_ApplicationFont_Large = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_ApplicationFont_Xlarge = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_ApplicationFont_XXlarge = null;
        
        protected FlatMenuSubItem _MainMenuSettingsItem_ApplicationTheme = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_ChangeLanguage = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_InternetConnection = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_ZenraNix = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_ApplicationSettings = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_HOrder = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_VOrder = null;
        protected FlatMenuSubItem _MainMenuSettingsItem_CloseAllWindows = null;

        /// <summary>
        /// Help menu. The how-to-connect entry is followed by its four target-specific children.
        /// </summary>
        protected FlatMenuItem _MainMenuHelpItem = null;
        protected FlatMenuSubItem _MainMenuHelpItem_HowToConnectTo = null;
        protected FlatMenuSubItem _MainMenuHelpItem_HowToConnectTo_ZenraNix = null;
        protected FlatMenuSubItem _MainMenuHelpItem_HowToConnectTo_AmiBroker = null;
        protected FlatMenuSubItem _MainMenuHelpItem_HowToConnectTo_Excel = null;
        protected FlatMenuSubItem _MainMenuHelpItem_HowToConnectTo_Others = null;

        /// <summary>
        /// Tutorial and shortcut help entries.
        /// </summary>
        protected FlatMenuSubItem _MainMenuHelpItem_VideoTutorials = null;
        protected FlatMenuSubItem _MainMenuHelpItem_Shortcuts = null;

        /// <summary>
        /// Support, security, upgrade and download entries, plus separators after technical
        /// support, after the download entry and a separator field for the strategy templates.
        /// </summary>
        protected FlatMenuSubItem _MainMenuHelpItem_TechnicalSupport = null;
        protected FlatMenuStripSeparator _MainMenuHelpItem_TechnicalSupport_Seperator = null;
        protected FlatMenuSubItem _MainMenuHelpItem_RemoteSupport = null;
        protected FlatMenuSubItem _MainMenuHelpItem_SecuringWorkSpace = null;
        protected FlatMenuSubItem _MainMenuHelpItem_SecuringTradingStrategy = null;
        protected FlatMenuSubItem _MainMenuHelpItem_AboutTickerChartLive = null;
        protected FlatMenuSubItem _MainMenuHelpItem_UploadFilterEquation = null;
        protected FlatMenuStripSeparator _MainMenuHelpItem_TechnicaStrategyTemplates_seperator = null;
        protected FlatMenuSubItem _MainMenuHelpItem_DownloadMissingMarketsFlatFiles = null;
        protected FlatMenuStripSeparator _MainMenuHelpItem_DownloadMissingMarketsFlatFiles_Seperator = null;
        protected FlatMenuSubItem _MainMenuHelpItem_TechnicaStrategyTemplates = null;
        protected FlatMenuSubItem _MainMenuHelpItem_Upgrade = null;

        /// <summary>
        /// Disposes the component container only on the managed path (disposing true), and only if
        /// it was created. The finally block makes base.Dispose run even if disposing the container
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                    if (components != null)
                        components.Dispose();
            }
            finally { base.Dispose(disposing); }
        }

        /// <summary>
        /// Only creates the component container; no child controls are added here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Protected because the class is abstract and is only constructed through a subclass. The
        /// whole body runs inside a MemoryMan scope, which the using statement disposes on exit,
        /// including when the catch path is taken.
        /// </summary>
        protected MainMenuAllItemsControl()
        {
            using (new MemoryMan())
            {
                // A failure in any step is logged and not rethrown, so construction still
                // succeeds. Steps after the failing one are skipped, and the fields they would set
                // stay null.
                try
                {
                    //InitializeComponent should be placed at the beginning of the constructor
                    InitializeComponent();

                    // The overflow icons are read from the theme once, at construction time.
                    this.L_OverflowIcon = ObtaRia.Main.CurrentTheme.Toolbar_Overflow_Left_Image;
                    this.R_OverflowIcon = ObtaRia.Main.CurrentTheme.Toolbar_Overflow_Right_Image;

                    //Reset MainMenu Property;
                    this.BuildMainMenu();
                }
                catch (System.Exception ex)
                {
                    // The exception is passed to the shared server logger and nothing else happens
                    // with it.
                    Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Builds the top-level menus in the order they appear: application, file, add, view,
        /// tools, Tadawul, connection, my account, settings and help. Reordering these calls
        /// changes the menu order on the bar.
        /// </summary>
        private void BuildMainMenu()
        {
            this.BuildApplicationMenu();
            this.BuildFileItemMenu();
            this.BuildAddItemMenu();
            this.BuildViewItemMenu();
            this.BuildToolsMenu();
            this.BuildTadawulMenu();
            this.BuildConnectionMenu();
            this.BuildMyAccountMenu();
            this.BuildSettingsMenu();
            this.BuildHelpMenu();

            // Calls the size-change handling directly with a null event argument, so the layout is
            // recalculated for the newly built menus without an actual resize. Any SizeChanged
            // handler reached this way receives null for its event argument.
            this.OnSizeChanged(null);
        }

        /// <summary>
        /// Nine abstract hooks, one for each group except tools. Every concrete subclass must
        /// implement all of them to supply that variant's items for the group.
        /// </summary>
        protected abstract void AddNeeded_ApplicationMenuItems();
        protected abstract void AddNeeded_FileItemMenuItems();
        protected abstract void AddNeeded_AddItemMenuItems();
        protected abstract void AddNeeded_ViewMenuItems();
        protected abstract void AddNeeded_TadawulMenuItems();
        protected abstract void AddNeeded_ConnectionMenuItems();
        protected abstract void AddNeeded_MyAccountMenuItems();
        protected abstract void AddNeeded_SettingMenuItems();
        protected abstract void AddNeeded_HelpMenuItems();
    }
}
