namespace TickerChartLive.Loaders.Trading.Nordevio
{
    /// <summary>
    /// The Nordevio trading service's addresses (formats of NordevioService.NordevioBaseUrl), its
    /// headers and the keys of the request parameters.
    /// </summary>
    public static class NordevioConstantsHolder
    {
        // Addresses: {0} is the service's base address.
        public const string PortfolioQueueIDUrl = "{0}/portfolio/queue";
        public const string GetPortfoliosUrl = "{0}/portfolio/list";
        public const string GetPurchasePowerUrl = "{0}/portfolio/purchasepower";
        public const string GetPositionsUrl = "{0}/portfolio/positions";
        public const string GetOrdersUrl = "{0}/order/list";
        public const string AddUpdateOrderUrl = "{0}/order/preconfirm";
        public const string UpdateOrderUrl = "{0}/order/preconfirmupdate";
        public const string ConfirmAddUpdateOrderUrl = "{0}/order/confirm";
        public const string ConfirmUpdateOrderUrl = "{0}/order/confirmupdate";
        public const string DeleteOrderUrl = "{0}/order/cancel";
        public const string RevertOrderUrl = "{0}/order/revert";
        public const string GetOrderDetailsUrl = "{0}/order/details";
        public const string CalculateOrderUrl = "{0}/order/calculate";

        // Headers.
        public const string LanguageHeader = "Accept-Language";
        public const string EnglishLanguage = "en";
        public const string ArabicLanguage = "ar";

        // Keys of the request parameters: each is the key under which NordevioDataLoader passes the
        // value that NordevioHttpRequests reads through it (and sends under it), paired by meaning
        // and type; the keys that only name a field of the body (the queue's resend flag, the
        // order's type and day flag, the orders' exchange codes) are the body's own.
        public const string BearerAuthorizationKey = "Token";
        public const string CustomerIDParameter = "PortfolioNumber";
        public const string QueueCustomerIDParameter = "PortfolioNumber";
        public const string ResendNotificationParameter = "resendNotification";
        public const string PoratfolioIDParameter = "ExchangeCode";
        public const string PortfoliosIDsParameter = "exchangeCodes";
        public const string OrdersPortfolioIDParameter = "orderStatusGroup";
        public const string OrdersPortfoliosIDsParameter = "exchangeCodes";
        public const string NordevioParameter = "symbol";
        public const string CashAccountNumberParameter = "Symbol";
        public const string OrderIDParameter = "ExpirationTillDate";
        public const string SymbolParameter = "Symbol";
        public const string QuantityParameter = "Quantity";
        public const string PriceParameter = "ExecutionType";
        public const string LimitPriceParameter = "Price";
        public const string ConditionPriceParameter = "DiscloseQuantity";
        public const string PlaceIDParameter = "Id";
        public const string ValidityParameter = "ExpirationType";
        public const string SideParameter = "Type";
        public const string CalculateSideParameter = "Type";
        public const string OrderTypeParameter = "OrderType";
        public const string DayOrderParameter = "dayOrder";
        public const string CommissionParameter = "BuyingPower";
    }
}
