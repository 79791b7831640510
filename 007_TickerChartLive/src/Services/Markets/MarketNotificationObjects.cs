/*
 * Holds two immutable notification payloads keyed by market abbreviation: one carries a market's
 * last trading date as an int, the other a flat-file location and size as strings. Values are set
 * once in the constructors and exposed read-only.
 */
namespace TickerChartLive.Services.Markets
{
    public class MarketLastTradingDateUpdateObject
    {
        public string MarketAbrv
        {
            get; private set;
        }

        public int LastTradingDate
        {
            get; private set;
        }

        public MarketLastTradingDateUpdateObject(string marketAbrv, int lastTradingDate)
        {
            MarketAbrv = marketAbrv;
            LastTradingDate = lastTradingDate;
        }
    }

    public class MarketFlatFileUpdateObject
    {
        public string MarketAbrv
        {
            get; private set;
        }
        public string Url
        {
            get; private set;
        }
        public string Size
        {
            get; private set;
        }

        public MarketFlatFileUpdateObject(string marketAbrv, string url, string size)
        {
            MarketAbrv = marketAbrv;
            Url = url;
            Size = size;
        }
    }
}
