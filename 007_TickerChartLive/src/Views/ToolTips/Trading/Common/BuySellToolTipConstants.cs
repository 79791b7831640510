namespace TickerChartLive.Views.ToolTips.Trading.Common
{
    /// <summary>
    /// The English texts of the buy quantity tooltip, by name.
    /// </summary>
    public static class BuySellToolTipConstants
    {
        public const string QUANTITY = "Quantity";
    }
}
