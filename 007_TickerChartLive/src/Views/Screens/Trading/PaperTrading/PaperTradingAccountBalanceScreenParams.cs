/*
 * Parameters for the paper trading account balance screen: fixes its screen type and gating
 * feature, and requires an internet connection.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.PaperTrading
{
    public class PaperTradingAccountBalanceScreenParams : ScreenParamsBase
    {
        public PaperTradingAccountBalanceScreenParams()
        {
            this.ScreenType = ScreenType.PaperTradingAccountBalance;
            FeatureType = FeatureType.TradingAccountBalanceScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
