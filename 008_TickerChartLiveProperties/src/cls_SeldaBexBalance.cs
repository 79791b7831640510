/*
 * Stores one serializable balance: purchase power, its currency string and cash balance.
 */
using System;


namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexBalance
    {
        public decimal PurchasePower;
        public string PowerCurrency;
        public decimal CashBalance;
    }
}
