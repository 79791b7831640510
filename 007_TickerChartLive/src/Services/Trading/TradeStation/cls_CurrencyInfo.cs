/*
 * Describes one currency by pairing a currency-type enum value with a name, a short name and a
 * market abbreviation. The constructor takes all four values, but the setters stay public, so any
 * caller can change them later.
 */
using bw;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.TradeStation
{
    public class cls_CurrencyInfo
    {
        // Fields
        private string _Name;
        /// <summary>
        /// Typed as the enum, unlike the three string fields, so code can switch or compare on it
        /// directly.
        /// </summary>
        private TradeStationCurrencyType _Abrv;
        private string _ShortName;
        private string _MarketAbrv;

        // Methods
        public cls_CurrencyInfo(TradeStationCurrencyType abrv, string name, string shortName, string marketAbrv)
        {
            bw.ajz.adtl();
            // Each argument is stored exactly as passed, with no validation, so null or empty
            // strings get through. The constructor takes abrv first but assigns Name first; the
            // order has no effect because the setters only store values.
            Name = name;
            Abrv = abrv;
            ShortName = shortName;
            MarketAbrv = marketAbrv;
        }

        // Properties
        public string Name
        {
            get
            {
                return _Name;
            }
            // Public, so a shared instance can be renamed by any holder after construction.
            set
            {
                _Name = value;
            }
        }
        public TradeStationCurrencyType Abrv
        {
            get
            {
                return _Abrv;
            }
            set
            {
                _Abrv = value;
            }
        }
        public string ShortName
        {
            get
            {
                return _ShortName;
            }
            set
            {
                _ShortName = value;
            }
        }
        public string MarketAbrv
        {
            get
            {
                return _MarketAbrv;
            }
            set
            {
                _MarketAbrv = value;
            }
        }

    }
}
