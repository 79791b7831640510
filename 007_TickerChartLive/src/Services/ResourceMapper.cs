namespace TickerChartLive.Services
{
    /// <summary>
    /// Titles that the community controls pass to the forms' translation.
    /// </summary>
    public static class ResourceMapper
    {
        public const string SurroundingCompanyAnalysisTitle = "Company Analysis";
    }
}
