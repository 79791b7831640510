/*
 * Records one serializable paper-trading account transaction: symbol and market, date, type,
 * value, and the order id, price, quantity and type behind it.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_PaperTradingAccountTransactions
    {
        public int TransactionID;
        public string Symbol;
        public string MarketAbrv;
        /// <summary>
        /// Joins the symbol and market with a dot, so "ABC" and "XY" give "ABC.XY". string.Format
        /// turns a null part into an empty string.
        /// </summary>
        public string FullSymbol { get { return string.Format("{0}.{1}", Symbol, MarketAbrv); } }
        public DateTime TransactionDate;
        public PaperTradingAccountTransactionType AccountTransactionType;
        public double TransactionValue;
        public string OrderID;
        public double OrderPrice;
        public int Quantity;
        public PaperTradingOrderType OrderType;
    }
}
