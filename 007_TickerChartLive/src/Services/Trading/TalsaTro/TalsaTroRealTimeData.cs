/*
 * Holds display-ready quote values for one symbol, mostly as strings. The constructor fills the
 * text fields with "-" placeholders and looks the symbol up in the markets info service. The
 * symbol, name and naked symbol are set only when a company is found, so an unknown symbol leaves
 * them empty. Callers then assign formatted prices, volumes and change through the setters.
 */
using Common.Market;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroRealTimeData
    {
        private string mSymbol;
        private string mNakedSymbol;
        private string mName;
        private string mLastPrice;
        private string mDelta;
        private string mDeltaPct;
        private string mBidPrice;
        private string mBidVolume;
        private string mAskPrice;
        private string mAskVolume;
        private decimal mMaxPrice;
        private decimal mMinPrice;
        public TalsaTroRealTimeData(string symbol)
        {
            mSymbol = "";
            mNakedSymbol = "";
            mName = "";
            LastTradePrice = "-";
            ChangeValue = "-";
            // This is set on the field rather than through ChangePctValue, whose setter would
            // store "(-)" instead of the dash.
            mDeltaPct = "-";
            mBidPrice = "-";
            mBidVolume = "-";
            mAskPrice = "-";
            mAskVolume = "-";
            // MaxPrice starts at decimal.MaxValue, while MinPrice keeps the default zero until a
            // caller sets it.
            mMaxPrice = decimal.MaxValue;
            // If the lookup returns null, Symbol, Name and NakedSymbol all stay empty strings even
            // though a symbol was passed in.
            CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (company != null)
            {
                mSymbol = symbol;
                mName = company.Name;
                mNakedSymbol = company.SymbolWithoutAbrv;
            }
        }
        public string Symbol
        {
            get { return mSymbol; }
        }
        public string NakedSymbol
        {
            get { return mNakedSymbol; }
        }
        public string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// Last trade price.
        /// </summary>
        public string LastTradePrice
        {
            get { return mLastPrice; }
            set { mLastPrice = value; }
        }


        public string ChangeValue
        {
            get { return mDelta; }
            set { mDelta = value; }
        }

        public string ChangePctValue
        {
            get
            {
                return mDeltaPct;
            }
            set
            {
                // Wraps the value in parentheses, so "1.25%" is stored and returned as "(1.25%)".
                // Setting an already wrapped value wraps it again.
                mDeltaPct = string.Format("({0})", value);
            }
        }
        public string BidPrice
        {
            get { return mBidPrice; }
            set { mBidPrice = value; }
        }

        public string BidVolume
        {
            get { return mBidVolume; }
            set { mBidVolume = value; }
        }

        public string AskPrice
        {
            get { return mAskPrice; }
            set { mAskPrice = value; }
        }

        public string AskVolume
        {
            get { return mAskVolume; }
            set { mAskVolume = value; }
        }

        public decimal MaxPrice
        {
            get { return mMaxPrice; }
            set { mMaxPrice = value; }
        }

        public decimal MinPrice
        {
            get { return mMinPrice; }
            set { mMinPrice = value; }
        }
    }
}
