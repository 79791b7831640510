/*
 * Mutable, serializable record of one TradeStation order: account, symbol, action and type,
 * prices, quantities, duration, status and fees. It also holds optional stop-loss and take-profit
 * companions, a trailing stop and per-leg execution details. Every property simply reads and
 * writes its own private field, with no validation, conversion or change notification. The object
 * only carries data, and whatever fills it decides the values and whether they are consistent.
 */
using System;
using System.Windows.Forms;

namespace TickerChartLive.Services.Trading.TradeStation
{
    [Serializable]
    public class TradeStationMyOrderInfo
    {
        #region Parameters

        /// <summary>
        /// Because the class is [Serializable], runtime serialization stores these private fields
        /// by name, so renaming or retyping one changes the stored shape; _myProperty is the field
        /// behind AccountName.
        /// </summary>
        private string _myProperty;
        private double _commissionFee;
        private DateTime _goodTillDate;
        private string _duration;
        private TickerChartLive_Properties.TradeStationAddOrderDuration _durationType;
        private int _executeQuantity;
        private string _filledCanceled;
        private double _filledPrice;
        private double _limitPrice;
        private string _orderId;
        private int _quantity;
        private int _quantityLeft;
        private string _rejectReason;
        private string _routing;
        private TickerChartLive_Properties.TradeStationOrderStatus _status;
        private double _stopPrice;
        private string _symbol;
        private DateTime _timeStamp;
        private bool _useStopLoss;
        private double _stopLossPrice;
        private string _stopLossOrderId;
        private bool _useTakeProfit;
        private double _takeProfitPrice;
        private string _takeProfitOrderId;
        private string _triggeredBy;
        private TickerChartLive_Properties.TradeStationTrailingStop _trailingStopType;
        private TradingStationMyOrderTraillingStop _trailingStop;
        private TickerChartLive_Properties.TradeStationOrderAction _action;
        private TickerChartLive_Properties.TradeStationOrderType _type;
        private double _unbundledRouteFee;
        private string _groupName;
        private TradeStationMyOrderLegInfo[] _legs;


        public string AccountName
        {
            get { return _myProperty; }
            set { _myProperty = value; }
        }


        public double CommissionFee
        {
            get { return _commissionFee; }
            set { _commissionFee = value; }
        }

        /// <summary>
        /// GoodTillDate is a plain DateTime with no link to DurationType, and it holds
        /// DateTime.MinValue until set.
        /// </summary>
        public DateTime GoodTillDate
        {
            get { return _goodTillDate; }
            set { _goodTillDate = value; }
        }



        /// <summary>
        /// The Duration text and DurationType are stored independently; setting one never updates
        /// the other, so both must be filled for them to agree.
        /// </summary>
        public string Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }


        public TickerChartLive_Properties.TradeStationAddOrderDuration DurationType
        {
            get { return _durationType; }
            set { _durationType = value; }
        }

        /// <summary>
        /// ExecuteQuantity, Quantity and QuantityLeft are unrelated in code: nothing recomputes
        /// QuantityLeft when the others change, and negative or inconsistent counts are accepted.
        /// </summary>
        public int ExecuteQuantity
        {
            get { return _executeQuantity; }
            set { _executeQuantity = value; }
        }

        public string FilledCanceled
        {
            get { return _filledCanceled; }
            set { _filledCanceled = value; }
        }

        public double FilledPrice
        {
            get { return _filledPrice; }
            set { _filledPrice = value; }
        }

        public double LimitPrice
        {
            get { return _limitPrice; }
            set { _limitPrice = value; }
        }

        public string OrderID
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        public int Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        public int QuantityLeft
        {
            get { return _quantityLeft; }
            set { _quantityLeft = value; }
        }

        public string RejectReason
        {
            get { return _rejectReason; }
            set { _rejectReason = value; }
        }

        public string Routing
        {
            get { return _routing; }
            set { _routing = value; }
        }

        public TickerChartLive_Properties.TradeStationOrderStatus Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public double StopPrice
        {
            get { return _stopPrice; }
            set { _stopPrice = value; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }

        /// <summary>
        /// The stop-loss flag, price and order ID are three separate fields, so clearing
        /// UseStopLoss leaves the price and ID in place, and a zero price looks the same as one
        /// never set; the take-profit trio below behaves the same way.
        /// </summary>
        public bool UseStopLoss
        {
            get { return _useStopLoss; }
            set { _useStopLoss = value; }
        }

        public double StopLossPrice
        {
            get { return _stopLossPrice; }
            set { _stopLossPrice = value; }
        }

        public string StopLossOrderId
        {
            get { return _stopLossOrderId; }
            set { _stopLossOrderId = value; }
        }

        public bool UseTakeProfit
        {
            get { return _useTakeProfit; }
            set { _useTakeProfit = value; }
        }

        public double TakeProfitPrice
        {
            get { return _takeProfitPrice; }
            set { _takeProfitPrice = value; }
        }

        public string TakeProfitOrderId
        {
            get { return _takeProfitOrderId; }
            set { _takeProfitOrderId = value; }
        }

        public string TriggeredBy
        {
            get { return _triggeredBy; }
            set { _triggeredBy = value; }
        }

        public TickerChartLive_Properties.TradeStationTrailingStop TrailingStopType
        {
            get { return _trailingStopType; }
            set { _trailingStopType = value; }
        }


        /// <summary>
        /// Returns the stored reference itself, so changing Amount or Percent through it alters
        /// this order; it is null until assigned.
        /// </summary>
        public TradingStationMyOrderTraillingStop TrailingStop
        {
            get { return _trailingStop; }
            set { _trailingStop = value; }
        }

        public TickerChartLive_Properties.TradeStationOrderAction Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public TickerChartLive_Properties.TradeStationOrderType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// The commission and the unbundled route fee are stored separately and are never summed
        /// here.
        /// </summary>
        public double UnbundledRouteFee
        {
            get { return _unbundledRouteFee; }
            set { _unbundledRouteFee = value; }
        }

        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        /// <summary>
        /// The getter hands back the same array, not a copy, so edits to its elements change this
        /// order's legs; it is null rather than empty until assigned, so callers that iterate it
        /// must check for null.
        /// </summary>
        public TradeStationMyOrderLegInfo[] Legs
        {
            get { return _legs; }
            set { _legs = value; }
        }


        #endregion

        /// <summary>
        /// Leaves every field at its default: null for strings, Legs and TrailingStop, zero for
        /// numbers, false for both flags, DateTime.MinValue for GoodTillDate and TimeStamp, and
        /// each enum's zero value.
        /// </summary>
        public TradeStationMyOrderInfo ()
        {
        }
    }
}
