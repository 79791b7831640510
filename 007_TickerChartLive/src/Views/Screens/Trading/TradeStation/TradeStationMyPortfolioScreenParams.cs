/*
 * Parameters for the portfolio screen of the other trading type, gated by the same portfolio
 * feature and needing internet.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
    public class TradeStationMyPortfolioScreenParams : ScreenParamsBase
    {
        public TradeStationMyPortfolioScreenParams()
        {
            ScreenType = ScreenType.TradeStationMyPortfolio;
            FeatureType = FeatureType.TradingMyPortfolioScreen;
            NeedToBeConnectedToInternet = true;
        }
    }
}
