namespace TickerChartLib
{
    /// <summary>
    /// Filter values of the LorriLix broker windows.
    /// </summary>
    public static class LorriLix
    {
        /// <summary>
        /// The analysis list of every analyst (no analyst chosen): the analysis center's value for
        /// it (AnalysisCenterScreen.OLK_PROJECT_ID_MARKET reads it); any other is read as an analyst.
        /// </summary>
        public const string AllAnalyst = "E2nC8PpKP8p65vWcXXrnNZ5dn9lqHL+n";

        /// <summary>
        /// The orders of the portfolio chosen in the window; none is chosen at first.
        /// </summary>
        public const string OnlySlectedPortfolioFilter = "";

        /// <summary>
        /// The positions of all portfolios together ("-1", shown as the total), at average cost.
        /// </summary>
        public const string AverageCostsAllPortfoliosAndWithoutEmptySymbols = "-1";
    }
}
