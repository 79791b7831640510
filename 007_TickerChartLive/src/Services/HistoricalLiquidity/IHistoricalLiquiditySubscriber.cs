/*
 * Subscriber that exposes its symbol set and liquidity details, and receives lists of real-time
 * liquidity updates.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.HistoricalLiquidity
{
	public interface IHistoricalLiquiditySubscriber
	{
		HashSet<string> Symbols { get; }
		List<LiquidityForSpecificInterval> LiquidityDetails();
		void PushLiquidityRealTimeUpdates(List<LiquidityStreamerMessageInfo> update);
	}
}
