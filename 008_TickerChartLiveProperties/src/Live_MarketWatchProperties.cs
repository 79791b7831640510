using System;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;

using System.ComponentModel;
using TickerChartLib;
using TickerChartDocking.Docking;
using ObtaRia;
using Common;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Abstract key class which should be inherited by all other properties classes
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(clsCYVIVELMyOrdersProperties)), XmlInclude(typeof(clsStrategyBackTestingAlertsCenterProperties)), XmlInclude(typeof(clsAnalysisCompanyProperties)), XmlInclude(typeof(clsSmartOrdersCenterProperties)), XmlInclude(typeof(clsActionsColor)), XmlInclude(typeof(clsAnnouncementCompanyProperties)), XmlInclude(typeof(clsAnnouncementCenterProperties)), XmlInclude(typeof(clsAlertInfo)), XmlInclude(typeof(clsMyAnalysisProperties)), XmlInclude(typeof(clsStrategyBackTestingProperties)), XmlInclude(typeof(clsBackTesting_DockPanel_StrategyHistory_Properties)), XmlInclude(typeof(clsBackTesting_Screen_Companies_Properties)), XmlInclude(typeof(clsBackTesting_DockPanel_CompanyPerformance_Properties)), XmlInclude(typeof(clsBackTesting_Screen_ChartHistoricalData_Properties)), XmlInclude(typeof(clsBackTesting_Screen_ChartLiveBackTesting_StrategyChart_Properties)), XmlInclude(typeof(TradeStationBuySellProperties)), XmlInclude(typeof(clsBackTesting_DockPanel_Chart_Properties)), XmlInclude(typeof(clsBackTesting_DockPanel_StrategiesPerformance_Properties)), XmlInclude(typeof(clsBackTesting_Screen_Actions_Properties)), XmlInclude(typeof(clsNordevioBuySellProperties)), XmlInclude(typeof(clsNordevioMyOrdersProperties)), XmlInclude(typeof(clsCYVIVELBuySellProperties)), XmlInclude(typeof(NordevioTokenInfo)), XmlInclude(typeof(clsNordevioMyPortfolioProperties)), XmlInclude(typeof(clsShareHoldersProperties)), XmlInclude(typeof(clsCompanyStrategyReportProperties)), XmlInclude(typeof(clsTabProperties)), XmlInclude(typeof(clsInternationalMarketsProperties)), XmlInclude(typeof(clsTalsaTroOrdersSearchProperties)), XmlInclude(typeof(clsTalsaTroMyPortfolioProperties)), XmlInclude(typeof(TalsaTroAccountBalanceProperties)), XmlInclude(typeof(clsTalsaTroMyOrdersProperties)), XmlInclude(typeof(LorriLixOrderRequestInfo)), XmlInclude(typeof(ChartCenterLorriLixBuySellProperties)), XmlInclude(typeof(clsTalsaTroBuySellProperties)), XmlInclude(typeof(TalsaTroOrderRequestInfo)), XmlInclude(typeof(TradeStationAccountBalanceProperties)), XmlInclude(typeof(TradeStationTokenInfo)), XmlInclude(typeof(clsApplicationProperties_TradeStationInfo)), XmlInclude(typeof(clsCYVIVELMyPortfolioProperties)), XmlInclude(typeof(ChartCenterTalsaTroBuySellProperties)), XmlInclude(typeof(CYVIVELNewOrderRequestInfo)), XmlInclude(typeof(CYVIVELAccountBalanceProperties)), XmlInclude(typeof(LorriLixAccountBalanceProperties)), XmlInclude(typeof(ChartCenterPaperTradingBuySellProperties)), XmlInclude(typeof(ChartCenterNordevioBuySellProperties)), XmlInclude(typeof(ChartCenterCYVIVELBuySellProperties)), XmlInclude(typeof(ICHRFile)), XmlInclude(typeof(TradeStationMyOrdersProperties)), XmlInclude(typeof(TradeStationMyPortfolioProperties)), XmlInclude(typeof(TradeStationOrderInfo)), XmlInclude(typeof(ChartCenterSeldaBexBuySellProperties)), XmlInclude(typeof(clsLorriLixMyOrdersProperties)), XmlInclude(typeof(clsLorriLixOrdersSearchProperties)), XmlInclude(typeof(clsLorriLixMyPortfolioProperties)), XmlInclude(typeof(clsLorriLixBuySellProperties)), XmlInclude(typeof(ChartCenterTradeStationBuySellProperties)), XmlInclude(typeof(CompanyFinancialReportsProperties)), XmlInclude(typeof(MarketFinancialDataProperties)), XmlInclude(typeof(clsFollowTickerChartCommuityProperties)), XmlInclude(typeof(clsApplicationProperties_ZenraNixSettings)), XmlInclude(typeof(clsApplicationProperties_MarketWatch_LoserCompaniesFlag)), XmlInclude(typeof(clsApplicationProperties_MainForm)), XmlInclude(typeof(clsBigTradesProperties)), XmlInclude(typeof(clsChartLiveProperties)), XmlInclude(typeof(clsChartControlProperties)), XmlInclude(typeof(clsChartCenterProperties)), XmlInclude(typeof(clsApplicationProperties_LoginInfo)), XmlInclude(typeof(clsApplicationProperties_GeneralFormat)), XmlInclude(typeof(clsApplicationProperties)), XmlInclude(typeof(clsAnalysisCenterProperties)), XmlInclude(typeof(clsApplicationProperties_GeneralSettings)), XmlInclude(typeof(clsApplicationProperties_InternetSettings)), XmlInclude(typeof(clsApplicationProperties_GridColors)), XmlInclude(typeof(clsApplicationProperties_MarketWatch_InstantDetailedQuote)), XmlInclude(typeof(clsChartProperties)), XmlInclude(typeof(clsSeldaBexBuySellProperties)), XmlInclude(typeof(clsBackTesting_DockPanel_StrategiesWatch_Properties)), XmlInclude(typeof(clsSeldaBexMyOrdersProperties)), XmlInclude(typeof(clsPaperTradingMyPortfolioProperties)), XmlInclude(typeof(clsColumnsSummaryProperties)), XmlInclude(typeof(clsPaperTradingBuySellProperties)), XmlInclude(typeof(clsPaperTradingMyOrdersProperties)), XmlInclude(typeof(clsCYVIVELOrdersSearchProperties)), XmlInclude(typeof(clsMarketWatchColumnColor)), XmlInclude(typeof(clsPaperTradingAccountBalanceProperties)), XmlInclude(typeof(clsDetailedQuoteProperties)), XmlInclude(typeof(clsMarketWatchColumnDblClickScreen)), XmlInclude(typeof(clsIndexAnalysisProperties)), XmlInclude(typeof(clsHistoricalLiquidityProperties)), XmlInclude(typeof(clsMarketWatchColumnsColors)), XmlInclude(typeof(clsMarketWatchProperties)), XmlInclude(typeof(clsForexMarketWatchProperties)), XmlInclude(typeof(clsMarketReportProperties)), XmlInclude(typeof(clsMarketTradesProperties)), XmlInclude(typeof(clsMyScreenProperties)), XmlInclude(typeof(clsCompanyTradeProperties)), XmlInclude(typeof(clsCompanyTradeSummaryProperties)), XmlInclude(typeof(clsPageProperties)), XmlInclude(typeof(clsTemplateProperties)), XmlInclude(typeof(clsAlertsCenterProperties)), XmlInclude(typeof(clsAlertsLogProperties)), XmlInclude(typeof(clsInstantLiquidityProperties)), XmlInclude(typeof(clsMarketScopeProperties)), XmlInclude(typeof(clsMarketScopeTechnicalSignalsProperties)), XmlInclude(typeof(clsMarketDepthProperties)), XmlInclude(typeof(clsMarketPreOpenProperties)), XmlInclude(typeof(clsMarketDepthByPriceProperties)), XmlInclude(typeof(clsMarketDepthByOrderProperties)), XmlInclude(typeof(clsBackTesting_Screen_StrategyWatch_Properties)), XmlInclude(typeof(clsSeldaBexMyPortfolioProperties)), XmlInclude(typeof(clsBackTesting_Screen_StrategyBySymbol_Properties)), XmlInclude(typeof(clsBackTesting_Screen_Strategy_Properties)), XmlInclude(typeof(clsTechnicalStrategyReportsProperties)), XmlInclude(typeof(clsBackTesting_Screen_ChartLiveBackTesting_Properties)), XmlInclude(typeof(clsBackTesting_Screen_HistoricalData))]
    public abstract class clsProperties
    {
        /// <summary>
        /// Each properties class must have its own window serial number property so create a reference to store it
        /// </summary>
        [XmlIgnore]
        public virtual string WindowGUID { get; set; }

        /// <summary>
        /// Version under which the properties class was serialized, version changes will help in converting properties
        /// between different versions of the application
        /// </summary>                
        [field: DefaultValue(4)]
        public string Version { get; set; }

        // Controls whether properties that still hold their default values are written when this
        // object is serialized.
        public void SetNeedSerializeDefaultProperties(bool needSerializeDefaultProperies)
        {
            m_NeedSerializeDefaultProperies = needSerializeDefaultProperies;
        }

        // Returns the flag set by SetNeedSerializeDefaultProperties. It is true until a caller
        // changes it.
        public bool GetNeedSerializeDefaultProperties()
        {
            return m_NeedSerializeDefaultProperies;
        }
        
        // This static cache is shared by every properties type in the process.
        static string m_StrCurrentVersion = string.Empty;
        // The version is read from the hash file once per process and then cached in a static
        // field. If the read returns null or empty, the cache stays empty, so the file is read
        // again for the next properties object.
        private static string GetCurrentVersion() => string.IsNullOrEmpty(m_StrCurrentVersion) ? (m_StrCurrentVersion = AppUtils.ReadVersionFromHashFile()) : m_StrCurrentVersion;
        // Defaults to true, so default values are written unless a caller turns this off with
        // SetNeedSerializeDefaultProperties.
        bool m_NeedSerializeDefaultProperies = true;
        protected clsProperties()
        {
            // Every new instance is stamped with the running application's version. When a saved
            // file is loaded, the Version element read from the XML replaces this value. That lets
            // older files be recognised and converted.
            Version = GetCurrentVersion();
        }
    }

    /// <summary>
    /// Market watch window settings. Colours start from the current theme, and grid columns,
    /// layout, sorting, filtering and the filter log options are saved with the window.
    /// </summary>
    [Serializable]
    public class clsMarketWatchProperties : clsTabProperties, IThemeProperties
    {
        /// <summary>
        /// This override is not marked XmlIgnore, unlike the base declaration, so the window
        /// identifier is written for market watch settings.
        /// </summary>
        public override string WindowGUID { get; set; }        
        public AutoLinkColor AutoLink { get; set; }
        public string Title { get; set; }
        public bool RealTimeSort { get; set; }
        public bool ShowNotesColumn { get; set; }
        public bool ShowColumnsSummary { get; set; }
        public clsColumnsSummaryProperties ColumnsSummaryProperties { get; set; }
        public bool ShowAlertsColumn { get; set; }
        public bool ShowNewsColumn { get; set; }
        public bool ShowCompaniesWithAccumulatedLossesColumn { get; set; }
        public bool ColorEntireRow { get; set; }
        public bool WithUpDownNetChange { get; set; }
        public bool WithUpDownTick { get; set; }
        public int RowHeight { get; set; }
        public int AutoScrollSpeed { get; set; }

        /// <summary>
        /// The fore color of the index row
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color Index_ForeColor { get; set; }

        /// <summary>
        /// The back color of the index row
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color Index_BackColor { get; set; }

        /// <summary>
        /// The background color of the header part
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color Header_BackColor1 { get; set; }

        /// <summary>
        /// The background color of the footer part
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color Header_BackColor2 { get; set; }

        /// <summary>
        /// The fore rolor of the header part
        /// </summary>
        [XmlElement(Type = typeof(clsXMLColor))]
        public Color Header_ForeColor { get; set; }

        /// <summary>
        /// Properties to defined the column colors in case of up row, down row and no change row
        /// </summary>
        public clsMarketWatchColumnsColors ColumnsColors { get; set; }

        /// <summary>
        /// The properties for the double click actions on the market watch screen
        /// </summary>
        public clsMarketWatchColumnDblClickScreen ColumnsDblClickScreen { get; set; }
        protected string[] _VisibleColumns;
        public string[] VisibleColumns
        {
            get
            {
                return _VisibleColumns;
            }
            set
            {
                // Each legacy name is replaced in place inside the array the caller passed in, so
                // that array is changed as well as stored. A null value throws here, because
                // Array.IndexOf does not accept null.
                int idexOpen = Array.IndexOf(value, "Open");
                if (idexOpen != -1)
                {
                    // Only the first "Open" is renamed, since IndexOf stops at the first match. A
                    // duplicate entry further along keeps its old name.
                    value[idexOpen] = "PreClosePrice"; // to support legacy code
                }
                // "High" becomes "YearHigh" and "Low" becomes "YearLow". Each check looks only for
                // its own old name, so an existing "YearHigh" or "YearLow" is left untouched. For
                // example, {"High","Low"} becomes {"YearHigh","YearLow"}.
                int idexHigh = Array.IndexOf(value, "High");
                if (idexHigh != -1)
                {
                    value[idexHigh] = "YearHigh";  // to support legacy code
                }
                int idexLow = Array.IndexOf(value, "Low");
                if (idexLow != -1)
                {
                    value[idexLow] = "YearLow";  // to support legacy code
                }
                // "Date" is renamed to "Time" in the same way, and again only the first occurrence
                // is changed.
                int idexDate = Array.IndexOf(value, "Date");
                if (idexDate != -1)
                {
                    value[idexDate] = "Time";
                }

                // The stored array is the caller's instance, not a copy. Later changes the caller
                // makes to that array show up in VisibleColumns.
                _VisibleColumns = value;
            }
        }

        /// <summary>
        /// The index of the column which will be the last frozen column
        /// </summary>
        public int FreezeColumnIndex { get; set; }
        /// <summary>
        /// The serialized layout of the main grid. An empty string means no layout has been saved
        /// yet.
        /// </summary>
        public string IGridLayout { get; set; }
        /// <summary>
        /// A string that represents the layout of the custom screen grid
        /// </summary>
        public string CustomGridLayout { get; set; }
        /// <summary>
        /// A string that represents an array of sorted symbols, when we save the config we will update this data member
        /// </summary>
        public string SortingItems { get; set; }

        /// <summary>
        /// The ID of worklist currently used for the market watch configuration
        /// </summary>
        public string WatchlistID { get; set; }

        /// <summary>
        /// The ID of the sector if currently sorting selected by sector
        /// </summary>
        public string SectorID { get; set; }

        /// <summary>
        /// The ID of the condition id currently used for automatic filtering
        /// </summary>
        public string ConditionID { get; set; }

        /// <summary>
        /// flag to indicate if the Market Watch with Market Selector mode will auto scroll
        /// </summary>
        public bool AutoScroll { get; set; }

        /// <summary>
        /// Flag to indicate if indexes should have different colors
        /// </summary>
        public bool UseIndexesDifferentColors { get; set; }

        /// <summary>
        /// Flag to indicate that we will be displaying the filter log
        /// </summary>
        public bool ShowFilterLog { get; set; }

        /// <summary>
        /// The height in pixels of the filter log
        /// </summary>
        public int FilterLogHeight { get; set; }

        /// <summary>
        /// The audio index effect we can use for automatic filtering
        /// </summary>
        public int FilterLogAudioFileIndex { get; set; }

        /// <summary>
        /// The logging option for the automatic filtering
        /// </summary>
        public int LoggingOptionsIndex { get; set; }

        /// <summary>
        /// Whether or not we need to show the popup for the stock being auto filtered
        /// </summary>
        public bool ShowFilterLogPopup { get; set; }

        /// <summary>
        /// Serialized conditional formatting rules for the columns. It has no default and stays
        /// null until it is assigned.
        /// </summary>
        public string ColumnsConditionalFormatting { get; set; }
        
        public clsMarketWatchProperties()
        {
            // The default is written straight to the field and does not go through the
            // VisibleColumns setter. Because of that, the old names "High", "Low" and "Open" stay
            // in the default list. They are only renamed when a value is assigned through the
            // property, for example when the XML is deserialized.
            _VisibleColumns = new string[] { "symbol", "Trend", "name", "Last", "NetChange", "PercentChange", "Volume", "High", "Low", "Open", "Ask", "Bid", "BidVol", "AskVol", "YearHigh", "YearLow", "TradesNo", "Value", "Notes", "Alerts" };
            WindowGUID = "";
            AutoLink = AutoLinkColor.Green;
            Title = "";
            RealTimeSort = true;
            ShowNotesColumn = true;
            ShowColumnsSummary = false;
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowAlertsColumn = true;
            ShowNewsColumn = true;
            ShowCompaniesWithAccumulatedLossesColumn = true;
            ColorEntireRow = false;
            WithUpDownNetChange = true;
            WithUpDownTick = false;
            RowHeight = 21;
            AutoScrollSpeed = 3;
            ColumnsDblClickScreen = new clsMarketWatchColumnDblClickScreen();
            // By default, the columns up to and including index 5 are frozen. In the default
            // column list, that is from "Symbol" through "PercentChange".
            FreezeColumnIndex = 5;
            IGridLayout = "";
            CustomGridLayout = "";
            SortingItems = "";
            WatchlistID = "";
            // "-1" means no sector is selected. ConditionID uses the same value to mean no
            // automatic filter condition.
            SectorID = "-1";
            ConditionID = "-1";
            AutoScroll = false;
            UseIndexesDifferentColors = true;
            ShowFilterLog = false;
            // -1 means no filter log height has been saved yet.
            FilterLogHeight = -1;
            FilterLogAudioFileIndex = 0;
            LoggingOptionsIndex = 0;
            ShowFilterLogPopup = true;
            // Runs last, because SetThemeColors calls ColumnsSummaryProperties.SetThemeColors and
            // needs the instance created above. Called earlier, it would throw a
            // NullReferenceException.
            SetThemeColors();
        }

        /// <summary>
        /// Reapplies the current theme's grid colours. ColumnsColors is replaced with a new
        /// instance, so any customised column colours are lost each time this runs.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            Index_BackColor = ObtaRia.Main.CurrentTheme.Grid_Index_BackColor;
            Index_ForeColor = ObtaRia.Main.CurrentTheme.Grid_Index_ForeColor;
            Header_BackColor1 = ObtaRia.Main.CurrentTheme.Grid_Header_BackColor1;
            Header_BackColor2 = ObtaRia.Main.CurrentTheme.Grid_Header_BackColor2;
            Header_ForeColor = ObtaRia.Main.CurrentTheme.Grid_Header_ForeColor;
            ColumnsColors = new clsMarketWatchColumnsColors();
            // ColumnsSummaryProperties must not be null here. If a deserialized file sets it to
            // null, this call throws.
            ColumnsSummaryProperties.SetThemeColors();
        }
    }
    
}
