/*
 * Holds the column keys for the strategy-watch grid, listed alphabetically from the action columns
 * to the unread flag. Being const strings, their values are copied into every assembly that
 * references them, so changing a value needs those assemblies rebuilt.
 */
namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    /// <summary>
    /// The column keys of the strategy-watch grid. Each key is the name of its member.
    /// </summary>
    public static class articlesColumns
    {
        public const string STGWATCH_ACTION = "STGWATCH_ACTION";
        public const string STGWATCH_ACTIONPRICE = "STGWATCH_ACTIONPRICE";
        public const string STGWATCH_ACTIONSTATUS = "STGWATCH_ACTIONSTATUS";
        public const string STGWATCH_ACTIONTYPE = "STGWATCH_ACTIONTYPE";
        public const string STGWATCH_BARSCOUNT = "STGWATCH_BARSCOUNT";
        public const string STGWATCH_CHANGEPCT = "STGWATCH_CHANGEPCT";
        public const string STGWATCH_COMPANY = "STGWATCH_COMPANY";
        public const string STGWATCH_COMPANYNAME = "STGWATCH_COMPANYNAME";
        public const string STGWATCH_INTERVAL = "STGWATCH_INTERVAL";
        public const string STGWATCH_STRATEGY = "STGWATCH_STRATEGY";
        public const string STGWATCH_TIME = "STGWATCH_TIME";
        public const string STGWATCH_UNREAD = "STGWATCH_UNREAD";
    }
}
