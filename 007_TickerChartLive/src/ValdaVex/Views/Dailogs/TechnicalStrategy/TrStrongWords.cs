namespace TickerChartLive.Views.Dailogs.TechnicalStrategy
{
    /// <summary>
    /// Fixed words of the technical strategy dialogs: the form name under which the parameter
    /// dialog looks its texts up, and the indicator parameter names they test for.
    /// </summary>
    internal static class TrStrongWords
    {
        public const string TechnicalStrategyParameterDialog = "TechnicalStrategyParameterDialog";

        internal static class Parameters
        {
            // The name of an indicator's data-array parameter, as IndicatorSeries tests it.
            public const string source = "source";
        }
    }
}
