namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    /// <summary>
    /// The field keys the strategy-watch grid formats its cells by. Each key is the name of its
    /// member.
    /// </summary>
    public static class DataStoreFieldNames
    {
        public const string Symbol = "Symbol";
        public const string ChangePct = "ChangePct";
    }
}
