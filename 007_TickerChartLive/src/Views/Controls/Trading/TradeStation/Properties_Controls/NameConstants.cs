/*
 * Holds, as string constants, the names that the TradeStation properties controls give themselves.
 * Each value equals its member's name.
 */
namespace TickerChartLive.Views.Controls.Trading.TradeStation.Properties_Controls
{
    /// <summary>
    /// The names the TradeStation properties controls give themselves.
    /// </summary>
    public static class NameConstants
    {
        /// <summary>
        /// Portfolio and orders each have a column colors control and a column editor. All four
        /// values differ, so code that finds a control by its name can tell them apart.
        /// </summary>
        public const string TradeStationMyPortfolioColumnsColorControl = "TradeStationMyPortfolioColumnsColorControl";
        public const string TradeStationMyOrdersColumnsColorControl = "TradeStationMyOrdersColumnsColorControl";
        public const string TradeStationMyPortfolioEditSelectedColumnsControl = "TradeStationMyPortfolioEditSelectedColumnsControl";
        public const string TradeStationMyOrdersEditSelectedColumnsControl = "TradeStationMyOrdersEditSelectedColumnsControl";
    }
}
