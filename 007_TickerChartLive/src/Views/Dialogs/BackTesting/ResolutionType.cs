namespace TickerChartLive.Views.Dialogs.BackTesting
{
    /// <summary>
    /// The data intervals a strategy is tested on, as its DataInterval holds them.
    /// </summary>
    public static class ResolutionType
    {
        public const string Day = "1d";
        public const string Intraday = "1h";
        public const string Second = "1s";
    }
}
