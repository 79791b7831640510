/*
 * Holds the shapes that JSON replies about orders are read into: one order from an account's order
 * list, the reply to a cancel request, and the reply to an order confirmation. Newtonsoft.Json
 * maps each JSON key to the property named in its JsonProperty attribute. In the order type,
 * nested arrays and the trailing-stop object come from other response types. The confirmation and
 * order types both carry estimated or filled prices twice, once as a number and once as ready-made
 * display text.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
    /// <summary>
    /// One order as it appears in an account's order list. Missing numeric keys leave 0. A JSON
    /// null in an int or double property makes Newtonsoft throw, because these are not nullable
    /// types.
    /// </summary>
    public class TradeStationAccountOrdersResponse
    {
        [JsonProperty("AccountID")]
        public string AccountID { get; set; }

        [JsonProperty("AdvancedOptions")]
        public string AdvancedOptions { get; set; }

        [JsonProperty("Alias")]
        public string Alias { get; set; }

        [JsonProperty("AssetType")]
        public string AssetType { get; set; }

        /// <summary>
        /// Money and price fields here are double, so values such as 0.1 are held only
        /// approximately.
        /// </summary>
        [JsonProperty("CommissionFee")]
        public double CommissionFee { get; set; }

        [JsonProperty("ContractExpireDate")]
        public string ContractExpireDate { get; set; }

        [JsonProperty("ConversionRate")]
        public double ConversionRate { get; set; }

        [JsonProperty("CostBasisCalculation")]
        public string CostBasisCalculation { get; set; }

        [JsonProperty("Country")]
        public string Country { get; set; }

        [JsonProperty("Denomination")]
        public string Denomination { get; set; }

        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// The order type reads DisplayType as a number, while the confirmation type reads the key
        /// of the same name as a string.
        /// </summary>
        [JsonProperty("DisplayType")]
        public double DisplayType { get; set; }

        [JsonProperty("Duration")]
        public string Duration { get; set; }

        [JsonProperty("ExecuteQuantity")]
        public int ExecuteQuantity { get; set; }

        [JsonProperty("FilledCanceled")]
        public string FilledCanceled { get; set; }

        [JsonProperty("FilledPrice")]
        public double FilledPrice { get; set; }

        [JsonProperty("FilledPriceText")]
        public string FilledPriceText { get; set; }

        [JsonProperty("GroupName")]
        public string GroupName { get; set; }

        [JsonProperty("Legs")]
        public TradeStationAccountOrdersLegsResponse[] Legs { get; set; }

        [JsonProperty("MarketActivationRules")]
        public TradeStationAccountOrdersMarketActivationRulesResponse[] MarketActivationRules { get; set; }

        [JsonProperty("LimitPrice")]
        public double LimitPrice { get; set; }

        [JsonProperty("LimitPriceText")]
        public string LimitPriceText { get; set; }

        [JsonProperty("MinMove")]
        public double MinMove { get; set; }

        /// <summary>
        /// OrderID is an int here but a string in the cancel reply, so matching a cancel reply to
        /// an order needs a conversion.
        /// </summary>
        [JsonProperty("OrderID")]
        public int OrderID { get; set; }

        [JsonProperty("Originator")]
        public double Originator { get; set; }

        [JsonProperty("Quantity")]
        public int Quantity { get; set; }

        /// <summary>
        /// QuantityLeft is read as sent, not worked out from Quantity and ExecuteQuantity.
        /// </summary>
        [JsonProperty("QuantityLeft")]
        public int QuantityLeft { get; set; }

        [JsonProperty("RealizedExpenses")]
        public double RealizedExpenses { get; set; }

        [JsonProperty("RejectReason")]
        public string RejectReason { get; set; }

        [JsonProperty("Routing")]
        public string Routing { get; set; }

        [JsonProperty("ShowOnlyQuantity")]
        public int ShowOnlyQuantity { get; set; }

        [JsonProperty("Spread")]
        public string Spread { get; set; }

        [JsonProperty("Status")]
        public string Status { get; set; }

        [JsonProperty("StatusDescription")]
        public string StatusDescription { get; set; }

        [JsonProperty("StopPrice")]
        public double StopPrice { get; set; }

        [JsonProperty("StopPriceText")]
        public string StopPriceText { get; set; }

        [JsonProperty("Symbol")]
        public string Symbol { get; set; }

        [JsonProperty("TimeActivationRules")]
        public TradeStationAccountOrdersTimeActivationRulesResponse[] TimeActivationRules { get; set; }

        [JsonProperty("TimeStamp")]
        public string TimeStamp { get; set; }

        /// <summary>
        /// TrailingStop is not set by the constructor, so it stays null when the key is absent.
        /// </summary>
        [JsonProperty("TrailingStop")]
        public TradeStationAccountOrdersTrailingStopResponse TrailingStop { get; set; }

        [JsonProperty("TriggeredBy")]
        public string TriggeredBy { get; set; }

        [JsonProperty("Type")]
        public string Type { get; set; }

        [JsonProperty("UnbundledRouteFee")]
        public double UnbundledRouteFee { get; set; }

        /// <summary>
        /// Starts the three nested arrays empty so code that loops over them works when the JSON
        /// omits those keys. An explicit JSON null still replaces an array with null.
        /// </summary>
        public TradeStationAccountOrdersResponse()
        {
            Legs = new TradeStationAccountOrdersLegsResponse[0];
            MarketActivationRules = new TradeStationAccountOrdersMarketActivationRulesResponse[0];
            TimeActivationRules = new TradeStationAccountOrdersTimeActivationRulesResponse[0];
        }
    }

    /// <summary>
    /// Reply to a cancel request. Every field is a string, so OrderStatus is not checked against
    /// any fixed set of values.
    /// </summary>
    public class TradeStationCancelOrderResponse
    {
        [JsonProperty("Message")]
        public string Message { get; set; }

        [JsonProperty("OrderID")]
        public string OrderID { get; set; }

        [JsonProperty("OrderStatus")]
        public string OrderStatus { get; set; }
    }

    /// <summary>
    /// Reply to an order confirmation request, giving the route and the estimated price, cost and
    /// commission before the order is placed.
    /// </summary>
    public class TradeStationConfirmOrderResponse
    {
        [JsonProperty("Account")]
        public string Account { get; set; }

        [JsonProperty("AssetType")]
        public string AssetType { get; set; }

        [JsonProperty("Denomination")]
        public string Denomination { get; set; }

        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }

        [JsonProperty("DisplayType")]
        public string DisplayType { get; set; }

        [JsonProperty("Duration")]
        public string Duration { get; set; }

        /// <summary>
        /// OrderConfirmId is kept as an opaque string.
        /// </summary>
        [JsonProperty("OrderConfirmId")]
        public string OrderConfirmId { get; set; }

        [JsonProperty("RelationIdentifier")]
        public string RelationIdentifier { get; set; }

        [JsonProperty("Route")]
        public string Route { get; set; }

        [JsonProperty("SummaryMessage")]
        public string SummaryMessage { get; set; }

        /// <summary>
        /// Each estimate comes as a number for arithmetic and a matching Display string for
        /// showing. Nothing here keeps the two consistent.
        /// </summary>
        [JsonProperty("DebitCreditEstimatedCost")]
        public double DebitCreditEstimatedCost { get; set; }

        [JsonProperty("DebitCreditEstimatedCostDisplay")]
        public string DebitCreditEstimatedCostDisplay { get; set; }

        [JsonProperty("EstimatedCommission")]
        public double EstimatedCommission { get; set; }

        [JsonProperty("EstimatedCommissionDisplay")]
        public string EstimatedCommissionDisplay { get; set; }

        [JsonProperty("EstimatedCost")]
        public double EstimatedCost { get; set; }

        [JsonProperty("EstimatedCostDisplay")]
        public string EstimatedCostDisplay { get; set; }

        [JsonProperty("EstimatedPrice")]
        public double EstimatedPrice { get; set; }

        [JsonProperty("EstimatedPriceDisplay")]
        public string EstimatedPriceDisplay { get; set; }
    }
}
