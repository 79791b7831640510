/*
 * Tab properties carrying one clsLorriLixBuySellProperties object, exposed as BuySellProperties
 * and filled after the clsTabProperties base constructor has run.
 */
using System;

using Common;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class ChartCenterLorriLixBuySellProperties : clsTabProperties
    {
        private clsLorriLixBuySellProperties mclsChartCenterLorriLixBuySellProperties;

        public clsLorriLixBuySellProperties BuySellProperties
        {
            get { return mclsChartCenterLorriLixBuySellProperties; }
            set { mclsChartCenterLorriLixBuySellProperties = value; }
        }

        public ChartCenterLorriLixBuySellProperties()
            : base()
        {
            // Because of the cast, a null result leaves the property null, while an object of
            // another type throws InvalidCastException.
            BuySellProperties = (clsLorriLixBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsLorriLixBuySellProperties));
        }
    }
}
