namespace TickerChartLive.Loaders.Trading.TradeStation
{
    /// <summary>
    /// TradeStation sign-in constants (the keys of the token reply and the program's client
    /// credentials) and the operation names that head the log entries of failed replies.
    /// </summary>
    public static class TradeStationConsts
    {
        public const string GrantType = "authorization_code";

        /// <summary>
        /// The program's client credentials with the broker are not in its sources; sign-in with
        /// them empty is refused by the broker's server.
        /// </summary>
        public const string ApiKey = "";
        public const string ClientSecret = "";
        public const string ProxyApiKey = "";

        /// <summary>
        /// The order status of an accepted order, in lower case as the replies' statuses are
        /// compared: "ord001", the status the parser reads as success (TradeStationParser).
        /// </summary>
        public const string Success = "ord001";

        public const string TokenResponseKey = "access_token";
        public const string RefreshToeknResponseKey = "refresh_token";
        public const string UserIDResponseKey = "userid";

        public const string AccountsResponsePrefix = "GetAccounts";
        public const string AccountsBalancesResponsePrefix = "GetAccountsBalances";
        public const string AccountsPositionsResponsePrefix = "GetAccountsPositions";
        public const string AccountsOrdersResponsePrefix = "GetAccountsOrders";
        public const string AvailableExchangesResponsePrefix = "RequestAvailableExchanges";
        public const string OrderConfirmResponsePrefix = "ConfirmOrder";
        public const string OrderResponsePrefix = "SubmitOrder";
        public const string UpdateOrderResponsePrefix = "UpdateOrder";
        public const string CancelOrderResponsePrefix = "CancelOrder";
        public const string TakeProfitAndStopLossOrderResponsePrefix = "UpdateTakeProfitOrder";
        public const string StopLossOrderResponsePrefix = "UpdateStopLossOrder";
    }
}
