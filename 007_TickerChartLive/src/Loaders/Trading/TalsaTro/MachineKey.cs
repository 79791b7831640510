namespace TickerChartLive.Loaders.Trading.TalsaTro
{
    /// <summary>
    /// TalsaTro's request constants: every operation posts to the one base URL of the links
    /// settings, and the operation names below head its entries in the broker's log.
    /// </summary>
    public static class MachineKey
    {
        /// <summary>
        /// Formatted with the TalsaTro base URL of the links settings.
        /// </summary>
        public const string BASE_URL = "{0}";

        /// <summary>
        /// A reply that holds this text carries an error object (TalsaTroErrorResponse).
        /// </summary>
        public const string ERROR_TOKEN = "\"error\"";

        public const string GET_ENCRYPTION_KEY = "GetEncryptionKey";
        public const string LOGIN = "Login";
        public const string VERIFY_OTP = "VerifyOtp";
        public const string RESEND_OTP = "ResendOtp";
        public const string LOGOUT = "Logout";
        public const string GET_PURCHASE_POWER = "GetPurchasePower";
        public const string GET_PORTFOLIO_POSITIONS = "GetPortfolioPositions";
        public const string LIST_ORDERS = "ListOrders";
        public const string GET_ORDER_DETAILS = "GetOrderDetails";
        public const string CLOSE_ALL_POSITIONS = "CloseAllPositions";
        public const string PLACE_ORDER = "PlaceOrder";
        public const string EDIT_ORDER = "EditOrder";
        public const string CANCEL_ORDER = "CancelOrder";
    }
}
