/*
 * Dockable market screen parameters whose constructor sets both the screen type and the feature
 * type to MarketScope.
 */
using Common;
using TickerChartLive.Services.Screens;

namespace TickerChartLive.Views.Screens.MarketScope
{
	public class MarketScopeScreenParams : MarketDockableScreenParams
	{
		public MarketScopeScreenParams()
		{
			this.ScreenType = ScreenType.MarketScope;
			this.FeatureType = FeatureType.MarketScope;
		}
	}
}
