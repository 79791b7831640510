/*
 * Gives the forex market watch the base market watch settings with a forex-specific default column
 * list.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsForexMarketWatchProperties : clsMarketWatchProperties
    {
        public clsForexMarketWatchProperties()
            : base()
        {
            // Runs after the base constructor, so it replaces whatever column list the base left
            // in _VisibleColumns with these thirteen names.
            _VisibleColumns = new string[]{
                "SymbolCode",        
                "Name",
                "BuyBestPrice",
                "SellBestPrice",
                "EPS",
                "PE",
                "PercentChange",
                "Change",
                "Turnover",
                "PreviousClose",
                "OpenPrice",
                "High",
                "Low"
            };
        }
    }
}
