/*
 * Builds the application's main menu bar by overriding the per-menu hook methods of
 * MainMenuAllItemsControl. Each override works the same way. It appends prebuilt item fields to a
 * parent item's collection in the order they should appear, adds that parent to MenuItems, and
 * then passes UIHotKey strings to AddShortcutTextToMenu for selected entries. The file-items and
 * connection overrides are empty, so those menus get no entries from this class. Two entries are
 * left out when Common.GlobalFlags.IsMac is true. A components container is created in the
 * constructor and released in Dispose.
 */
using System.Windows;
using System.Windows.Forms;
using FenvoVo.Menu;
using TickerChartLib;
using MiveDex;

namespace TickerChartLive.Views.Controls.MainMenu
{
    /// <summary>
    /// Menu variant whose overrides choose which of the inherited menu item fields appear and in
    /// what order; it declares no menu items of its own.
    /// </summary>
    public class MainMenuLiveItemsControl : MainMenuAllItemsControl
    {
        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose(bool); it stays null
        /// only if InitializeComponent has not run.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Calls InitializeComponent so that components is assigned before Dispose can see it.
        /// </summary>
        public MainMenuLiveItemsControl()
        {
            InitializeComponent();
        }

        #region AddNeeded_ApplicationMenuItems

        /// <summary>
        /// Fills the application menu in three groups: the local workspace header and its five
        /// actions, the cloud workspace header and its four actions, then a separator item followed
        /// by About, Close and Settings. Display order follows the order of the Add calls, so
        /// moving a line moves the entry.
        /// </summary>
        protected override void AddNeeded_ApplicationMenuItems()
        {
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_LocalWorkSpaceHeader);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_NewWorkSpace);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_OpenWorkSpace);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_ReloadWorkSpace);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_SaveWorkSpace);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_SaveWorkSpaceAs);

            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_CloudWorkSpaceHeader);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_OpenCloudWorkSpace);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_SaveCloudWorkSpace);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_SaveAsCloudWorkSpace);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_UpdateCloudWorkSpace);

            // This separator is a field added like any other item, not produced by AddSeparator,
            // so it is placed exactly where this Add call sits in the list.
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_SperatorItem_2);

            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_AboutTickerChart);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_Close);
            _MainMenuApplicationItem.ApplicationMenuItems.Add(_MainMenuApplicationItem_Settings);

            // The parent is attached to the bar only after all its children are in
            // ApplicationMenuItems.
            MenuItems.Add(_MainMenuApplicationItem);

            // Only the two local save entries receive shortcut text here. Each string is read from
            // UIHotKey when this method runs, so a hotkey changed later is not reflected by this
            // code.
            AddShortcutTextToMenu(_MainMenuApplicationItem_SaveWorkSpace, UIHotKey.HotKey_SaveWorkSpace.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuApplicationItem_SaveWorkSpaceAs, UIHotKey.HotKey_SaveWorkSpaceAs.HotKeyAsString);
        }

        #endregion AddNeeded_ApplicationMenuItems

        #region AddNeeded_FileItemMenuItems

        /// <summary>
        /// Intentionally adds nothing, so no file-item entries come from this class.
        /// </summary>
        protected override void AddNeeded_FileItemMenuItems()
        {
        }

        #endregion AddNeeded_FileItemMenuItems

        #region AddNeeded_AddItemMenuItems

        /// <summary>
        /// Fills the add menu. Three entries (Chart, TradesSummary, InstantLiquidity) are submenus
        /// whose children are added to the submenu item's own MenuItems rather than to
        /// _MainMenuAddtem, giving a two-level tree. In this method, each submenu is attached first
        /// and then filled.
        /// </summary>
        protected override void AddNeeded_AddItemMenuItems()
        {
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_MarketWatch);
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_Chart);
            // Children go into _MainMenuAddtem_Chart, so New and FromFile appear one level below
            // the Chart entry, not beside it.
            _MainMenuAddtem_Chart.MenuItems.Add(_MainMenuAddtem_ChartNew);
            _MainMenuAddtem_Chart.MenuItems.Add(_MainMenuAddtem_ChartFromFile);

            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_MyScreen);
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_CompanyTrades);
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_MarketDepthByOrder);
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_MarketDepthByPrice);
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_CompanyStrategyReport);
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_DetailedQuote);

            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_TradesSummary);
            // Trades, Volume and Value form the TradesSummary submenu; each of the three gets its
            // own shortcut further down.
            _MainMenuAddtem_TradesSummary.MenuItems.Add(_MainMenuAddtem_TradesSummary_Trades);
            _MainMenuAddtem_TradesSummary.MenuItems.Add(_MainMenuAddtem_TradesSummary_Volume);
            _MainMenuAddtem_TradesSummary.MenuItems.Add(_MainMenuAddtem_TradesSummary_Value);

            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_InstantLiquidity);
            // Time and Price are the two children of the InstantLiquidity submenu.
            _MainMenuAddtem_InstantLiquidity.MenuItems.Add(_MainMenuAddtem_InstantLiquidity_Time);
            _MainMenuAddtem_InstantLiquidity.MenuItems.Add(_MainMenuAddtem_InstantLiquidity_Price);

            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_HistoricalLiquidity);
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_FinancialReports);
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_CompanyAnnouncements);
            _MainMenuAddtem.MenuItems.Add(_MainMenuAddtem_CompanyAnalysis);

            // Attached after all entries and submenus are filled.
            MenuItems.Add(_MainMenuAddtem);

            // Fifteen entries get shortcut text, leaf items only. MarketWatch, ChartFromFile,
            // FinancialReports and the submenu headers Chart, TradesSummary and InstantLiquidity
            // get none.
            AddShortcutTextToMenu(_MainMenuAddtem_ChartNew, UIHotKey.HotKey_NewChart.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_MyScreen, UIHotKey.HotKey_NewScreen.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_CompanyTrades, UIHotKey.HotKey_NewLastTrades.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_MarketDepthByOrder, UIHotKey.HotKey_NewOrderDepth.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_MarketDepthByPrice, UIHotKey.HotKey_NewPriceDepth.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_CompanyStrategyReport, UIHotKey.HotKey_NewStrategyReport.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_DetailedQuote, UIHotKey.HotKey_NewDetailedQuote.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_TradesSummary_Trades, UIHotKey.HotKey_NewTradesSummary.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_TradesSummary_Volume, UIHotKey.HotKey_NewVolumeSummary.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_TradesSummary_Value, UIHotKey.HotKey_NewValueSummary.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_InstantLiquidity_Time, UIHotKey.HotKey_NewLiquidityTime.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_InstantLiquidity_Price, UIHotKey.HotKey_NewLiquidityPrice.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_HistoricalLiquidity, UIHotKey.HotKey_NewHistoryWindow.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_CompanyAnnouncements, UIHotKey.HotKey_NewCompanyAnnouncements.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuAddtem_CompanyAnalysis, UIHotKey.HotKey_NewCompanyAnalysis.HotKeyAsString);
        }

        #endregion AddNeeded_AddItemMenuItems

        #region AddNeeded_ViewMenuItems

        /// <summary>
        /// Fills the view menu. Separators come from two sources: AddSeparator calls on the parent,
        /// and separator item fields such as _MainMenuViewItem_Quant_Separator added with
        /// MenuItems.Add. Both kinds sit at the position of their call, so keep them in sequence
        /// when reordering.
        /// </summary>
        protected override void AddNeeded_ViewMenuItems()
        {
            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_ChartCenter);
            // Splits ChartCenter from the rest of the view entries.
            _MainMenuViewItem.AddSeparator();

            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_Quant);
            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_Quant_Separator);

            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_Community);
            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_Community_Separator);

            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_Follow_TickerChart_Community);

            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_IndexAnalysis);
            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_MarkeScope);
            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_MarketPreOpen);
            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_MarketTrades);
            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_BigTrades);

            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_MarketMovers);
            // MarketMovers holds five children, with a separator after Gainers and Losers, before
            // the three Active entries.
            _MainMenuViewItem_MarketMovers.MenuItems.Add(_MainMenuViewItem_MarketMovers_Gainers);
            _MainMenuViewItem_MarketMovers.MenuItems.Add(_MainMenuViewItem_MarketMovers_Losers);
            _MainMenuViewItem_MarketMovers.AddSeparator();
            _MainMenuViewItem_MarketMovers.MenuItems.Add(_MainMenuViewItem_MarketMovers_ActiveVolume);
            _MainMenuViewItem_MarketMovers.MenuItems.Add(_MainMenuViewItem_MarketMovers_ActiveValue);
            _MainMenuViewItem_MarketMovers.MenuItems.Add(_MainMenuViewItem_MarketMovers_ActiveTrades);

            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_TechnicalStrategyReports);
            // Five report entries form the TechnicalStrategyReports submenu; each is given its own
            // shortcut below.
            _MainMenuViewItem_TechnicalStrategyReports.MenuItems.Add(_MainMenuViewItem_TechnicalStrategyReports_MA_Report);
            _MainMenuViewItem_TechnicalStrategyReports.MenuItems.Add(_MainMenuViewItem_TechnicalStrategyReports_IndicatorStatus_Report);
            _MainMenuViewItem_TechnicalStrategyReports.MenuItems.Add(_MainMenuViewItem_TechnicalStrategyReports_TechnicalSignals_Report);
            _MainMenuViewItem_TechnicalStrategyReports.MenuItems.Add(_MainMenuViewItem_TechnicalStrategyReports_OverBought_OverSold_Report);
            _MainMenuViewItem_TechnicalStrategyReports.MenuItems.Add(_MainMenuViewItem_TechnicalStrategyReports_Ichemoko_Reprot);

            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_MarketScope_TechnicalSignals);
            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_FinancailReport);

            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_Alerts_Log);
            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_MarketShareHolders);

            // Groups AnnouncementsCenter and AnalysisCenter at the end of the view menu.
            _MainMenuViewItem.AddSeparator();

            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_AnnouncementsCenter);
            _MainMenuViewItem.MenuItems.Add(_MainMenuViewItem_AnalysisCenter);

            // Attached after the whole view tree is built.
            MenuItems.Add(_MainMenuViewItem);

            // Seventeen view entries get shortcut text. Quant, Community,
            // Follow_TickerChart_Community, FinancailReport, Alerts_Log, MarketShareHolders,
            // AnnouncementsCenter, AnalysisCenter and the two submenu headers get none.
            AddShortcutTextToMenu(_MainMenuViewItem_ChartCenter, UIHotKey.HotKey_NewChartCenter.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_IndexAnalysis, UIHotKey.HotKey_NewIndexAnalysis.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_MarkeScope, UIHotKey.HotKey_NewMarketScope.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_MarketPreOpen, UIHotKey.HotKey_NewMarketPreOpen.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_MarketTrades, UIHotKey.HotKey_NewMarketTrades.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_BigTrades, UIHotKey.HotKey_NewBigTrades.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_MarketMovers_Gainers, UIHotKey.HotKey_NewGainers.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_MarketMovers_Losers, UIHotKey.HotKey_NewLosers.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_MarketMovers_ActiveVolume, UIHotKey.HotKey_NewActiveVolume.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_MarketMovers_ActiveValue, UIHotKey.HotKey_NewActiveValue.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_MarketMovers_ActiveTrades, UIHotKey.HotKey_NewActiveTrades.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_TechnicalStrategyReports_MA_Report, UIHotKey.HotKey_NewMAReport.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_TechnicalStrategyReports_IndicatorStatus_Report, UIHotKey.HotKey_NewTechReport.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_TechnicalStrategyReports_TechnicalSignals_Report, UIHotKey.HotKey_NewSignalsReport.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_TechnicalStrategyReports_OverBought_OverSold_Report, UIHotKey.HotKey_NewOBOSReport.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_TechnicalStrategyReports_Ichemoko_Reprot, UIHotKey.HotKey_NewIchmokReport.HotKeyAsString);
            AddShortcutTextToMenu(_MainMenuViewItem_MarketScope_TechnicalSignals, UIHotKey.HotKey_NewMarketScanTechnicalSignals.HotKeyAsString);
        }

        #endregion AddNeeded_ViewMenuItems

        #region AddNeeded_ToolsMenuItems

        /// <summary>
        /// Fills the tools menu: Watchlist, a separator, six column and filter tools, a second
        /// separator, then Alerts. No shortcut text is added for any tools entry.
        /// </summary>
        protected override void AddNeeded_ToolsMenuItems()
        {
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_Watchlist);
            _MainMenuToolsItem.AddSeparator();

            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_CustomColumn);
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_TechnicalStrategy);
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_FinancialColumn);
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_FreeColumn);
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_ConditionalFormatting);
            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_MarketWatchFilter);

            _MainMenuToolsItem.AddSeparator();

            _MainMenuToolsItem.MenuItems.Add(_MainMenuToolsItem_Alerts);

            // Attached only after its nine entries, separators included, are in place.
            MenuItems.Add(_MainMenuToolsItem);
        }

        #endregion AddNeeded_ToolsMenuItems

        #region AddNeeded_TadawulMenuItems

        /// <summary>
        /// Fills the Tadawul menu. Its two separators are item fields rather than AddSeparator
        /// calls. One follows ConnectWithBroker, and ShowBuySellTape_Separator sits just before
        /// Setting.
        /// </summary>
        protected override void AddNeeded_TadawulMenuItems()
        {
            _MainMenuTadawul.MenuItems.Add(_MainMenuTadawul_ConnectWithBroker);
            _MainMenuTadawul.MenuItems.Add(_MainMenuTadawul_ConnectWithBroker_Separator);

            _MainMenuTadawul.MenuItems.Add(_MainMenuTadawul_MyPortfolios);
            _MainMenuTadawul.MenuItems.Add(_MainMenuTadawul_MyOrders);

            _MainMenuTadawul.MenuItems.Add(_MainMenuTadawul_AccountBalance);

            _MainMenuTadawul.MenuItems.Add(_MainMenuTadawul_CashTransferBetweenAccounts);
            // CashTransfer is added as an entry and then filled with two children, making it a
            // submenu next to CashTransferBetweenAccounts.
            _MainMenuTadawul.MenuItems.Add(_MainMenuTadawul_CashTransfer);
            _MainMenuTadawul_CashTransfer.MenuItems.Add(_MainMenuTadawul_CashTransferFromPortfolio);
            _MainMenuTadawul_CashTransfer.MenuItems.Add(_MainMenuTadawul_CashTransferBetweenPortfolios);

            _MainMenuTadawul.MenuItems.Add(_MainMenuTadawul_SmartOrdersCenter);

            _MainMenuTadawul.MenuItems.Add(_MainMenuTadawul_ShowBuySellTape_Separator);
            _MainMenuTadawul.MenuItems.Add(_MainMenuTadawul_Setting);

            // No shortcut text is assigned in this menu.
            MenuItems.Add(_MainMenuTadawul);
        }

        #endregion AddNeeded_TadawulMenuItems

        #region AddNeeded_ConnectionMenuItems

        /// <summary>
        /// Intentionally adds nothing, so no connection entries come from this class.
        /// </summary>
        protected override void AddNeeded_ConnectionMenuItems()
        {
        }

        #endregion AddNeeded_ConnectionMenuItems

        #region AddNeeded_MyAccountMenuItems

        /// <summary>
        /// Fills the account menu. Connection-state entries (Connect, Disconnect, ReConnect,
        /// OfflineMode, OnlineMode) come first, then a separator field. Subscription and account
        /// entries follow, then another separator field and the analyst and community entries.
        /// </summary>
        protected override void AddNeeded_MyAccountMenuItems()
        {
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_Connect);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_Disconnect);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_ReConnect);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_OfflineMode);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_OnlineMode);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_Connect_Seperator);

            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_UserPoints);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_CurrentSubscriptions);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_RenewSubscriptions);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_AccountInfo);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_Analysis_Separator);

            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_AnalystAccount);
            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_OpenAnalystAccountInCommunity);
            // On Mac, VideoLibrary is skipped and FollowingMarkets follows
            // OpenAnalystAccountInCommunity directly. Elsewhere, VideoLibrary sits between them.
            if (Common.GlobalFlags.IsMac == false)
            {
                _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_VideoLibrary);
            }

            _MainMenuMyAccountItem.MenuItems.Add(_MainMenuMyAccountItem_FollowingMarkets);

            // Attached after the optional entry has been decided, so the Mac check is settled
            // before the menu is shown.
            MenuItems.Add(_MainMenuMyAccountItem);
        }

        #endregion AddNeeded_MyAccountMenuItems

        #region AddNeeded_SettingMenuItems

        /// <summary>
        /// Fills the settings menu with groups separated by AddSeparator calls. The groups are
        /// Toolbars (a submenu), ApplicationFont (a submenu of five sizes), theme, language,
        /// internet connection, the optional ZenraNix entry, application settings, the
        /// HOrder/VOrder pair and CloseAllWindows.
        /// </summary>
        protected override void AddNeeded_SettingMenuItems()
        {
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_Toolbars);
            // Toolbars holds Tools, TickerTape and NewsTape, then a separator, then MarketSummary.
            _MainMenuSettingsItem_Toolbars.MenuItems.Add(_MainMenuSettingsItem_Toolbars_Tools);
            _MainMenuSettingsItem_Toolbars.MenuItems.Add(_MainMenuSettingsItem_Toolbars_TickerTape);
            _MainMenuSettingsItem_Toolbars.MenuItems.Add(_MainMenuSettingsItem_Toolbars_NewsTape);
            _MainMenuSettingsItem_Toolbars.AddSeparator();
            _MainMenuSettingsItem_Toolbars.MenuItems.Add(_MainMenuSettingsItem_Toolbars_MarketSummary);


            _MainMenuSettingsItem.AddSeparator();
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont);
            // The five font entries are added smallest to largest. They are children of
            // ApplicationFont, not of the settings menu.
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Small);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Normal);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Large);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_Xlarge);
            _MainMenuSettingsItem_ApplicationFont.MenuItems.Add(_MainMenuSettingsItem_ApplicationFont_XXlarge);
            _MainMenuSettingsItem.AddSeparator();

            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ApplicationTheme);

            _MainMenuSettingsItem.AddSeparator();
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ChangeLanguage);

            _MainMenuSettingsItem.AddSeparator();
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_InternetConnection);

            // Traced result: off Mac the sequence is InternetConnection, separator, ZenraNix,
            // separator, ApplicationSettings. On Mac it is InternetConnection, this separator,
            // ApplicationSettings, so exactly one separator remains between them.
            _MainMenuSettingsItem.AddSeparator();
            // The ZenraNix settings entry is only added when the app is not running on Mac. Its
            // trailing separator is guarded by the same check for that reason.
            if (Common.GlobalFlags.IsMac == false)
            {
                _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ZenraNix);
                _MainMenuSettingsItem.AddSeparator();
            }

            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_ApplicationSettings);
            _MainMenuSettingsItem.AddSeparator();

            // HOrder and VOrder are grouped together between two separators.
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_HOrder);
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_VOrder);
            _MainMenuSettingsItem.AddSeparator();

            // CloseAllWindows is the last settings entry, after a separator.
            _MainMenuSettingsItem.MenuItems.Add(_MainMenuSettingsItem_CloseAllWindows);

            MenuItems.Add(_MainMenuSettingsItem);
        }

        #endregion AddNeeded_SettingMenuItems

        #region AddNeeded_HelpMenuItems

        /// <summary>
        /// Fills the help menu, mixing separator fields (after TechnicalSupport,
        /// TechnicaStrategyTemplates and DownloadMissingMarketsFlatFiles) with AddSeparator calls.
        /// Each ends up where its call appears.
        /// </summary>
        protected override void AddNeeded_HelpMenuItems()
        {
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_TechnicalSupport);
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_TechnicalSupport_Seperator);
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_RemoteSupport);

            _MainMenuHelpItem.AddSeparator();

            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_HowToConnectTo);
            // HowToConnectTo becomes a submenu with four children: ZenraNix, AmiBroker, Excel and
            // Others. Unlike the settings entry, the ZenraNix help child has no Mac check.
            _MainMenuHelpItem_HowToConnectTo.MenuItems.Add(_MainMenuHelpItem_HowToConnectTo_ZenraNix);
            _MainMenuHelpItem_HowToConnectTo.MenuItems.Add(_MainMenuHelpItem_HowToConnectTo_AmiBroker);
            _MainMenuHelpItem_HowToConnectTo.MenuItems.Add(_MainMenuHelpItem_HowToConnectTo_Excel);
            _MainMenuHelpItem_HowToConnectTo.MenuItems.Add(_MainMenuHelpItem_HowToConnectTo_Others);

            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_VideoTutorials);

            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_Shortcuts);

            _MainMenuHelpItem.AddSeparator();

            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_SecuringWorkSpace);
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_UploadFilterEquation);

            _MainMenuHelpItem.AddSeparator();

            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_TechnicaStrategyTemplates);
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_TechnicaStrategyTemplates_seperator);

            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_DownloadMissingMarketsFlatFiles);
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_DownloadMissingMarketsFlatFiles_Seperator);

            // Upgrade and AboutTickerChartLive close the menu with no separator between them.
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_Upgrade);
            _MainMenuHelpItem.MenuItems.Add(_MainMenuHelpItem_AboutTickerChartLive);

            MenuItems.Add(_MainMenuHelpItem);
        }

        #endregion AddNeeded_HelpMenuItems

        /// <summary>
        /// Releases components only when called with disposing true and the container exists.
        /// base.Dispose runs in every case, so the base control's cleanup is not skipped when
        /// components is null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates an empty container; this method adds nothing to it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
