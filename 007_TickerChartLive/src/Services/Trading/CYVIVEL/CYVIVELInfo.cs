/*
 * Holds one symbol's live quote as preformatted display strings, plus a small verification record
 * with an optional expiration date. The CYVIVELRealTimeData constructor fills every field with a
 * placeholder first. It then asks the shared MarketsInfoService instance for company details, and
 * stores the symbol, name and NakedSymbol only if that lookup succeeds. The identity fields cannot
 * change after construction, while callers update the quote strings and price limits through
 * setters.
 */
using System;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELVerifyInfo
    {
        /// <summary>
        /// Nullable, so "no date" can be told apart from a real date; it stays null until assigned.
        /// </summary>
        public DateTime? TILAExpirationDate { get; set; }
    }

    public class CYVIVELRealTimeData
    {
        public CYVIVELRealTimeData(string symbol)
        {
            // Defaults are set before the lookup so an early return still leaves every string
            // non-null: identity fields are empty and quote fields show "-" until a setter
            // replaces them.
            _Symbol = "";
            _NakedSymbol = "";
            _Name = "";
            _LastTradePrice = "-";
            _ChangeValue = "-";
            _ChangePctValue = "-";
            _BidPrice = "-";
            _BidVolume = "-";
            _AskPrice = "-";
            _AskVolume = "-";
            // MaxPrice starts at decimal.MaxValue while MinPrice keeps the decimal default of 0,
            // so until either is set the limits span 0 to decimal.MaxValue.
            _MaxPrice = decimal.MaxValue;

            var oCompany = Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
            // An unknown symbol also leaves Symbol empty rather than set to the argument.
            if (oCompany == null)
                return;

            _Symbol = symbol;
            _Name = oCompany.Name;
            _NakedSymbol = oCompany.SymbolWithoutAbrv;
        }

        private string _Symbol;
        public string Symbol
        {
            get
            {
                return _Symbol;
            }
        }

        private string _NakedSymbol;
        public string NakedSymbol
        {
            get
            {
                return _NakedSymbol;
            }
        }

        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }
        }

        private string _LastTradePrice;
        public string LastTradePrice
        {
            get
            {
                return _LastTradePrice;
            }
            set
            {
                _LastTradePrice = value;
            }
        }

        private string _ChangeValue;
        public string ChangeValue
        {
            get
            {
                return _ChangeValue;
            }
            set
            {
                _ChangeValue = value;
            }
        }

        private string _ChangePctValue;
        public string ChangePctValue
        {
            get
            {
                return _ChangePctValue;
            }
            set
            {
                // A percent sign is appended on every assignment, so "1.25" is stored as "1.25%"
                // and null as "%"; the initial "-" is written to the field directly and gets no
                // sign.
                _ChangePctValue = string.Format("{0}%", value);
            }
        }

        private string _BidPrice;
        public string BidPrice
        {
            get
            {
                return _BidPrice;
            }
            set
            {
                _BidPrice = value;
            }
        }

        private string _BidVolume;
        public string BidVolume
        {
            get
            {
                return _BidVolume;
            }
            set
            {
                _BidVolume = value;
            }
        }

        private string _AskPrice;
        public string AskPrice
        {
            get
            {
                return _AskPrice;
            }
            set
            {
                _AskPrice = value;
            }
        }

        private string _AskVolume;
        public string AskVolume
        {
            get
            {
                return _AskVolume;
            }
            set
            {
                _AskVolume = value;
            }
        }

        private decimal _MaxPrice;
        public decimal MaxPrice
        {
            set
            {
                _MaxPrice = value;
            }
            get
            {
                return _MaxPrice;
            }
        }

        private decimal _MinPrice;
        public decimal MinPrice
        {
            set
            {
                _MinPrice = value;
            }
            get
            {
                return _MinPrice;
            }
        }
    }
}
