/*
 * Describes one instrument as returned here: codes, ticker and description, a nested trading
 * currency, a nested type holding text and an integer, and numeric indicator and counter fields.
 */
using System;

using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationPropOutOrdStrumResponse
    {
        [JsonProperty("secCode")]
        public string SecurityCode { get; set; }
        
        [JsonProperty("valueIndicator")]
        public double ValueIndicator { get; set; }
        
        /// <summary>
        /// Read as a string here, while the entry-limits class maps its own minLot key to an int.
        /// </summary>
        [JsonProperty("minLot")]
        public string MinimumLot { get; set; }
        
        [JsonProperty("secTrdCurr")]
        public CYVIVELNewOrderValidationPropOutOrdStrumSecTrdCurrResponse SecurityTradingCurrency { get; set; }
        
        [JsonProperty("secDesc")]
        public string SecurityDescription { get; set; }
        
        [JsonProperty("ticker")]
        public string SecurityTicker { get; set; }
        
        [JsonProperty("bullishCounter")]
        public double BullishCounter { get; set; }
        
        [JsonProperty("bearishCounter")]
        public double BearishCounter { get; set; }
        
        [JsonProperty("sgmCode")]
        public string SectorCode { get; set; }
        
        [JsonProperty("type")]
        public CYVIVELNewOrderValidationPropOutOrdStrumTypeResponse Type { get; set; }
        
        /// <summary>
        /// Kept as a string rather than a number, so numeric use needs parsing first.
        /// </summary>
        [JsonProperty("MTStockDiscount")]
        public string MarginTradingStockDiscount { get; set; }
    }
}
