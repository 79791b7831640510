/*
 * Tab properties carrying one clsCYVIVELBuySellProperties object, exposed as BuySellProperties and
 * filled after the clsTabProperties base constructor has run.
 */
using System;

using Common;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class ChartCenterCYVIVELBuySellProperties : clsTabProperties
    {
        private clsCYVIVELBuySellProperties mclsChartCenterCYVIVELBuySellProperties;

        public clsCYVIVELBuySellProperties BuySellProperties
        {
            get { return mclsChartCenterCYVIVELBuySellProperties; }
            set { mclsChartCenterCYVIVELBuySellProperties = value; }
        }

        public ChartCenterCYVIVELBuySellProperties()
            : base()
        {
            // Because of the cast, a null result leaves the property null, while an object of
            // another type throws InvalidCastException.
            BuySellProperties = (clsCYVIVELBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsCYVIVELBuySellProperties));
        }     
    }    
}
