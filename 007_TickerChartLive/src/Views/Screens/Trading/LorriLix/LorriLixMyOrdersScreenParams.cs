/*
 * Sets, in its constructor, the screen type, feature type and internet requirement that this
 * orders screen passes on through its inherited screen parameters.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.LorriLix
{
    public class LorriLixMyOrdersScreenParams : ScreenParamsBase
    {
        public LorriLixMyOrdersScreenParams()
        {
            ScreenType = ScreenType.LorriLixMyOrders;
            FeatureType = FeatureType.TradingMyOrdersScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
