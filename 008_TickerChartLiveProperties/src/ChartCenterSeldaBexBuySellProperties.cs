/*
 * Tab properties carrying one clsSeldaBexBuySellProperties object, exposed as BuySellProperties
 * and filled after the clsTabProperties base constructor has run.
 */
using System;

using Common;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class ChartCenterSeldaBexBuySellProperties : clsTabProperties
    {
        private clsSeldaBexBuySellProperties mclsChartCenterSeldaBexBuySellProperties;

        public clsSeldaBexBuySellProperties BuySellProperties
        {
            get { return mclsChartCenterSeldaBexBuySellProperties; }
            set { mclsChartCenterSeldaBexBuySellProperties = value; }
        }

        public ChartCenterSeldaBexBuySellProperties()
            : base()
        {
            // Because of the cast, a null result leaves the property null, while an object of
            // another type throws InvalidCastException.
            BuySellProperties = (clsSeldaBexBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsSeldaBexBuySellProperties));
        }     
    }    
}
