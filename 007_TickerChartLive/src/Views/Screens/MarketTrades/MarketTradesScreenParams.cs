/*
 * Parameters for a dockable market screen whose constructor tags it with the market-trades screen
 * and feature types.
 */
using TickerChartLive.Services.Screens;
using TickerChartLive.Services;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using Common;

namespace TickerChartLive.Views.Screens.MarketTrades
{
    public class MarketTradesScreenParams : MarketDockableScreenParams
    {
        public MarketTradesScreenParams()
            : base()
        {
            // These run after the base constructor, so they replace any values it sets.
            this.ScreenType = ScreenType.MarketTrades;
            this.FeatureType = FeatureType.MARKETTRADE;
        }
    }
}
