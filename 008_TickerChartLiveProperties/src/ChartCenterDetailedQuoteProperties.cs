/*
 * Tab properties carrying one clsDetailedQuoteProperties object, exposed as
 * CompanyDetailedQuoteProperties and filled after the clsTabProperties base constructor has run.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable()]
    public class ChartCenterDetailedQuoteProperties : clsTabProperties
    {
        private clsDetailedQuoteProperties mclsChartCenterDetailedQuoteProperties;    
    
        public clsDetailedQuoteProperties CompanyDetailedQuoteProperties
        {
            get { return mclsChartCenterDetailedQuoteProperties; }
            set { mclsChartCenterDetailedQuoteProperties = value; }
        }

        public ChartCenterDetailedQuoteProperties()
            : base()
        {
            // Because of the cast, a null result leaves the property null, while an object of
            // another type throws InvalidCastException.
            CompanyDetailedQuoteProperties = (clsDetailedQuoteProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsDetailedQuoteProperties));
        }    
    }
}
