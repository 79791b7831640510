/*
 * Screen parameters preset to the big-trades screen type and feature type when constructed.
 */
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.BigTrades
{
    public class BigTradesScreenParams : ScreenParamsBase
    {
        public BigTradesScreenParams()
        {
            ScreenType = ScreenType.BigTrades;
            FeatureType = Common.FeatureType.BigTradesScreen;
        }
    }
}
