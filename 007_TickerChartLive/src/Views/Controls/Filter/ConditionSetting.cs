namespace TickerChartLive.Views.Controls.Filter
{
    /// <summary>
    /// The logical operators that join a filter's conditions, as the filter service reads them
    /// (MarketWatchFilterService.LogicalOperators).
    /// </summary>
    internal static class ConditionSetting
    {
        internal const string LOGICALOPERATOR_AND = "AND";
        internal const string LOGICALOPERATOR_OR = "OR";
    }
}
