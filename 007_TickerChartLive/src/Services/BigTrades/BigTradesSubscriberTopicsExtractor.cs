/*
 * Builds subscription topic names by prefixing each market with "BIGTRADES_" and skipping null or
 * empty markets. Duplicates collapse in the returned HashSet.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.BigTrades
{
	public class BigTradesSubscriberTopicsExtractor
	{
		public BigTradesSubscriberTopicsExtractor()
			: base()
		{
		}

		public HashSet<string> ExtractAllTopics(HashSet<string> markets)
		{
			var res = new HashSet<string>();
			foreach (string market in markets)
			{
				if (!string.IsNullOrEmpty(market))
				{
					res.Add(string.Format("BIGTRADES_{0}", market));
				}
			}
			return res;
		}
	}
}
