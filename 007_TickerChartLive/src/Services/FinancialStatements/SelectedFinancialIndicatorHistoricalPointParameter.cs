/*
 * Serializable point choice that reports Historical as its type and carries a CandleDelay count
 * alongside it.
 */
using System;

namespace TickerChartLive.Services.FinancialStatements
{
    [Serializable]
    public class SelectedFinancialIndicatorHistoricalPointParameter : SelectedFinancialIndicatorPointParameter
    {
        #region Properties (2) 

        public override SelectedFinancialIndicatorPointParameterType Type
        {
            get { return SelectedFinancialIndicatorPointParameterType.Historical; }
        }


        public int CandleDelay { get; set; }

        #endregion Properties 
    }
}
