/*
 * Holds serializable pre-confirmation figures: commission, total order value and the currency
 * symbol.
 */
using System;


namespace TickerChartLive_Properties
{
    [Serializable]
    public class cls_SeldaBexOrderPreConfirmInfo
    {
        public double Commission;
        public double TotalOrderValue;
        public string CurrencySymbol;
    }
}
