/*
 * Tab properties carrying one clsTalsaTroBuySellProperties object, exposed as BuySellProperties
 * and filled after the clsTabProperties base constructor has run.
 */
using System;
using Common;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class ChartCenterTalsaTroBuySellProperties : clsTabProperties
    {
        private clsTalsaTroBuySellProperties mclsChartTalsaTroBuySellProperties;
        public clsTalsaTroBuySellProperties BuySellProperties
        {
            get { return mclsChartTalsaTroBuySellProperties; }
            set { mclsChartTalsaTroBuySellProperties = value; }
        }

        public ChartCenterTalsaTroBuySellProperties()
            : base()
        {
            // Because of the cast, a null result leaves the property null; an object of another
            // type throws InvalidCastException.
            BuySellProperties = (clsTalsaTroBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsTalsaTroBuySellProperties));
        }   
    }    
}
