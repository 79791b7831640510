/*
 * Sets up the parameters for the technical signals screen by fixing its screen type and marking it
 * as a market page feature.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.TechnicalSignals
{
    public class TechnicalSignalsScreenParams : MarketDockableScreenParams
    {
        public TechnicalSignalsScreenParams()
        {
            ScreenType = ScreenType.TechnicalSignals;
            FeatureType = FeatureType.MarketPage;
        }
    }
}
