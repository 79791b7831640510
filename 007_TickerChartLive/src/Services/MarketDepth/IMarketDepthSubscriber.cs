/*
 * Depth subscriber that names its symbol and depth type and receives depth update messages.
 */
using Common.MarketDepth;

namespace TickerChartLive.Services.MarketDepth
{
	public interface IMarketDepthSubscriber
	{
		string MarketDepthSymbol();
		MarketDepthType MarketDepthType();
		void PushMarketDepthUpdates(MarketDepthMessage update);
	}
}
