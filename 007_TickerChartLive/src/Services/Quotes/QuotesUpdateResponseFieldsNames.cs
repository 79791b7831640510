namespace TickerChartLive.Services.Quotes
{
    /// <summary>
    /// Names of the fields a quote update carries besides the columns. Each name is the name of its member.
    /// </summary>
    public static class QuotesUpdateResponseFieldsNames
    {
        /// <summary>True on the first quote of a symbol, whose values are not changes to highlight.</summary>
        public const string IsFist = "IsFist";
    }
}
