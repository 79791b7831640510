/*
 * Subscriber that names its symbols, real-time columns and filter id, and receives lists of quote
 * updates.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Quotes
{
	public interface IQuotesSubscriber
	{
		HashSet<string> QuoteSymbols();
		HashSet<string> QuoteRealTimeColumns();
		string QuoteFilterID();
		void PushQuoteUpdates(List<QuoteMessage> updates);
	}
}
