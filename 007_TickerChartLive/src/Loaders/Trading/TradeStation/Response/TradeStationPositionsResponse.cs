/*
 * Describes one position as a flat object that Newtonsoft.Json fills from a response, with account
 * totals, quotes, margins and profit-and-loss figures side by side. Every property carries a
 * JsonProperty attribute naming the same JSON field, so renaming a property in C# leaves the wire
 * name unchanged. Fields absent from the JSON keep their defaults: null for strings and 0 for
 * numbers.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TradeStation.Response
{
    public class TradeStationPositionsResponse
    {

        // Properties
        [JsonProperty("AccountID")]
        public string AccountID { get; set; }
        /// <summary>
        /// The Account-prefixed values are stored on each position object rather than in a separate
        /// account type.
        /// </summary>
        [JsonProperty("AccountMarketValue")]
        public double AccountMarketValue { get; set; }
        [JsonProperty("AccountOpenProfitLoss")]
        public double AccountOpenProfitLoss { get; set; }
        [JsonProperty("AccountTotalCost")]
        public double AccountTotalCost { get; set; }
        [JsonProperty("Alias")]
        public string Alias { get; set; }
        [JsonProperty("AskPrice")]
        public double AskPrice { get; set; }
        /// <summary>
        /// Each Display string keeps the price text as received, next to the double read from the
        /// numeric field; the two come from separate JSON fields and this class does not keep them
        /// in sync.
        /// </summary>
        [JsonProperty("AskPriceDisplay")]
        public string AskPriceDisplay { get; set; }
        [JsonProperty("AssetType")]
        public string AssetType { get; set; }
        [JsonProperty("AveragePrice")]
        public double AveragePrice { get; set; }
        [JsonProperty("AveragePriceDisplay")]
        public string AveragePriceDisplay { get; set; }
        [JsonProperty("BidPrice")]
        public double BidPrice { get; set; }
        [JsonProperty("BidPriceDisplay")]
        public string BidPriceDisplay { get; set; }
        [JsonProperty("BigPointValue")]
        public double BigPointValue { get; set; }
        /// <summary>
        /// Dates and timestamps, such as this one and TimeStamp, stay as strings, so any parsing
        /// into DateTime happens in the caller.
        /// </summary>
        [JsonProperty("ContractExpireDate")]
        public string ContractExpireDate { get; set; }
        [JsonProperty("ConversionRate")]
        public double ConversionRate { get; set; }
        [JsonProperty("CostBasisCalculation")]
        public string CostBasisCalculation { get; set; }
        [JsonProperty("Country")]
        public string Country { get; set; }
        [JsonProperty("Currency")]
        public string Currency { get; set; }
        /// <summary>
        /// Unlike InitialMargin and MaintenanceMargin, this margin is typed as a string, so it must
        /// be parsed before any arithmetic.
        /// </summary>
        [JsonProperty("DayTradeMargin")]
        public string DayTradeMargin { get; set; }
        [JsonProperty("Description")]
        public string Description { get; set; }
        [JsonProperty("DisplayName")]
        public string DisplayName { get; set; }
        [JsonProperty("InitialMargin")]
        public double InitialMargin { get; set; }
        /// <summary>
        /// Key is read as a number; a JSON null here would make Newtonsoft.Json throw, since a
        /// double cannot hold null.
        /// </summary>
        [JsonProperty("Key")]
        public double Key { get; set; }
        [JsonProperty("LastPrice")]
        public double LastPrice { get; set; }
        [JsonProperty("LastPriceDisplay")]
        public string LastPriceDisplay { get; set; }
        [JsonProperty("LongShort")]
        public string LongShort { get; set; }
        [JsonProperty("MaintenanceMargin")]
        public double MaintenanceMargin { get; set; }
        [JsonProperty("MarketValue")]
        public double MarketValue { get; set; }
        [JsonProperty("MarkToMarketPrice")]
        public double MarkToMarketPrice { get; set; }
        [JsonProperty("OpenProfitLoss")]
        public double OpenProfitLoss { get; set; }
        [JsonProperty("OpenProfitLossPercent")]
        public double OpenProfitLossPercent { get; set; }
        [JsonProperty("OpenProfitLossQty")]
        public double OpenProfitLossQty { get; set; }
        /// <summary>
        /// Quantity is an int, unlike the double quantity in OpenProfitLossQty.
        /// </summary>
        [JsonProperty("Quantity")]
        public int Quantity { get; set; }
        [JsonProperty("RequiredMargin")]
        public double RequiredMargin { get; set; }
        [JsonProperty("SettlePrice")]
        public double SettlePrice { get; set; }
        [JsonProperty("StrikePrice")]
        public double StrikePrice { get; set; }
        [JsonProperty("StrikePriceDisplay")]
        public string StrikePriceDisplay { get; set; }
        [JsonProperty("Symbol")]
        public string Symbol { get; set; }
        [JsonProperty("TimeStamp")]
        public string TimeStamp { get; set; }
        [JsonProperty("TodaysProfitLoss")]
        public double TodaysProfitLoss { get; set; }
        [JsonProperty("TotalCost")]
        public double TotalCost { get; set; }
        [JsonProperty("UnrealizedExpenses")]
        public double UnrealizedExpenses { get; set; }

    }
}
