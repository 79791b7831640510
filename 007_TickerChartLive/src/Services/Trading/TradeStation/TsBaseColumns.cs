namespace TickerChartLive.Services.Trading.TradeStation
{
    /// <summary>
    /// The quote fields the TradeStation order ticket subscribes to; each field's key is the
    /// member's name (ToString()).
    /// </summary>
    public enum TsBaseColumns
    {
        SYMBOL,
        NAME,
        TIME,
        LASTTRADE,
        ASK,
        BID,
        OPEN,
        PREVCLOSE,
        _52WEEKHI,
        _52WEEKLO
    }
}
