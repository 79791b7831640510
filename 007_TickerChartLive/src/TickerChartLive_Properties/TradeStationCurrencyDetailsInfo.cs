/*
 * Serializable per-currency account snapshot holding one Currency string and twenty-two doubles,
 * each behind a get/set property that reads or writes only its own private field. No property
 * computes from, checks or updates another, so related figures stay independent and each must be
 * filled by whoever builds the object. Unset doubles read 0.
 */
using System;

namespace TickerChartLive_Properties
{
    #region Teadestation Properties

    [Serializable()]
    public class TradeStationCurrencyDetailsInfo
    {
        /// <summary>
        /// With [Serializable], a formatter such as BinaryFormatter writes these private fields by
        /// name rather than the properties. Renaming a field changes the stored member name, so
        /// data written under the old name no longer maps onto it.
        /// </summary>
        private double _AccountOpenOrderInitMargin;
        private double _BODAccountCashBalance;
        private double _BODAccountOpenTradeEquity;
        private double _BODAccountSecurities;
        private double _BODCashBalance;
        private double _BODOpenTradeEquity;
        private double _BODSecurities;
        private double _Commission;
        /// <summary>
        /// This is the only non-double field; it starts null, and no setter checks it for null,
        /// empty or format.
        /// </summary>
        private string _Currency;
        private double _OpenOrderInitMargin;
        private double _RealTimeAccountCashBalance;
        private double _RealTimeAccountInitMargin;
        private double _RealTimeAccountMaintenanceMargin;
        private double _RealTimeAccountMarginRequirement;
        private double _RealTimeAccountRealizedProfitLoss;
        private double _RealTimeAccountUnrealizedProfitLoss;
        private double _RealTimeCashBalance;
        private double _RealTimeInitMargin;
        private double _RealTimeMaintenanceMargin;
        private double _RealTimeRealizedProfitLoss;
        private double _RealTimeUnrealizedProfitLoss;
        /// <summary>
        /// Kept like any other double; nothing in this class multiplies or divides other fields by
        /// it, so no figure here is converted.
        /// </summary>
        private double _ToAccountConversionRate;
        private double _TodayRealTimeUnrealizedProfitLoss;

        /// <summary>
        /// Pairs with OpenOrderInitMargin; the two are separate fields, and setting one leaves the
        /// other unchanged.
        /// </summary>
        public double AccountOpenOrderInitMargin
        {
            get
            {
                return _AccountOpenOrderInitMargin;
            }

            set
            {
                _AccountOpenOrderInitMargin = value;
            }
        }

        /// <summary>
        /// Independent of BODCashBalance, in the same way that BODAccountOpenTradeEquity and
        /// BODAccountSecurities are independent of BODOpenTradeEquity and BODSecurities.
        /// </summary>
        public double BODAccountCashBalance
        {
            get
            {
                return _BODAccountCashBalance;
            }

            set
            {
                _BODAccountCashBalance = value;
            }
        }

        public double BODAccountOpenTradeEquity
        {
            get
            {
                return _BODAccountOpenTradeEquity;
            }

            set
            {
                _BODAccountOpenTradeEquity = value;
            }
        }

        public double BODAccountSecurities
        {
            get
            {
                return _BODAccountSecurities;
            }

            set
            {
                _BODAccountSecurities = value;
            }
        }

        public double BODCashBalance
        {
            get
            {
                return _BODCashBalance;
            }

            set
            {
                _BODCashBalance = value;
            }
        }

        public double BODOpenTradeEquity
        {
            get
            {
                return _BODOpenTradeEquity;
            }

            set
            {
                _BODOpenTradeEquity = value;
            }
        }

        public double BODSecurities
        {
            get
            {
                return _BODSecurities;
            }

            set
            {
                _BODSecurities = value;
            }
        }

        /// <summary>
        /// Like every double property here, it accepts negative, zero, NaN or infinite values
        /// without a range check.
        /// </summary>
        public double Commission
        {
            get
            {
                return _Commission;
            }

            set
            {
                _Commission = value;
            }
        }

