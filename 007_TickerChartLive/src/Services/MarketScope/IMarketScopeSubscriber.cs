/*
 * Subscriber that names its market set and receives lists of scope updates.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.MarketScope
{
	public interface IMarketScopeSubscriber
	{
		HashSet<string> MarketScopeMarkets();
		void PushMarketScopeRealTime(List<MarketScopeStreamerMessageInfo> updates);
	}
}
