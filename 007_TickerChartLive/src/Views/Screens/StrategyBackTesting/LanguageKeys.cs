/*
 * None of the members sets a value, so each takes its position as its number, from
 * Label_NoConnectionError as 0 to Menu_MarketWatch_CreateNewWatchlist as 31. Inserting or
 * reordering members shifts the number of every key after that point, and with it the text looked
 * up under that number.
 */
namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    /// <summary>
    /// The numbers under which the strategy screens' texts are looked up for translation.
    /// </summary>
    public enum LanguageKeys
    {
        Label_NoConnectionError,
        /// <summary>
        /// This key has the number 1. A string key of the same name is in MessageBoxesText.
        /// </summary>
        MessageBoxMessage_NoConnection,
        Menu_ChartWindow_AutoSizeWindow,
        Label_SelectColumns,
        Menu_ChartWindow_FreezeColumnUpTo,
        Menu_MarketWatch_DeleteSymbol,
        Menu_View_Horizontal,
        Menu_View_StrategiesPerformance,
        Menu_View_CompaniesPerformance,
        Menu_View_Chart,
        Menu_View_HistoricalData,
        Menu_StrategiesList_AddToStrategyWatchlist,
        Menu_MarketWatch_AddAlert,
        Menu_AlertsCenterToolsStrategy_AddAStrategy,
        Menu_AlertsCenterToolsStrategy_Edit,
        Menu_AlertsCenterToolsStrategy_Clone,
        Menu_Strategies_Follow,
        Menu_View_HistoryTrades_BuiltInStategy,
        Menu_Strategies_Export,
        Menu_Watchlist_AddToNewWatchlist3,
        Menu_MarketWatchWatchlist_Add_Selection_To,
        Menu_MarketWatchWatchlist_Delete_Company,
        Menu_MarketWatchWatchlist_Delete_Selection,
        Menu_MarketWatch_ColumnSettings,
        Label_GridColors,
        Header_BackTestingSettings,
        Menu_MarketWatch_Properties,
        MessageBoxTitle_ExportingTradingStrategies_Error,
        MessageBoxMessage_ExportingTradingStrategies_Error,
        MessageBoxTitle_Delete,
        MessageBoxMessage_DeleteStrategyMessage,
        /// <summary>
        /// This is the last member, so new keys appended after it leave all existing numbers
        /// unchanged.
        /// </summary>
        Menu_MarketWatch_CreateNewWatchlist
    }
}
