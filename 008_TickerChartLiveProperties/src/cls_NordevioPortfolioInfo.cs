/*
 * Describes a serializable portfolio: number, name, derivative flag, positions keyed by string, a
 * grouped order set and purchase power. The constructor only creates the positions dictionary, so
 * Orders and PurchasePower stay null until assigned. ExchangeCodes is computed from the derivative
 * flag on each read.
 */
using System;
using System.Collections.Generic;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_NordevioPortfolioInfo
    {
        public string PortfolioNumber;
        public string PortfolioName;
        public bool IsDerivativePortfolio;
        Dictionary<string, cls_NordevioPositionInfo> _Positions;
        NordevioOrders _Orders;
        public cls_NordevioPurchasePowerInfo PurchasePower;

        #region Properties
        /// <summary>
        /// [For Future Use]
        /// </summary>
        public List<int> ExchangeCodes
        {
            get
            {
                // Returns a new list on every read, {100} for a derivative portfolio and {98, 99}
                // otherwise, so changing the returned list never changes the portfolio.
                if (IsDerivativePortfolio)
                {
                    return new List<int> { 100 };
                }
                else
                {
                    return new List<int> { 98, 99 };
                }
            }
        }
        public Dictionary<string, cls_NordevioPositionInfo> Positions
        {
            get { return _Positions; }
            set { _Positions = value; }
        }
        /// <summary>
        /// NordevioOrders groups orders only in its constructor, so new orders need a new
        /// NordevioOrders assigned here.
        /// </summary>
        public NordevioOrders Orders
        {
            get { return _Orders; }
            set { _Orders = value; }
        }
        #endregion

        public cls_NordevioPortfolioInfo()
        {
            _Positions = new Dictionary<string, cls_NordevioPositionInfo>();
        }
    }
}
