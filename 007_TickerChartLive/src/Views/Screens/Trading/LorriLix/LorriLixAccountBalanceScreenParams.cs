/*
 * Screen parameters for the LorriLix account balance screen, whose constructor fills inherited
 * settings: screen type, feature type and a required internet connection.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.LorriLix {
    public class LorriLixAccountBalanceScreenParams : ScreenParamsBase {
        public LorriLixAccountBalanceScreenParams() {
            ScreenType = ScreenType.LorriLixAccountBalance;
            FeatureType = FeatureType.TradingAccountBalanceScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
