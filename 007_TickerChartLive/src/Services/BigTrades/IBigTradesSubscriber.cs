/*
 * Subscriber that declares its big-trades markets as a set and receives lists of updates.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.BigTrades
{
	public interface IBigTradesSubscriber
	{
		HashSet<string> BigTradesMarkets();
		void PushBigTradesUpdates(List<BigTradeStreamerMessageInfo> updates);
	}
}
