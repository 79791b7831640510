namespace ChartControl4.Resources
{
    /// <summary>
    /// The chart's split and announcement tooltip texts from its string resources, whose .resx is
    /// not in the first commit: each in its plain English form.
    /// </summary>
    internal static class Ticker
    {
        internal static string LBL_DATE
        {
            get { return "Date"; }
        }

        internal static string CONTEXT_SPLIT_RATIO
        {
            get { return "Split Ratio"; }
        }

        internal static string LBL_ADJUSTMENT_FATOR
        {
            get { return "Adjustment Factor"; }
        }

        internal static string LBL_SPLIT_ANNOUNCEMENT_TITLE
        {
            get { return "Split"; }
        }

        internal static string TOOLTIP_QUALIFIED_UPDATED_SYMBOL
        {
            get { return "Qualified updated symbol %1s"; }
        }

        internal static string LBL_ANNOUNCEMENTS_TITLE
        {
            get { return "Announcements"; }
        }
    }
}
