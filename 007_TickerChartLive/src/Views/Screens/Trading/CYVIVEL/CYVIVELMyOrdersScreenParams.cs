using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.CYVIVEL;

/// <summary>
/// Screen parameters for the CYVIVEL my-orders screen; fixed values set in the constructor.
/// </summary>
public class CYVIVELMyOrdersScreenParams : ScreenParamsBase
{
    public CYVIVELMyOrdersScreenParams()
    {
        ScreenType = ScreenType.CYVIVELMyOrders;
        this.FeatureType = FeatureType.TradingMyOrdersScreen;
        // The screen cannot open without an internet connection.
        this.NeedToBeConnectedToInternet = true;
    }
}
