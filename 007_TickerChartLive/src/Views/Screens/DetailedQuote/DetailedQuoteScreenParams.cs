/*
 * Holds the settings for opening a detailed quote screen: it fixes the screen and feature types
 * and can carry a company symbol.
 */
namespace TickerChartLive.Views.Screens.DetailedQuote
{
    using TickerChartLive.Services.Screens;

    using Common;

    public class DetailedQuoteScreenParams : CompanyDockableScreenParams
    {
        public DetailedQuoteScreenParams()
        {
            ScreenType = ScreenType.DetailedQuote;
            FeatureType = FeatureType.DetailedQuoteScreen;
        }

        /// <summary>
        /// Chaining to this() sets both types first, so a symbol-only instance is fully typed.
        /// </summary>
        public DetailedQuoteScreenParams(string companySymbol)
            : this()
        {
            CompanySymbol = companySymbol;
        }
    }
}
