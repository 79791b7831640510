using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.LorriLix.Responses
{
    /// <summary>
    /// LorriLixPurchasePowerResponse
    /// </summary>
    public class LorriLixPurchasePowerResponse
    {
        /// <summary>
        ///Gets or sets CashBalance.
        ///</summary>
        [JsonProperty("cashBalance")]
        public string CashBalance { get; set; }


        /// <summary>
        ///Gets or sets TransferBalance.
        ///</summary>
        [JsonProperty("transferBalance")]
        public string TransferBalance { get; set; }


        /// <summary>
        ///Gets or sets PurchasingPower.
        ///</summary>
        [JsonProperty("purchasingPower")]
        public string PurchasingPower { get; set; }


        /// <summary>
        ///Gets or sets MarketValue.
        ///</summary>
        [JsonProperty("marketValue")]
        public string MarketValue { get; set; }


        /// <summary>
        ///Gets or sets NetAsset.
        ///</summary>
        [JsonProperty("netAsset")]
        public string NetAsset { get; set; }


        /// <summary>
        ///Gets or sets TotalCost.
        ///</summary>
        [JsonProperty("totalCost")]
        public string TotalCost { get; set; }


        /// <summary>
        ///Gets or sets AgreedCoverage.
        ///</summary>
        [JsonProperty("agreedCoverage")]
        public string AgreedCoverage { get; set; }


        /// <summary>
        ///Gets or sets CurrentCoverage.
        ///</summary>
        [JsonProperty("currentCoverage")]
        public string CurrentCoverage { get; set; }


        /// <summary>
        ///Gets or sets GradedEquities.
        ///</summary>
        [JsonProperty("gradedEquities")]
        public string GradedEquities { get; set; }
    }
}
