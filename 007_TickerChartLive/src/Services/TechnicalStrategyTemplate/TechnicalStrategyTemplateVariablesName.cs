namespace TickerChartLive.Services.TechnicalStrategyTemplate
{
    /// <summary>
    /// Names of the template variables that get their own editor: a signal operation is chosen
    /// from the list its variable carries, not typed as a number.
    /// </summary>
    public static class TechnicalStrategyTemplateVariablesName
    {
        public const string SIGNAL_OPERATION = "Signal Operation";
    }
}
