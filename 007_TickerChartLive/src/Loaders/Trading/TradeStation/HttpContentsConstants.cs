namespace TickerChartLive.Loaders.Trading.TradeStation
{
    /// <summary>
    /// TradeStation's request addresses (formatted with the base URL of the selected account type,
    /// then the account or order key), the keys of the argument dictionaries that
    /// TradeStationDataLoader fills and TradeStationHttpRequests reads, and the refresh token form.
    /// </summary>
    public static class HttpContentsConstants
    {
        public const string AccessToken = "access_token";
        public const string AccountoIDKey = "accountKeys";
        public const string AccountIDsKey = "accountIDs";
        public const string OrderID = "orderID";
        public const string PostData = "postData";

        /// <summary>
        /// A 401 reply whose body holds this text is an expired session.
        /// </summary>
        public const string Error = "error";

        public const string RefreshTokenContent = "grant_type=refresh_token&client_id={0}&client_secret={1}&refresh_token={2}";
        public const string RefreshTokenAccpet = "application/json";

        public const string GetAccountsHttpRequest = "{0}/accounts?access_token={1}";
        public const string GetAccountsBalancesHttpRequest = "{0}/accounts/{1}/balances";
        public const string GetAccountsPositionsHttpRequest = "{0}/accounts/{1}/positions";
        public const string GetAccountsOrdersHttpRequest = "{0}/accounts/{1}/orders";
        public const string ConfirmOrderHttpRequest = "{0}/orders/confirm";
        public const string SubmitOrderHttpRequest = "{0}/orders";
        public const string CancelOrderHttpRequest = "{0}/orders/{1}";
        public const string UpdateOrderHttpRequest = "{0}/orders/{1}";
        public const string RequestAvailableExchangesHttpRequest = "{0}/orders/routes";
    }
}
