/*
 * Parameters for the broker smart-orders center screen, marking its screen and feature types and
 * that it needs an internet connection.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading
{
    public class BrokerSmartOrdersCenterScreenParams : ScreenParamsBase
    {
        public BrokerSmartOrdersCenterScreenParams()
        {
            ModuleInitializer.Initialize();
            ScreenType = ScreenType.BrokerSmartOrdersCenter;
            FeatureType = FeatureType.TradingSmartOrdersScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
