/*
 * Describes a serializable paper-trading account: capital, commission, currency, purchase power
 * and timestamps. It also holds three collections: positions and orders keyed by string, and
 * transactions keyed by int. The constructor creates all three collections empty plus a new
 * alert-methods object, so none of them start null.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_PaperTradingAccountInfo
    {
        public string ID;
        public string Name;
        public double Capital;
        public double Commission;
        public string Currency;
        public double PurchasePower;
        public DateTime CreatedAt;
        public DateTime UpdatedAt;
        public Dictionary<string, cls_PaperTradingPositionInfo> Positions;
        public Dictionary<string, cls_PaperTradingOrderInfo> Orders;
        /// <summary>
        /// Uses int keys, unlike the string keys of Positions and Orders; adding a key that is
        /// already present with Add throws ArgumentException.
        /// </summary>
        public Dictionary<int, cls_PaperTradingAccountTransactions> Transactions;
        clsAlertMethods _AlertMethods;

        #region Properties

        public clsAlertMethods AlertMethods
        {
            get { return _AlertMethods; }
            set { _AlertMethods = value; }
        }
        #endregion

        public cls_PaperTradingAccountInfo()
        {
            Positions = new Dictionary<string, cls_PaperTradingPositionInfo>();
            Orders = new Dictionary<string, cls_PaperTradingOrderInfo>();
            Transactions = new Dictionary<int, cls_PaperTradingAccountTransactions>();
            AlertMethods = new clsAlertMethods();
        }
    }
}
