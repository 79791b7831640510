/*
 * Parameters for the paper trading orders screen: sets its screen type and gating feature, and
 * requires an internet connection.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.PaperTrading
{
    public class PaperTradingMyOrdersScreenParams : ScreenParamsBase
    {
        public PaperTradingMyOrdersScreenParams()
        {
            this.ScreenType = ScreenType.PaperTradingMyOrders;
            FeatureType = FeatureType.TradingMyOrdersScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
