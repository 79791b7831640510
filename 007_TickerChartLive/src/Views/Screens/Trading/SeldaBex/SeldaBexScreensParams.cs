/*
 * Holds the opening parameters for the orders and portfolio screens. Each constructor only sets
 * the screen type, the feature that must be authorized to open it, and that an internet connection
 * is required.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.SeldaBex
{

    public class SeldaBexMyOrdersScreenParams : ScreenParamsBase
    {

        public SeldaBexMyOrdersScreenParams()
        {
            ScreenType = ScreenType.SeldaBexMyOrders;
            FeatureType = FeatureType.TradingMyOrdersScreen;
            NeedToBeConnectedToInternet = true;
        }
    }

    public class SeldaBexMyPortfolioScreenParams : ScreenParamsBase
    {

        public SeldaBexMyPortfolioScreenParams()
        {
            ScreenType = ScreenType.SeldaBexMyPortfolio;
            FeatureType = FeatureType.TradingMyPortfolioScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
