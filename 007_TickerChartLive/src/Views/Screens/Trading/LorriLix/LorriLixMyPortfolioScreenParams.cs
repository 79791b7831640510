/*
 * Screen parameters for the LorriLix portfolio screen. They tie it to the TradingMyPortfolioScreen
 * feature and require an internet connection.
 */
using TickerChartLive.Services.Screens;
using Common;

namespace TickerChartLive.Views.Screens.Trading.LorriLix
{
    public class LorriLixMyPortfolioScreenParams : ScreenParamsBase
    {
        public LorriLixMyPortfolioScreenParams()
        {
            ScreenType = ScreenType.LorriLixMyPortfolio;
            FeatureType = FeatureType.TradingMyPortfolioScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
