/*
 * Topic service contract: it takes pushed topic data as string key and value pairs, and derives a
 * market abbreviation from the parts of a topic.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.DataStreaming
{
	public interface ITopicService
	{
		#region Methods
		void ServerPushRealTime(string topic, Dictionary<string, string> data);
		string GetMarketAbrvFromTopic(string[] topicParams);
		#endregion
	}
}
