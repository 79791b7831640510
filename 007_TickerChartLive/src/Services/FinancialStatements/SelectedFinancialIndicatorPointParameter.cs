/*
 * Abstract base for point choices; each subclass fixes Type so callers can branch on it.
 */
using System;

namespace TickerChartLive.Services.FinancialStatements
{
    [Serializable]
    public abstract class SelectedFinancialIndicatorPointParameter
    {
        #region Properties (1) 

        public abstract SelectedFinancialIndicatorPointParameterType Type { get; }

        #endregion Properties 
    }
}
