/*
 * Tab properties carrying one clsPaperTradingBuySellProperties object, exposed as
 * BuySellProperties and filled after the clsTabProperties base constructor has run.
 */
using System;

using Common;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class ChartCenterPaperTradingBuySellProperties : clsTabProperties
    {
        private clsPaperTradingBuySellProperties mclsChartCenterPaperTradingBuySellProperties;

        public clsPaperTradingBuySellProperties BuySellProperties
        {
            get { return mclsChartCenterPaperTradingBuySellProperties; }
            set { mclsChartCenterPaperTradingBuySellProperties = value; }
        }

        public ChartCenterPaperTradingBuySellProperties()
            : base()
        {
            // Because of the cast, a null result leaves the property null, while an object of any
            // other type throws InvalidCastException here.
            BuySellProperties = (clsPaperTradingBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsPaperTradingBuySellProperties));
        }       
    }   
}
