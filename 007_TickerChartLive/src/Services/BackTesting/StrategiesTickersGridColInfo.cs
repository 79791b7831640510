namespace TickerChartLive.Services.BackTesting
{
    /// <summary>
    /// Columns of a strategy's tickers grid; a member's name is the column key its values are
    /// formatted by.
    /// </summary>
    public enum StrategiesTickersGridColInfo
    {
        LastClose,
        Profit,
        ChangePct
    }
}
