/*
 * Holds the English captions of the market tools toolbar's buttons as string constants. The class
 * does no work and keeps no state, so callers simply read a member by name wherever a button needs
 * its caption.
 */
namespace TickerChartLive.Views.Controls.ToolsToolBar
{
    /// <summary>
    /// Captions of the market tools toolbar's buttons.
    /// </summary>
    internal static class U
    {
        /// <summary>
        /// An underscore in a name ties a sub-item to its group, as in MarketScope_MarketMovers and
        /// the three AnalysisCenter_ entries. The values themselves carry no mark of the group.
        /// </summary>
        internal const string Market = "Market";
        internal const string MarketsList = "Markets List";
        internal const string Watchlists = "Watchlists";
        internal const string IndexAnalysis = "Index Analysis";
        internal const string MarketScope = "Market Scope";
        internal const string MarketScope_MarketMovers = "Market Movers";
        internal const string PreOpen = "Pre-Open";
        internal const string ScannerTechnicalSignals = "Technical Signals Scanner";
        internal const string ShareHolders = "Share Holders";
        /// <summary>
        /// The name and the text differ here: AlertsLogOnFloor reads "Alerts Log". To find where a
        /// button uses this caption, search by the member name, not by the text.
        /// </summary>
        internal const string AlertsLogOnFloor = "Alerts Log";
        internal const string AlgorithmTechnicalStrategyReports = "Technical Strategy Reports";
        internal const string AnalysisCenter = "Analysis Center";
        internal const string AnalysisCenter_BigTransactions = "Big Trades";
        internal const string AnalysisCenter_MarketFinancial = "Market Financial Data";
        internal const string AnalysisCenter_MarketTransactions = "Market Trades";
        internal const string AnnouncementsCenter = "Announcements Center";
    }
}
