namespace TickerChartLive.Services.Filter
{
    /// <summary>
    /// The built-in technical strategies that the default market watch filters name by number.
    /// </summary>
    public enum Strategies
    {
        PSAR1Hour_Slow_Green_1Day_RED
    }
}
