/*
 * Holds a quote snapshot for one symbol. Symbol, name and naked symbol are looked up in
 * MarketsInfoService once, at construction, and are read-only afterwards. The price fields are
 * filled in later through their setters: the price strings start empty, while MinPrice and
 * MaxPrice start at zero.
 */
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
    public class TradeStationRealTimeData
    {
        private string _symbol;
        private string _nakedSymbol;
        private string _name;
        private string _lastTradePrice;
        private string _bidPrice;
        private string _askPrice;
        private double _minPrice;
        private double _maxPrice;

        public TradeStationRealTimeData(string symbol)
        {
            _symbol = "";
            _nakedSymbol = "";
            _name = "";
            _lastTradePrice = "";
            _bidPrice = "";
            _askPrice = "";

            // Try to get info from MarketsInfoService
            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            // With no company info, Symbol stays empty instead of taking the passed symbol, so an
            // empty Symbol marks an unknown company.
            if (companyInfo == null)
                return;

            _symbol = symbol;
            _name = companyInfo.Name;
            _nakedSymbol = companyInfo.SymbolWithoutAbrv;
        }

        public string Symbol
        {
            get { return _symbol; }
        }

        public string NakedSymbol
        {
            get { return _nakedSymbol; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string LastTradePrice
        {
            get { return _lastTradePrice; }
            set { _lastTradePrice = value; }
        }

        public string BidPrice
        {
            get { return _bidPrice; }
            set { _bidPrice = value; }
        }

        public string AskPrice
        {
            get { return _askPrice; }
            set { _askPrice = value; }
        }

        public double MinPrice
        {
            get { return _minPrice; }
            set { _minPrice = value; }
        }

        public double MaxPrice
        {
            get { return _maxPrice; }
            set { _maxPrice = value; }
        }
    }
}
