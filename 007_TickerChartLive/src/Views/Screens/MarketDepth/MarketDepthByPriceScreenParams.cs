/*
 * Parameters for the market depth by-price screen. The symbol overload runs the parameterless
 * constructor first, so the by-price screen and the ItemMarketDepth feature type are set before
 * the company symbol.
 */
using TickerChartLive.Services.Screens;
using Common;

namespace TickerChartLive.Views.Screens.MarketDepth
{
    public class MarketDepthByPriceScreenParams : MarketDepthScreenParams
    {
        #region Constructors

        public MarketDepthByPriceScreenParams()
            : base()
        {
            ScreenType = ScreenType.MarketDepthByPrice;
            FeatureType = FeatureType.ItemMarketDepth;
        }
        
        public MarketDepthByPriceScreenParams(string companySymbol)
            : this()
        {
			CompanySymbol = companySymbol;
        }
        
        #endregion
    }
}
