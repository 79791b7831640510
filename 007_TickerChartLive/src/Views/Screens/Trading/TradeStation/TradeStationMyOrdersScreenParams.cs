/*
 * Describes the TradeStation my-orders screen: its constructor sets the screen type, marks it as a
 * trading feature, and requires an internet connection.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
    public class TradeStationMyOrdersScreenParams : ScreenParamsBase
    {
        public TradeStationMyOrdersScreenParams()
        {
            ScreenType = ScreenType.TradeStationMyOrders;
            FeatureType = FeatureType.Trading;
            NeedToBeConnectedToInternet = true;
        }
    }
}
