namespace TickerChartLive.Loaders
{
    /// <summary>
    /// Keys of the requests and JSON replies of the watchlist and subscription services. The keys
    /// of a request's parameters are the ones its loader puts in them (token, watchlists,
    /// watchlistid, name, companies).
    /// </summary>
    public static class Fields
    {
        public const string AUTHORIZATION = "token";
        public const string Authorization_Token = "token";
        public const string WATCHLIST_SESSION_TOKEN = "token";
        public const string LANG_ = "lang";

        public const string WATCHLIST_IDS = "watchlists";
        public const string Cloud_WATCHLIST_UNIQUE_ID = "watchlistid";
        public const string Cloud_WATCHLIST_NAME = "name";
        public const string Cloud_WATCHLIST_COMPANIES = "companies";

        public const string DATA = "data";
        public const string ID = "id";
        public const string NAME = "name";
        public const string COMPANIES = "companies";
        public const string IS_DELETED = "isDeleted";
        public const string VALUE_TRUE = "true";

        public const string DATA__SUBSCRIPTIONS_INFO = "subscriptionsInfo";
        public const string DATA__MARKET = "market";
        public const string DATA__TYPE = "type";
        public const string DATA__PAID = "paid";
        public const string DATA__START = "start";
        public const string DATA__END = "end";
    }
}
