/*
 * Holds the settings for the company trades summary screen, presetting its screen and feature type
 * and a trade-summary mode, with an optional company symbol.
 */
using Common;
using TickerChartLive.Services.Screens;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.CompanyTradeSummary
{
    public class CompanyTradesSummaryScreenParams : CompanyDockableScreenParams
    {
        public CompanyTradeSummary_Type CompanyTradeSummaryType { get; set; }
        public CompanyTradesSummaryScreenParams() : base()
        {
            this.ScreenType = ScreenType.CompanyTradesSummary;
            this.FeatureType = FeatureType.CompanyTradesSummary;
            // This is only the default, since the property stays settable after construction.
            this.CompanyTradeSummaryType = CompanyTradeSummary_Type.TRADE_SUMMARY;
        }
        /// <summary>
        /// Chains to the parameterless constructor so all defaults are in place before the symbol
        /// is set.
        /// </summary>
        public CompanyTradesSummaryScreenParams(string companySymbol) : this()
        {
            CompanySymbol = companySymbol;
        }
    }
}
