using Common;
using EvteRio.Windows.iGridLib;
using TickerChartLive.Services;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.TalsaTro
{
    /// <summary>
    /// Settings for the TalsaTro order-list screen; it is unlocked by its own licensed feature and
    /// needs an internet connection.
    /// </summary>
    public class TalsaTroMyOrdersScreenParams : ScreenParamsBase
    {
        public TalsaTroMyOrdersScreenParams()
        {
            ScreenType = ScreenType.TalsaTroMyOrders;
            FeatureType = FeatureType.TradingMyOrdersScreen;
            // Marks that this screen cannot be used offline.
            NeedToBeConnectedToInternet = true;
        }
    }
}