        /// <summary>
        /// The text is returned exactly as set, with no trimming or case change applied.
        /// </summary>
        public string Currency
        {
            get
            {
                return _Currency;
            }

            set
            {
                _Currency = value;
            }
        }

        public double OpenOrderInitMargin
        {
            get
            {
                return _OpenOrderInitMargin;
            }

            set
            {
                _OpenOrderInitMargin = value;
            }
        }

        /// <summary>
        /// Stored apart from RealTimeCashBalance; in the same way, each RealTimeAccount margin and
        /// profit figure is stored apart from its RealTime counterpart.
        /// </summary>
        public double RealTimeAccountCashBalance
        {
            get
            {
                return _RealTimeAccountCashBalance;
            }

            set
            {
                _RealTimeAccountCashBalance = value;
            }
        }

        public double RealTimeAccountInitMargin
        {
            get
            {
                return _RealTimeAccountInitMargin;
            }

            set
            {
                _RealTimeAccountInitMargin = value;
            }
        }

        public double RealTimeAccountMaintenanceMargin
        {
            get
            {
                return _RealTimeAccountMaintenanceMargin;
            }

            set
            {
                _RealTimeAccountMaintenanceMargin = value;
            }
        }

        /// <summary>
        /// Unlike the other RealTimeAccount properties, this one has no counterpart without Account
        /// in the class.
        /// </summary>
        public double RealTimeAccountMarginRequirement
        {
            get
            {
                return _RealTimeAccountMarginRequirement;
            }

            set
            {
                _RealTimeAccountMarginRequirement = value;
            }
        }

        public double RealTimeAccountRealizedProfitLoss
        {
            get
            {
                return _RealTimeAccountRealizedProfitLoss;
            }

            set
            {
                _RealTimeAccountRealizedProfitLoss = value;
            }
        }

        public double RealTimeAccountUnrealizedProfitLoss
        {
            get
            {
                return _RealTimeAccountUnrealizedProfitLoss;
            }

            set
            {
                _RealTimeAccountUnrealizedProfitLoss = value;
            }
        }

        public double RealTimeCashBalance
        {
            get
            {
                return _RealTimeCashBalance;
            }

            set
            {
                _RealTimeCashBalance = value;
            }
        }

        /// <summary>
        /// RealTimeInitMargin and RealTimeMaintenanceMargin have separate setters; assigning one
        /// never adjusts the other.
        /// </summary>
        public double RealTimeInitMargin
        {
            get
            {
                return _RealTimeInitMargin;
            }

            set
            {
                _RealTimeInitMargin = value;
            }
        }

        public double RealTimeMaintenanceMargin
        {
            get
            {
                return _RealTimeMaintenanceMargin;
            }

            set
            {
                _RealTimeMaintenanceMargin = value;
            }
        }

        /// <summary>
        /// The class keeps no total of realized and unrealized figures; any such sum has to be
        /// computed outside it.
        /// </summary>
        public double RealTimeRealizedProfitLoss
        {
            get
            {
                return _RealTimeRealizedProfitLoss;
            }

            set
            {
                _RealTimeRealizedProfitLoss = value;
            }
        }

        public double RealTimeUnrealizedProfitLoss
        {
            get
            {
                return _RealTimeUnrealizedProfitLoss;
            }

            set
            {
                _RealTimeUnrealizedProfitLoss = value;
            }
        }

        public double ToAccountConversionRate
        {
            get
            {
                return _ToAccountConversionRate;
            }

            set
            {
                _ToAccountConversionRate = value;
            }
        }

        /// <summary>
        /// Held apart from RealTimeUnrealizedProfitLoss and RealTimeAccountUnrealizedProfitLoss;
        /// nothing here derives any of the three from another.
        /// </summary>
        public double TodayRealTimeUnrealizedProfitLoss
        {
            get
            {
                return _TodayRealTimeUnrealizedProfitLoss;
            }

            set
            {
                _TodayRealTimeUnrealizedProfitLoss = value;
            }
        }
    }
    #endregion
}
