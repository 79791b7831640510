using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.CYVIVEL {
    /// <summary>
    /// Declares the portfolio screen, which requires the CYVIVELPortfolio feature and an internet
    /// connection before it can be used.
    /// </summary>
    public class CYVIVELMyPortfolioScreenParams : ScreenParamsBase {
        public CYVIVELMyPortfolioScreenParams() {
            ScreenType = ScreenType.CYVIVELMyPortfolio;
            FeatureType = FeatureType.TradingMyPortfolioScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
