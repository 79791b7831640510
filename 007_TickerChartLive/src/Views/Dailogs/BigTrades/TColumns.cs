namespace TickerChartLive.Views.Dailogs.BigTrades
{
    /// <summary>
    /// The screen names the big trades dialog asks column captions for.
    /// </summary>
    public static class TColumns
    {
        public const string Basic = "BigTrades";
    }
}
