namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// Numbers of the texts that the floating buy/sell dialog passes with its hidden strings.
    /// </summary>
    public static class ArabizedText
    {
        public enum ValueType
        {
            Label,
            LayoutName,
            Symbol
        }
    }
}
