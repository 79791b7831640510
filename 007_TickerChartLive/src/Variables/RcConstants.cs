namespace TickerChartLive.Variables
{
    public static class RcConstants
    {
        /// <summary>
        /// The abbreviation of the Saudi (Tadawul) market, as SeldaBex's configuration names it.
        /// </summary>
        public const string TadawulMarket = "TAD";
    }
}
