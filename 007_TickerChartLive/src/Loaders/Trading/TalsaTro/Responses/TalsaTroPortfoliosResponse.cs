/*
 * Describes the portfolio reply that Newtonsoft.Json deserializes into nested objects: a
 * customer-level root holds an array of portfolios, and each portfolio holds arrays of fee entries
 * and holdings. Every scalar is kept as a string, so amounts, rates, percentages, quantities and
 * flags stay as sent, and whoever reads them must parse them. Any JSON key absent from the reply
 * leaves its property null, arrays included, so readers should check before iterating.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    public class TalsaTroPortfoliosResponse
    {
        [JsonProperty("customerNo")]
        public string CustomerNumber { get; set; }
        /// <summary>
        /// Only the JSON key ties this array to the reply, and its elements stay plain strings
        /// rather than typed objects.
        /// </summary>
        [JsonProperty("ibPortfolioDetails")]
        public string[] InternationalBrokeragePortfolioDetails { get; set; }
        /// <summary>
        /// One entry per portfolio, and each entry carries its own customer number under the same
        /// "customerNo" key as the root.
        /// </summary>
        [JsonProperty("portfolioDetails")]
        public TalsaTroPortfolioPositionsDetailsResponse[] PortfolioDetails { get; set; }
        [JsonProperty("tradableRightsFlag")]
        public string TradableRightsFlag { get; set; }
    }

    /// <summary>
    /// Holds the per-portfolio figures, with the fee and holding lists nested at its end, so
    /// several portfolios in one reply each carry independent lists.
    /// </summary>
    public class TalsaTroPortfolioPositionsDetailsResponse
    {
        [JsonProperty("customerNo")]
        public string CustomerNumber { get; set; }
        [JsonProperty("portfolioNo")]
        public string PortfolioNumber { get; set; }
        [JsonProperty("portfolioName")]
        public string PortfolioName { get; set; }
        [JsonProperty("linkedAcc")]
        public string LinkedAccount { get; set; }
        [JsonProperty("pfAccType")]
        public string PortfolioAccountType { get; set; }
        /// <summary>
        /// Bound by the JSON key "invProdCode", so a search by property name will not find the wire
        /// name.
        /// </summary>
        [JsonProperty("invProdCode")]
        public string ProductGroupCode { get; set; }
        [JsonProperty("portfolioStatus")]
        public string PortfolioStatus { get; set; }
        [JsonProperty("portfolioStatusDesc")]
        public string PortfolioStatusDescription { get; set; }
        [JsonProperty("portfolioCcy")]
        public string PortfolioCurrency { get; set; }
        [JsonProperty("portfolioCcyDesc")]
        public string PortfolioCurrencyDescription { get; set; }
        [JsonProperty("marginFlag")]
        public string MarginFlag { get; set; }
        /// <summary>
        /// The plain and "B" variants of cost, gain and gain percent arrive under separate JSON
        /// keys; nothing here derives one from the other.
        /// </summary>
        [JsonProperty("costValue")]
        public string CostValue { get; set; }
        [JsonProperty("costBValue")]
        public string CostValueBasedOnBuyAveragePrice { get; set; }
        [JsonProperty("marketValue")]
        public string MarketValue { get; set; }
        [JsonProperty("gainValue")]
        public string GainValue { get; set; }
        [JsonProperty("gainBValue")]
        public string GainValueBasedOnBuyAveragePrice { get; set; }
        [JsonProperty("gainPercent")]
        public string GainPercent { get; set; }
        [JsonProperty("gainBPercent")]
        public string GainPercentBasedOnBuyAveragePrice { get; set; }
        [JsonProperty("osBuyOrdAmt")]
        public string OutstandingOrderAmountBuy { get; set; }
        /// <summary>
        /// Either array is null when its key is missing and empty when the reply sends an empty
        /// list.
        /// </summary>
        [JsonProperty("fees")]
        public TalsaTroPortfolioPositionsFeesResponse[] Fees { get; set; }
        [JsonProperty("holdingDetails")]
        public TalsaTroPortfolioPositionsHoldingsResponse[] HoldingDetails { get; set; }
    }

    public class TalsaTroPortfolioPositionsFeesResponse
    {
        [JsonProperty("product")]
        public string Product { get; set; }
        [JsonProperty("minCommAmount")]
        public string MinimumCommissionAmount { get; set; }
        [JsonProperty("commissionRate")]
        public string CommissionRate { get; set; }
        [JsonProperty("discountPercent")]
        public string DiscountPercent { get; set; }
    }

    /// <summary>
    /// Holds one row per held instrument within a portfolio.
    /// </summary>
    public class TalsaTroPortfolioPositionsHoldingsResponse
    {
        /// <summary>
        /// The JSON "instrument" keys are renamed to Symbol properties here, so matching against
        /// the wire format has to go through the attributes, not the property names.
        /// </summary>
        [JsonProperty("instrument")]
        public string Symbol { get; set; }
        [JsonProperty("instrumentDesc")]
        public string SymbolDescription { get; set; }
        [JsonProperty("instrumentType")]
        public string SymbolType { get; set; }
        [JsonProperty("exchange")]
        public string Exchange { get; set; }
        [JsonProperty("exchangeDesc")]
        public string ExchangeDescription { get; set; }
        [JsonProperty("instrumentTypeDesc")]
        public string SymbolTypeDescription { get; set; }
        [JsonProperty("avgCost")]
        public string AverageCost { get; set; }
        [JsonProperty("avgBCost")]
        public string BuyAveragePrice { get; set; }
        [JsonProperty("lastPrice")]
        public string LastPrice { get; set; }
        [JsonProperty("costValue")]
        public string CostValue { get; set; }
        [JsonProperty("marketValue")]
        public string MarketValue { get; set; }
        /// <summary>
        /// Balance, pending, plain, pledged and unsettled quantities come as separate strings, and
        /// no relation between them is checked or computed here.
        /// </summary>
        [JsonProperty("balanceQty")]
        public string BalanceQuantity { get; set; }
        [JsonProperty("buyPendingQuantity")]
        public string BuyPendingQuantity { get; set; }
        [JsonProperty("sellPendingQuantity")]
        public string SellPendingQuantity { get; set; }
        [JsonProperty("qty")]
        public string Quantity { get; set; }
        [JsonProperty("pledgeQty")]
        public string PledgeQuantity { get; set; }
        [JsonProperty("unSettledBuy")]
        public string UnSettledBuy { get; set; }
        [JsonProperty("unSettledSell")]
        public string UnSettledSell { get; set; }
        [JsonProperty("subCatCode")]
        public string SubCategoryCode { get; set; }
        [JsonProperty("subCatDesc")]
        public string SubCategoryDescription { get; set; }
        [JsonProperty("rightsPrice")]
        public string RightsPrice { get; set; }
    }
}
