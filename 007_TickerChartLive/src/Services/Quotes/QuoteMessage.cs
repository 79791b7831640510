/*
 * Bundles one quote update for the screens: the company info for the symbol, the fields changed in
 * this update, and the full current field set. The constants are the field keys that screens look
 * up in those dictionaries.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using Common.Market;

namespace TickerChartLive.Services.Quotes
{
    public class QuoteMessage
    {
        // Names of the quote fields that the screens read from ChangedData and FullData.
        public const string SYMBOL_FIELD = "SYMBOL";
        public const string COMPANY_INFO_NAME_FIELD = "NAME";
        public const string LAST_TRADE_PRICE_FIELD = "LAST";
        public const string TODAYS_OPEN_FIELD = "OPEN";
        public const string CLOSE_FIELD = "CLOSE";
        public const string DAY_RANGE_HIGH_FIELD = "HIGH";
        public const string DAY_RANGE_LOW_FIELD = "LOW";
        public const string CHANGE_POINT_FIELD = "CHANGE_POINT";
        public const string CHANGE_PERCENT_FIELD = "CHANGE_PERCENT";
        public const string MARKETWATCH_DIRECTION_FIELD = "DIRECTION";
        public const string RESET_MARKETWATCH_FIELD = "RESET_MARKETWATCH";
        public const string NEW_TRADE_FIELD = "NEW_TRADE";
        public const string NEW_TRADE_SHARES_FIELD = "NEW_TRADE_SHARES";
        public const string NEW_TRADE_SIDE_FIELD = "NEW_TRADE_SIDE";
        public const string NEW_TRADE_UP_DOWN_FIELD = "NEW_TRADE_UP_DOWN";
        public const string SIGNALSCOPE_SIGNAL_FIELD = "SIGNALSCOPE_SIGNAL";
        public const string SIGNALSCOPE_VALUE_FIELD = "SIGNALSCOPE_VALUE";
        public const string SIGNALSCOPE_ACTION_FIELD = "SIGNALSCOPE_ACTION";
        public const string SIGNALSCOPE_ACTION_VALUE_FIELD = "SIGNALSCOPE_ACTION_VALUE";
        public const string SIGNALSCOPE_ACTION_DATE_FIELD = "SIGNALSCOPE_ACTION_DATE";
        public const string RESET_SIGNALSCOPE_FIELD = "RESET_SIGNALSCOPE";

        public CompanyRowInfo CompanyInfo { get; private set; }
        /// <summary>
        /// ChangedData holds only the fields carried by this update, while FullData holds every
        /// field known for the symbol.
        /// </summary>
        public Dictionary<string, FieldInfo> ChangedData { get; private set; }
        public ConcurrentDictionary<string, FieldInfo> FullData { get; private set; }

        /// <summary>
        /// Both dictionaries are stored as references, not copied, so later changes to them by
        /// their owner show through this message.
        /// </summary>
        public QuoteMessage(string symbol, Dictionary<string, FieldInfo> changedData, ConcurrentDictionary<string, FieldInfo> fullData)
        {
            // The company info is looked up once, when the message is built, through the shared
            // MarketsInfoService instance using the given symbol.
            CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            ChangedData = changedData;
            FullData = fullData;
        }
    }    
}
