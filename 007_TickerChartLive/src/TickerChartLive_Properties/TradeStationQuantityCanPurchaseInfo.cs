/*
 * Serializable wrapper around a single public int field, EstimatedOrderQty, which defaults to 0.
 */
using System;

namespace TickerChartLive_Properties
{
    #region Teadestation Properties
    [Serializable()]
    public class TradeStationQuantityCanPurchaseInfo
    {
        public int EstimatedOrderQty;
    }
    #endregion
}
