/*
 * Tab properties carrying one clsNordevioBuySellProperties object, exposed as BuySellProperties
 * and filled after the clsTabProperties base constructor has run.
 */
using System;

using Common;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class ChartCenterNordevioBuySellProperties : clsTabProperties
    {
        private clsNordevioBuySellProperties mclsChartCenterNordevioBuySellProperties;        
        public clsNordevioBuySellProperties BuySellProperties
        {
            get { return mclsChartCenterNordevioBuySellProperties; }
            set { mclsChartCenterNordevioBuySellProperties = value; }
        }
        public ChartCenterNordevioBuySellProperties()
            : base()
        {
            // Because of the cast, a null result leaves the property null, while an object of
            // another type throws InvalidCastException.
            BuySellProperties = (clsNordevioBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsNordevioBuySellProperties));
        }      

    }
}
