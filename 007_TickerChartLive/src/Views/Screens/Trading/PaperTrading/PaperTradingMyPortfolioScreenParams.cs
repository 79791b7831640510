/*
 * Parameters for the paper trading portfolio screen, visible only inside this assembly; sets its
 * screen type, gating feature and internet requirement.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.PaperTrading
{
    internal class PaperTradingMyPortfolioScreenParams : ScreenParamsBase
    {
        public PaperTradingMyPortfolioScreenParams()
        {
            this.ScreenType = ScreenType.PaperTradingMyPortfolio;
            FeatureType = FeatureType.TradingMyPortfolioScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
