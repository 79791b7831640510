/*
 * Serializable point choice of type Specific that pins the selection to a given Year and Quarter.
 */
using System;

namespace TickerChartLive.Services.FinancialStatements
{
    [Serializable]
    public class SelectedFinancialIndicatorSpecificPointParameter : SelectedFinancialIndicatorPointParameter
    {
        #region Properties (3) 

        public override SelectedFinancialIndicatorPointParameterType Type
        {
            get { return SelectedFinancialIndicatorPointParameterType.Specific; }
        }


        public int Year { get; set; }


        public int Quarter { get; set; }

        #endregion Properties 
    }
}
