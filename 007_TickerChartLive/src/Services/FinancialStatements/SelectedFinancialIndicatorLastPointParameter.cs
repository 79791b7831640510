/*
 * Point choice whose type is always Last and which needs no further settings, so its type alone
 * identifies it.
 */
using System;

namespace TickerChartLive.Services.FinancialStatements
{
    [Serializable]
    public class SelectedFinancialIndicatorLastPointParameter : SelectedFinancialIndicatorPointParameter
    {
        #region Properties (1) 

        public override SelectedFinancialIndicatorPointParameterType Type
        {
            get { return SelectedFinancialIndicatorPointParameterType.Last; }
        }

        #endregion Properties 
    }
}
