/*
 * Subscriber hooks: fetch initial data, subscribe, unsubscribe, and react to topic changes.
 */
namespace TickerChartLive.Services.DataStreaming
{
	public interface ITopicSubscriberInfo
	{
		void FetchInitialData();
		void SubscribedTopicsChanged();
		void SubscribeTopics();
		void UnsubscribeTopics();
	}
}
