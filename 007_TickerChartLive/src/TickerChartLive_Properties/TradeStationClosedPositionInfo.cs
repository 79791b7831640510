/*
 * Serializable record of a closed position's currency, profit and symbol, each a get/set property
 * over its own private field with no checks, so the strings may stay null and Profit defaults to
 * 0.
 */
using System;

namespace TickerChartLive_Properties
{
    #region Teadestation Properties
    [Serializable()]
    public class TradeStationClosedPositionInfo
    {
        private string _currency;
        /// <summary>
        /// Profit is a double and accepts any value, negative included.
        /// </summary>
        private double _profit;
        private string _symbol;

        public string Currency
        {
            get
            {
                return _currency;
            }

            set
            {
                _currency = value;
            }
        }

        public double Profit
        {
            get
            {
                return _profit;
            }

            set
            {
                _profit = value;
            }
        }

        public string Symbol
        {
            get
            {
                return _symbol;
            }

            set
            {
                _symbol = value;
            }
        }

    }
    #endregion
}
