/*
 * Strategy screen settings for the by-symbol view, which differ from
 * clsBackTesting_Screen_Strategy_Properties only in their default visible columns.
 */
using System;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsBackTesting_Screen_StrategyBySymbol_Properties : clsBackTesting_Screen_Strategy_Properties
    {
        public clsBackTesting_Screen_StrategyBySymbol_Properties()
        {
            // Runs after the base constructor, so this array replaces whatever column set the base
            // assigned.
            VisibleColumns = new string[] 
            {
                "Column_Symbol",
                "Column_StrategyOrAlertTag",

                "Column_Name",
                "Column_BuySymbolPrice",
                "Column_LastTradedPrice",
                "Column_Volume",
                  "Column_NetChange",
                  "Column_PercentageNetChange",
                "Column_ChangeAfterComputingStrategyOrAlert" 
                
            };
        }
    }

}
