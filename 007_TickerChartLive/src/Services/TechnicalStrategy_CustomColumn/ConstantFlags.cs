namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    /// <summary>
    /// Marks the program's ids carry: a technical strategy's id starts with its prefix.
    /// </summary>
    internal static class ConstantFlags
    {
        internal const string Technical_strategy_PREFIX = "TS";
    }
}
