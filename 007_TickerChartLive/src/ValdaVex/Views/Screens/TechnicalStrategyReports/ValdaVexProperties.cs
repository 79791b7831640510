namespace TickerChartLive.Views.Screens.TechnicalStrategyReports
{
    /// <summary>
    /// The reports screen's current properties: the key of its trailing add-company row, which
    /// the context menu treats as no company.
    /// </summary>
    public static class ValdaVexProperties
    {
        public static class Main
        {
            public static readonly ReportsScreenProperties CurrentProperties = new ReportsScreenProperties();
        }

        public sealed class ReportsScreenProperties
        {
            /// <summary>
            /// The key TechnicalStrategyReportsScreen gives the row it adds after the companies.
            /// </summary>
            public string IndexRowKey
            {
                get { return "NewRow"; }
            }
        }
    }
}
