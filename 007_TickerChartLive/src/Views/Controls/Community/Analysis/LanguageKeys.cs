namespace TickerChartLive.Views.Controls.Community.Analysis
{
    /// <summary>
    /// Texts of the analysis lists and their pagination bar, and the analysis page's path on the
    /// community portal.
    /// </summary>
    internal static class LanguageKeys
    {
        internal const string Keys_Analysis = "Analysis";
        internal const string Keys_AnalysisEmptyPageMessage = "There is no analysis yet";
        internal const string Keys_AnalysisFeedEmptyPageMessage = "There is no analysis in your feed yet";
        internal const string Keys_AnalysisFeedEmptyPageMessage1 = "There are no notifications yet";
        internal const string Keys_PaginationPreText = "Previous";
        internal const string Keys_PaginationPostText = "Next";
        internal const string Keys_PaginationPreText1 = "Previous";
        internal const string Keys_PaginationPostText1 = "Next";
        internal const string Keys_PortalPath_Analysis = "analysis";
    }

    /// <summary>
    /// Texts of the chart center's company analysis list.
    /// </summary>
    internal static class ChartCenterLocalization
    {
        internal const string NoAnalysis = "There is no analysis for this company";
        internal const string PaginationBar_Previous = "Previous";
        internal const string PaginationBar_Next = "Next";
    }
}
