/*
 * Carries how a market's data is streamed and the topic names for market depth by order and by
 * price. All three values are fixed at construction. MarketRowInfo.HasRealTimeData reads
 * StreamerType to tell real-time markets from the rest.
 */
using Newtonsoft.Json;

namespace Common.Market
{
	public class MarketDataFeedInfo
	{
		private MarketStreamerType _streamerType;

		private string _marketDepthByOrderTopic;

		private string _marketDepthByPriceTopic;

		public MarketStreamerType StreamerType
		{
			get
			{
				return _streamerType;
			}
			private set
			{
				_streamerType = value;
			}
		}

		public string MarketDepthByOrderTopic
		{
			get
			{
				return _marketDepthByOrderTopic;
			}
			private set
			{
				_marketDepthByOrderTopic = value;
			}
		}

		public string MarketDepthByPriceTopic
		{
			get
			{
				return _marketDepthByPriceTopic;
			}
			private set
			{
				_marketDepthByPriceTopic = value;
			}
		}

		public MarketDataFeedInfo(MarketStreamerType streamerType, string marketDepthByOrderTopic, string marketDepthByPriceTopic)
		{
			StreamerType = streamerType;
			MarketDepthByOrderTopic = marketDepthByOrderTopic;
			MarketDepthByPriceTopic = marketDepthByPriceTopic;
		}
	}
}
