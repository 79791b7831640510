/*
 * Turns a subscriber's symbols and interval into streaming topic names, keeping only symbols with
 * known company info that are not quotes-only and whose market is authorized for realtime prices.
 */
using Common;
using System.Collections.Generic;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.NumericalReport
{
    public class NumericalReportSubscriberTopicsExtractor
    {
        public HashSet<string> ExtractAllTopics(HashSet<string> symbols, string interval)
        {
            HashSet<string> topics = new HashSet<string>();
            foreach (var symbol in symbols)
            {
                var marketInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);

                if (marketInfo != null && !MarketsInfoService.Instance.IsCompanySupportQuotesOnly(symbol) &&
                    AuthorizationService.Instance.IsAuthorized(FeatureType.RealtimePrice, marketInfo.Market.Abrv))
                {
                    // For example, SymbolWithoutAbrv "ABC", interval "5" and market "XYZ" give the
                    // topic "numABC-5-XYZ".
                    topics.Add(string.Format("{0}{1}-{2}-{3}", "num", marketInfo.SymbolWithoutAbrv, interval, marketInfo.Market.Abrv));
                }
            }
            return topics;
        }
    }
}
