/*
 * Holds the English texts of the market depth screen as string constants, grouped by name prefix:
 * messages (Global_), the two side headers, content menu entries (Content_), toolbar settings
 * entries (TbarSetting_), the toolbar's two buttons (Tbar_) and the columns summary title.
 */
namespace TickerChartLive.Views.Screens.MarketDepth
{
    /// <summary>
    /// The English texts of the market depth screen, given with their text numbers to
    /// TcTextTranslation.ArabizingFormText.
    /// </summary>
    public static class TextNameIDs
    {
        public const string Global_MarketDepthNotSupported = "Market depth is not supported for this company.";
        public const string Global_NoCompanySelectedForOperation = "No company is selected.";
        public const string Global_NotAuthorizedToViewMarket = "You are not authorized to view this market.";
        /// <summary>
        /// These hold the same strings as CompanyInfo.BidColumn and AskColumn, but they are
        /// separate constants, so changing one does not change the other.
        /// </summary>
        public const string MarketDepth_Bid = "Bid";
        public const string MarketDepth_Ask = "Ask";
        public const string MarketDepth_Content_ColsAutoFill = "Auto Fill Columns";
        public const string MarketDepth_Content_CompanySummaryBar = "Company Summary Bar";
        public const string MarketDepth_Content_Properties = "Properties...";
        public const string MarketDepth_Content_ShowDepthMeter = "Show Depth Meter";
        public const string MarketDepth_Content_ShowVolumeBars = "Show Volume Bars";
        /// <summary>
        /// Same text as MarketDepth_TbarSetting_VerticalVew. The two names are separate constants,
        /// so editing one leaves the other as it is.
        /// </summary>
        public const string MarketDepth_Content_VerticalView = "Vertical View";
        public const string MarketDepth_TbarSetting_DepthMeter = "Depth Meter";
        public const string MarketDepth_TbarSetting_GrBgCol = "Gradual Background Colors";
        public const string MarketDepth_TbarSetting_Totals = "Totals Row";
        public const string MarketDepth_TbarSetting_VerticalVew = "Vertical View";
        public const string MarketDepth_TbarSetting_VolBars = "Volume Bars";
        public const string MarketDepth_Tbar_EnterOrd = "Enter Order";
        public const string MarketDepth_Tbar_Settings = "Settings";
        public const string Quotes_Columns_Summary_Columns_Summary = "Columns Summary";
    }
}
