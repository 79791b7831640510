/*
 * Tab properties carrying one TradeStationBuySellProperties object, exposed as BuySellProperties
 * and filled after the clsTabProperties base constructor has run.
 */
using System;

using Common;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class ChartCenterTradeStationBuySellProperties : clsTabProperties
    {
        private TradeStationBuySellProperties mclsTradeStationBuySellProperties;

        public TradeStationBuySellProperties BuySellProperties
        {
            get { return mclsTradeStationBuySellProperties; }
            set { mclsTradeStationBuySellProperties = value; }
        }

        public ChartCenterTradeStationBuySellProperties()
            : base()
        {
            // Because of the cast, a null result leaves the property null, while an object of
            // another type throws InvalidCastException.
            BuySellProperties = (TradeStationBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(TradeStationBuySellProperties));
        }       
    }   
}
