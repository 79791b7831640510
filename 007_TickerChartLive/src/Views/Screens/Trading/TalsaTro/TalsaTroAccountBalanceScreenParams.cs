/*
 * Supplies the parameters for the account balance screen, setting its screen type, its feature
 * number and the requirement to be connected to the internet.
 */
namespace TickerChartLive.Views.Screens.Trading.TalsaTro
{
public class TalsaTroAccountBalanceScreenParams : TickerChartLive.Services.Screens.ScreenParamsBase
        {
            public TalsaTroAccountBalanceScreenParams() : base()
            {
                bw.ajz.adtl();
                ScreenType = TickerChartLive.Services.Screens.ScreenType.TalsaTroAccountBalance;
                FeatureType = ((global::Common.FeatureType)(143));
                NeedToBeConnectedToInternet = true;
            }
        }
}
