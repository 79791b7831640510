/*
 * Holds the display state of one symbol for a trading view, mostly as preformatted strings, plus
 * decimal price limits and a market depth object. The public constructor first runs the private
 * one, which fills the display fields with "-" placeholders and sets an open price range. It then
 * looks the symbol up in the markets service to fill the identity fields. Most setters store the
 * value as given, while the change-percent and volume setters reformat on assignment.
 */
using TickerChartLive.Services.Markets;
using Common;
using Common.Market;
using Common.MarketDepth;

namespace TickerChartLive.Services.Trading
{
    public class TradingRealTimeData
    {
        #region Properties

        string mSymbol;
        public string Symbol
        {
            get { return mSymbol; }
            private set { mSymbol = value; }
        }

        string mSymbolWithoutAbrv;
        public string SymbolWithoutAbrv
        {
            get { return mSymbolWithoutAbrv; }
            private set { mSymbolWithoutAbrv = value; }
        }

        string mCompanyName;
        public string CompanyName
        {
            get { return mCompanyName; }
            private set { mCompanyName = value; }
        }

        string mLastTradePrice;
        public string LastTradePrice
        {
            get { return mLastTradePrice; }
            set { mLastTradePrice = value; }
        }

        string mChange;
        public string ChangeValue
        {
            get { return mChange; }
            set { mChange = value; }
        }

        string mChangePercent;
        public string ChangePercentValue
        {
            get { return mChangePercent; }
            // A percent sign is appended to whatever is assigned, so callers pass the bare number.
            // The default "-" is therefore stored as "-%".
            set { mChangePercent = string.Format("{0}%", value); }
        }

        string mBidPrice;
        public string BidPrice
        {
            get { return mBidPrice; }
            set { mBidPrice = value; }
        }

        string mBidVolume;
        public string BidVolume
        {
            get { return mBidVolume; }
            // The incoming text is converted to a double and then re-emitted through
            // ConversionUtils with the "0,0" pattern, so the stored value is always the
            // reformatted text and never the raw input.
            set { mBidVolume = ConversionUtils.ToString(ConversionUtils.ToDouble_WithHandlingSpecificValues(value), "0,0"); }
        }

        string mAskPrice;
        public string AskPrice
        {
            get { return mAskPrice; }
            set { mAskPrice = value; }
        }

        string mAskVolume;
        public string AskVolume
        {
            get { return mAskVolume; }
            // Reformatted on assignment exactly like BidVolume.
            set { mAskVolume = ConversionUtils.ToString(ConversionUtils.ToDouble_WithHandlingSpecificValues(value), "0,0"); }
        }

        string mHighPrice;
        public string HighPrice
        {
            get { return mHighPrice; }
            set { mHighPrice = value; }
        }

        string mLowPrice;
        public string LowPrice
        {
            get { return mLowPrice; }
            set { mLowPrice = value; }
        }

        string mVolume;
        public string Volume
        {
            get { return mVolume; }
            set { mVolume = value; }
        }

        string mValue;
        public string Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        /// <summary>
        /// The default of decimal.MaxValue, paired with MinPrice's zero, leaves the range
        /// effectively unbounded until real limits are assigned.
        /// </summary>
        decimal mMaxPrice;
        public decimal MaxPrice
        {
            get { return mMaxPrice; }
            set { mMaxPrice = value; }
        }

        string mFormattedMaxPrice;
        public string FormattedMaxPrice
        {
            get { return mFormattedMaxPrice; }
            set { mFormattedMaxPrice = value; }
        }

        decimal mMinPrice;
        public decimal MinPrice
        {
            get { return mMinPrice; }
            set { mMinPrice = value; }
        }

        string mFormattedMinPrice;
        public string FormattedMinPrice
        {
            get { return mFormattedMinPrice; }
            set { mFormattedMinPrice = value; }
        }

        MarketDepthInfo mMarketDepth;
        public MarketDepthInfo MarketDepth
        {
            get { return mMarketDepth; }
            set { mMarketDepth = value; }
        }
        #endregion

        /// <summary>
        /// If the markets service has no entry for the symbol, the constructor returns early.
        /// Symbol and CompanyName then stay as the empty strings set by the private constructor.
        /// </summary>
        public TradingRealTimeData(string symbol) : this()
        {
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);

            if (companyInfo == null)
            {
                return;
            }

            Symbol = symbol;
            CompanyName = companyInfo.Name;
            SymbolWithoutAbrv = companyInfo.SymbolWithoutAbrv;
        }

        /// <summary>
        /// Runs before the public constructor's body through the this() chain, so every placeholder
        /// is in place before the company lookup.
        /// </summary>
        private TradingRealTimeData()
        {
            Symbol = string.Empty;
            CompanyName = string.Empty;
            LastTradePrice = "-";
            ChangeValue = "-";
            ChangePercentValue = "-";
            BidPrice = "-";
            AskPrice = "-";
            AskVolume = "-";
            HighPrice = "-";
            LowPrice = "-";
            Volume = "-";
            Value = "-";
            MaxPrice = decimal.MaxValue;
            FormattedMaxPrice = "-";
            MinPrice = decimal.Zero;
            FormattedMinPrice = "-";
            // A fresh instance keeps MarketDepth non-null for readers before any depth data
            // arrives.
            MarketDepth = new MarketDepthInfo();
        }
    }
}
