/*
 * Screen parameters whose constructor tags the screen and feature type as the market pre-open
 * view.
 */
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.MarketPreOpen
{
	public class MarketPreOpenScreenParams : MarketDockableScreenParams
	{
		public MarketPreOpenScreenParams() : base()
		{
			// Runs after base(), so these values override any defaults the base constructor sets.
			ScreenType = ScreenType.MarketPreOpen;
			FeatureType = Common.FeatureType.MarketPreOpen;
		}
	}
}
