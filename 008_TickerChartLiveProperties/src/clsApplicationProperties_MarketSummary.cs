/*
 * Holds the serializable market-summary setting, the selected market, which starts as an empty
 * string.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsApplicationProperties_MarketSummary
    {
        public string SelectedMarket { get; set; }
        public clsApplicationProperties_MarketSummary()
        {
            this.SelectedMarket = string.Empty;
        }
    }
}
