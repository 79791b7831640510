namespace TickerChartLive_Properties
{
    /// <summary>
    /// The "all" choices of the windows' filter lists, as the filter values hold them ("-1" is
    /// every sector, every alert).
    /// </summary>
    public static class Filtering
    {
        public const string strFilteringListItem_Sector = "-1";
        public const string strFilteringListItem_AllAlerts = "-1";
    }
}
