/*
 * Holds serializable settings for the instant detailed quote view: which columns show, how many
 * columns the layout uses, and whether tooltips and financial indicators appear.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsApplicationProperties_MarketWatch_InstantDetailedQuote
    {
        public string[] VisibleColumns { get; set; }
        public int NumberOfColumns { get; set; }
        public bool IsToolTipEnabled { get; set; }
        public bool ShowFinancialIndicators { get; set; }
        public clsApplicationProperties_MarketWatch_InstantDetailedQuote()
        {
            // The array size is fixed at 16, so adding a name to this default list needs the size
            // changed too.
            this.VisibleColumns = new string[16] { "Item_LastPrice", "Item_Change", "Item_PercentageChange", "Item_LastVolume", "Item_ValueTraded", "Item_Buys_Visual", "Item_Sells_Visual", "Item_BuyWeight", "Item_SellWeight", "Item_BuyWeightExceedImage", "Item_SellWeightExceedImage", "Item_OpenPrice", "Item_ClosePrice", "Item_HighPrice", "Item_LowPrice", "Item_FriendlyName" };
            this.NumberOfColumns = 2;
            this.IsToolTipEnabled = true;
            this.ShowFinancialIndicators = true;
        }
    }
}
