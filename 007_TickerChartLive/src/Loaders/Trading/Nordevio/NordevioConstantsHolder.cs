/*
 * Holds only text constants for the Nordevio trading service: address formats, an HTTP header with
 * its two values, and keys for request parameters. The address formats take the base address as
 * their only argument to string.Format, so any literal brace added to a path must be doubled.
 * Nothing here sends requests or checks replies.
 */
namespace TickerChartLive.Loaders.Trading.Nordevio
{
    /// <summary>
    /// The Nordevio trading service's addresses (formats of NordevioService.NordevioBaseUrl), its
    /// headers and the keys of the request parameters. Keys that NordevioDataLoader already puts in
    /// a request's parameters (Token, Symbol, Quantity, Price, OrderId ...) keep the names it uses.
    /// </summary>
    public static class NordevioConstantsHolder
    {
        // Addresses: {0} is the service's base address.
        public const string PortfolioQueueIDUrl = "{0}/portfolio/queue";
        /// <summary>
        /// Portfolio addresses share the /portfolio/ path and order addresses the /order/ path;
        /// only the last segment tells the calls apart.
        /// </summary>
        public const string GetPortfoliosUrl = "{0}/portfolio/list";
        public const string GetPurchasePowerUrl = "{0}/portfolio/purchasepower";
        public const string GetPositionsUrl = "{0}/portfolio/positions";
        public const string GetOrdersUrl = "{0}/order/list";
        public const string AddUpdateOrderUrl = "{0}/order/preconfirm";
        /// <summary>
        /// Updates have their own pair of addresses, preconfirmupdate and confirmupdate, beside the
        /// preconfirm and confirm pair of AddUpdateOrderUrl and ConfirmAddUpdateOrderUrl.
        /// </summary>
        public const string UpdateOrderUrl = "{0}/order/preconfirmupdate";
        public const string ConfirmAddUpdateOrderUrl = "{0}/order/confirm";
        public const string ConfirmUpdateOrderUrl = "{0}/order/confirmupdate";
        public const string DeleteOrderUrl = "{0}/order/cancel";
        public const string RevertOrderUrl = "{0}/order/revert";
        public const string GetOrderDetailsUrl = "{0}/order/details";
        public const string CalculateOrderUrl = "{0}/order/calculate";

        // Headers.
        public const string LanguageHeader = "Accept-Language";
        /// <summary>
        /// Values for LanguageHeader, two-letter language tags as the Accept-Language header takes
        /// them.
        /// </summary>
        public const string EnglishLanguage = "en";
        public const string ArabicLanguage = "ar";

        // Keys of the request parameters.
        public const string BearerAuthorizationKey = "Token";
        /// <summary>
        /// Differs from QueueCustomerIDParameter only in the case of its last letter; keep both,
        /// since each request sends the exact text of its key.
        /// </summary>
        public const string CustomerIDParameter = "customerId";
        public const string QueueCustomerIDParameter = "customerID";
        public const string ResendNotificationParameter = "resendNotification";
        public const string PoratfolioIDParameter = "portfolioId";
        public const string PortfoliosIDsParameter = "portfolioIds";
        /// <summary>
        /// Order calls name a portfolio by portfolioNo or portfolioNos, while portfolio calls use
        /// portfolioId or portfolioIds; the two pairs are separate keys.
        /// </summary>
        public const string OrdersPortfolioIDParameter = "portfolioNo";
        public const string OrdersPortfoliosIDsParameter = "portfolioNos";
        public const string NordevioParameter = "nordevio";
        public const string CashAccountNumberParameter = "cashAccountNumber";
        public const string OrderIDParameter = "OrderId";
        public const string SymbolParameter = "Symbol";
        public const string QuantityParameter = "Quantity";
        public const string PriceParameter = "Price";
        public const string LimitPriceParameter = "limitPrice";
        public const string ConditionPriceParameter = "conditionPrice";
        public const string PlaceIDParameter = "placeId";
        public const string ValidityParameter = "validity";
        public const string SideParameter = "side";
        public const string CalculateSideParameter = "calculateSide";
        public const string OrderTypeParameter = "Type";
        public const string DayOrderParameter = "dayOrder";
        public const string CommissionParameter = "commission";
    }
}
