/*
 * Stores a serializable purchase-power amount as a decimal together with its currency string.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_NordevioPurchasePowerInfo
    {
        public decimal PowerValue;
        public string PowerCurrency;
    }
}
