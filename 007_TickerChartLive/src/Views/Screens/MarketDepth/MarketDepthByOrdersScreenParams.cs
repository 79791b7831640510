/*
 * Parameters for the market depth by-order screen. The symbol overload chains to the parameterless
 * constructor first, so the by-order screen and feature types are set before the company symbol.
 */
using TickerChartLive.Services.Screens;
using Common;

namespace TickerChartLive.Views.Screens.MarketDepth
{
    public class MarketDepthByOrdersScreenParams : MarketDepthScreenParams
    {
        #region Constructors

        public MarketDepthByOrdersScreenParams()
            : base()
        {
            ScreenType = ScreenType.MarketDepthByOrder;
            FeatureType = FeatureType.ItemMarketDepthByOrder;
        }

        public MarketDepthByOrdersScreenParams(string companySymbol)
            : this()
        {
            CompanySymbol = companySymbol;
        }

        #endregion
    }
}
