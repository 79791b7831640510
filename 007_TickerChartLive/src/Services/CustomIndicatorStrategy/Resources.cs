namespace TickerChartLive.Services.CustomIndicatorStrategy
{
    /// <summary>
    /// Fixed texts of the custom indicators used as strategies: the words of the formula language
    /// that no indicator may be named (each is its member's name without the KeywordName ending),
    /// the separator of an indicator's name and parameters, the prefix of a candle delay
    /// parameter and the mark a strategy's custom indicator caption carries.
    /// </summary>
    internal static class Resources
    {
        internal const string formulaParametersSeparator = "_";
        internal const string candleDelayValuePrefix = "delay";
        internal const string technicalStrategiesCustomIndicatorIdentifier = "[TS]";

        internal const string amountKeywordName = "amount";
        internal const string candleIndexKeywordName = "candleIndex";
        internal const string candleKeywordName = "candle";
        internal const string candleListeningIndexKeywordName = "candleListeningIndex";
        internal const string closeKeywordName = "close";
        internal const string dateKeywordName = "date";
        internal const string downtimeCountedCandlesKeywordName = "downtimeCountedCandles";
        internal const string endIndexKeywordName = "endIndex";
        internal const string highKeywordName = "high";
        internal const string lastCompleteCandlesKeywordname = "lastCompleteCandles";
        internal const string lastCompleteDowntimeCandlesKeywordName = "lastCompleteDowntimeCandles";
        internal const string lastCompleteUptimeCandlesKeywordName = "lastCompleteUptimeCandles";
        internal const string lastDayCandleNewsIDKeywordName = "lastDayCandleNewsID";
        internal const string lowKeywordName = "low";
        internal const string openKeywordName = "open";
        internal const string startIndexKeywordName = "startIndex";
        internal const string stockIDKeywordName = "stockID";
        internal const string tablestaticColumnPropertyKeywordName = "tablestaticColumnProperty";
        internal const string talibKeywordName = "talib";
        internal const string technicalFunctionDescriptionKeywordName = "technicalFunctionDescription";
        internal const string technicalFunctionKeywordName = "technicalFunction";
        internal const string timeKeywordName = "time";
        internal const string uptimeCountedCandlesKeywordName = "uptimeCountedCandles";
        internal const string volumeKeywordName = "volume";
    }
}
