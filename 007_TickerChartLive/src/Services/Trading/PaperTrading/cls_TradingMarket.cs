
/*
 * Plain data holders for paper trading: a market has a text abbreviation, a name and its currency
 * details, and the currency details pair a currency-type enum value with names and a market
 * abbreviation. A response object reports an operation's outcome. No constructor validates its
 * arguments, so null strings are stored as given.
 */
namespace TickerChartLive.Services.Trading.PaperTrading
{
    public class cls_TradingMarket
    {
        private string _abrv;
        private string _name;
        private cls_CurrencyInfo _currencyInfo;

        public string Abrv { get => _abrv; set => _abrv = value; }
        public string Name { get => _name; set => _name = value; }
        public cls_CurrencyInfo CurrencyInfo { get => _currencyInfo; set => _currencyInfo = value; }

        public cls_TradingMarket(string abrv, string name, cls_CurrencyInfo currencyInfo)
        {
            Abrv = abrv;
            Name = name;
            CurrencyInfo = currencyInfo;
        }
    }

    public class cls_CurrencyInfo
    {
        private string _name;
        private TickerChartLive_Properties.PaperTradingCurrencyType _abrv;
        private string _shortName;
        /// <summary>
        /// Stored as text. No shown code ties it to a cls_TradingMarket's Abrv, so callers must
        /// keep the two matching.
        /// </summary>
        private string _marketAbrv;

        public string Name { get => _name; set => _name = value; }
        public TickerChartLive_Properties.PaperTradingCurrencyType Abrv { get => _abrv; set => _abrv = value; }
        public string ShortName { get => _shortName; set => _shortName = value; }
        public string MarketAbrv { get => _marketAbrv; set => _marketAbrv = value; }

        public cls_CurrencyInfo(TickerChartLive_Properties.PaperTradingCurrencyType abrv, string name, string shortName, string marketAbrv)
        {
            Name = name;
            Abrv = abrv;
            ShortName = shortName;
            MarketAbrv = marketAbrv;
        }
    }

    public class PaperTradingResponse
    {
        private bool _isSuccess;
        private object _result;
        private ErrorCode _errorCode;

        /// <summary>
        /// Private setters make a response read-only once built.
        /// </summary>
        public bool IsSuccess { get => _isSuccess; private set => _isSuccess = value; }
        /// <summary>
        /// Typed as object, so callers must cast it to whatever the operation produced.
        /// </summary>
        public object Result { get => _result; private set => _result = value; }
        public ErrorCode ErrorCode { get => _errorCode; private set => _errorCode = value; }

        /// <summary>
        /// No check that isSuccess and errorCode agree; callers supply a consistent pair.
        /// </summary>
        public PaperTradingResponse(bool isSuccess, object data, ErrorCode errorCode)
        {
            IsSuccess = isSuccess;
            Result = data;
            ErrorCode = errorCode;
        }
    }
}
