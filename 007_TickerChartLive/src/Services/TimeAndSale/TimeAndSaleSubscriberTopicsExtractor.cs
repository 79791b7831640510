using System.Collections.Generic;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.TimeAndSale
{
    /// <summary>
    /// Extract subscriber topics based topic symbols.
    /// Adding Topic prefix for each symbol and skipping index symbols.
    /// </summary>
    public class TimeAndSaleSubscriberTopicsExtractor
    {
        /// <summary>
        /// Symbols with no company info, symbols of the INDEX market and symbols flagged as an
        /// index are dropped, so the result can be smaller than the input or empty. Duplicates
        /// collapse because the result is a set.
        /// </summary>
        public HashSet<string> ExtractAllTopics(HashSet<string> symbols)
        {
            HashSet<string> allTopics = new HashSet<string>();

            foreach (string symbol in symbols)
            {
                Common.Market.CompanyRowInfo symbolInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                if (symbolInfo != null && symbolInfo.Market.Abrv != "INDEX" && symbolInfo.IsIndex != "1")
                {
                    // Topic is the time-and-sale prefix, a dot, then the symbol as given (its
                    // market after its own dot), the type.symbol.market form that the service splits.
                    string topic = string.Format("{0}.{1}", QuoteStreamingTopic.TIMEANDSALE, symbol);
                    allTopics.Add(topic);
                }
            } //end for

            return allTopics;
        }
    }
}
