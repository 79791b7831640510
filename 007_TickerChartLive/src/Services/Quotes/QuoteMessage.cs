using System.Collections.Generic;
using System.Collections.Concurrent;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using Common.Market;

namespace TickerChartLive.Services.Quotes
{
    /// <summary>
    /// Pairs the fields that changed in one update with the full per-symbol snapshot, so a screen
    /// can repaint only the changed cells or rebuild the whole row.
    /// </summary>
    public class QuoteMessage
    {
        public CompanyRowInfo CompanyInfo { get; private set; }
        public Dictionary<string, FieldInfo> ChangedData { get; private set; }
        public ConcurrentDictionary<string, FieldInfo> FullData { get; private set; }

        public QuoteMessage(string symbol, Dictionary<string, FieldInfo> changedData, ConcurrentDictionary<string, FieldInfo> fullData)
        {
            // Looked up once at construction; a later change to the company info is not reflected
            // in this message.
            CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            ChangedData = changedData;
            FullData = fullData;
        }
    }    
}
