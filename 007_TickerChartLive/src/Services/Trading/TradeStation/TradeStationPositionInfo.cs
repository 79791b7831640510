/*
 * Holds one position's figures as plain get/set properties over private fields, with no validation
 * and no arithmetic between them. Values such as MarketValue, OpenProfitLoss and
 * OpenProfitLossPercent are stored as given rather than derived from Quantity and the prices.
 * Unlike the order type, it is not marked [Serializable].
 */
using System.Windows.Forms;

namespace TickerChartLive.Services.Trading.TradeStation
{
    public class TradeStationPositionInfo
    {
        #region Parameters


        private string _accountName;
        /// <summary>
        /// Key is a plain string with no uniqueness check, so duplicate keys across positions
        /// aren't detected here.
        /// </summary>
        private string _key;
        private string _symbol;
        private int _quantity;
        private double _averagePrice;
        private double _totalCost;
        private double _marketValue;
        private double _openProfitLoss;
        /// <summary>
        /// OpenProfitLossPercent isn't computed: with TotalCost 1000 and OpenProfitLoss 50 it stays
        /// 0 until a caller stores a value, and the class doesn't fix its scale.
        /// </summary>
        private double _openProfitLossPercent;
        /// <summary>
        /// LongShort is held as an enum separately from Quantity, so the side is never inferred
        /// from the sign of Quantity.
        /// </summary>
        private TickerChartLive_Properties.TradeStationLongShort _longShort;
        private double _markToMarketPrice;
        private double _lastPrice;
        private double _askPrice;
        private double _bidPrice;
        /// <summary>
        /// OpenProfitLossQty is a double while Quantity is an int, and no conversion or link
        /// between them happens here.
        /// </summary>
        private double _openProfitLossQty;
        private double _todaysProfitLoss;
        /// <summary>
        /// TimeStamp is a raw string, not a DateTime as in the order type, so any parsing or
        /// formatting falls to the caller; it is null until set.
        /// </summary>
        private string _timeStamp;
        /// <summary>
        /// Margins default to 0 until set, so an unset margin looks the same as a true zero.
        /// </summary>
        private double _initialMargin;
        private double _maintenanceMargin;




        public string AccountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        public double AveragePrice
        {
            get { return _averagePrice; }
            set { _averagePrice = value; }
        }

        public double TotalCost
        {
            get { return _totalCost; }
            set { _totalCost = value; }
        }

        public double MarketValue
        {
            get { return _marketValue; }
            set { _marketValue = value; }
        }

        public double OpenProfitLoss
        {
            get { return _openProfitLoss; }
            set { _openProfitLoss = value; }
        }

        public double OpenProfitLossPercent
        {
            get { return _openProfitLossPercent; }
            set { _openProfitLossPercent = value; }
        }

        public TickerChartLive_Properties.TradeStationLongShort LongShort
        {
            get { return _longShort; }
            set { _longShort = value; }
        }

        public double MarkToMarketPrice
        {
            get { return _markToMarketPrice; }
            set { _markToMarketPrice = value; }
        }

        public double LastPrice
        {
            get { return _lastPrice; }
            set { _lastPrice = value; }
        }

        public double AskPrice
        {
            get { return _askPrice; }
            set { _askPrice = value; }
        }

        public double BidPrice
        {
            get { return _bidPrice; }
            set { _bidPrice = value; }
        }

        public double OpenProfitLossQty
        {
            get { return _openProfitLossQty; }
            set { _openProfitLossQty = value; }
        }

        public double TodaysProfitLoss
        {
            get { return _todaysProfitLoss; }
            set { _todaysProfitLoss = value; }
        }

        public string TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        public double InitialMargin
        {
            get { return _initialMargin; }
            set { _initialMargin = value; }
        }

        public double MaintenanceMargin
        {
            get { return _maintenanceMargin; }
            set { _maintenanceMargin = value; }
        }


        #endregion
    }
}
