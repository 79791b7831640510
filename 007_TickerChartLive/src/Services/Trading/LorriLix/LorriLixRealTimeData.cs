using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.Trading.LorriLix
{
    /// <summary>
    /// Text fields stay strings so values can be shown as they arrive. They start empty, not null,
    /// so a quote that has not arrived yet still binds safely.
    /// </summary>
    public class LorriLixRealTimeData
    {
        private readonly string symbol;
        private string nakedSymbol;
        private readonly string name;
        private string lastTradePrice;
        private string changeValue;
        private string changePctValue;
        private string bidPrice;
        private string bidVolume;
        private string askPrice;
        private string askVolume;
        private decimal maxPrice;
        private decimal minPrice;

        /// <summary>
        /// Creates new instance of <see cref="LorriLixRealTimeData "/>
        /// </summary>
        public LorriLixRealTimeData(string symbol)
        {
            // Every text field is set to empty first, so an early return below still leaves no
            // nulls.
            this.symbol = "";
            this.nakedSymbol = "";
            this.name = "";
            this.lastTradePrice = "";
            this.changeValue = "";
            this.changePctValue = "";
            this.bidPrice = "";
            this.bidVolume = "";
            this.askPrice = "";
            this.askVolume = "";
            // The maximum starts at decimal.MaxValue while the minimum is left at zero, so a
            // comparison against unset limits does not reject a price.
            this.maxPrice = decimal.MaxValue;

            // Get the company's Info by it's symbol
            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            // Check if the coomany info wasn't found.
            if (companyInfo == null)
            {
                // For an unknown symbol, Symbol, Name and NakedSymbol all stay empty, even though
                // a symbol was passed in. Only the setters can fill the quote fields afterwards.
                return;
            }

            // Symbol, name and naked symbol can only be set here, because they have no setters.
            this.symbol = symbol;
            this.name = companyInfo.Name;
            this.nakedSymbol = companyInfo.SymbolWithoutAbrv;
        }

        /// <summary>
        /// Gets the symbol value.
        /// </summary>
        public string Symbol
        {
            get
            {
                return this.symbol;
            }
        }

        /// <summary>
        /// Gets the nakedSymbol value.
        /// </summary>
        public string NakedSymbol
        {
            get
            {
                return this.nakedSymbol;
            }
        }

        /// <summary>
        /// Gets the name value.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="LastTradePrice"/> value.
        /// </summary>
        public string LastTradePrice
        {
            get
            {
                return this.lastTradePrice;
            }

            set
            {
                this.lastTradePrice = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ChangeValue"/> value.
        /// </summary>
        public string ChangeValue
        {
            get
            {
                return this.changeValue;
            }

            set
            {
                this.changeValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ChangePctValue"/> value.
        /// </summary>
        public string ChangePctValue
        {
            get
            {
                return this.changePctValue;
            }

            set
            {
                // Formatting a null with "{0}" gives an empty string, so this field never holds
                // null after assignment.
                this.changePctValue = string.Format(@"{0}", value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="BidPrice"/> value.
        /// </summary>
        public string BidPrice
        {
            get
            {
                return this.bidPrice;
            }

            set
            {
                this.bidPrice = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="BidVolume"/> value.
        /// </summary>
        public string BidVolume
        {
            get
            {
                return this.bidVolume;
            }

            set
            {
                this.bidVolume = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="AskPrice"/> value.
        /// </summary>
        public string AskPrice
        {
            get
            {
                return this.askPrice;
            }

            set
            {
                this.askPrice = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="AskVolume"/> value.
        /// </summary>
        public string AskVolume
        {
            get
            {
                return this.askVolume;
            }

            set
            {
                this.askVolume = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="MaxPrice"/> value.
        /// </summary>
        public decimal MaxPrice
        {
            get
            {
                return this.maxPrice;
            }

            set
            {
                this.maxPrice = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="MinPrice"/> value.
        /// </summary>
        public decimal MinPrice
        {
            get
            {
                return this.minPrice;
            }

            set
            {
                this.minPrice = value;
            }
        }
    }
}
