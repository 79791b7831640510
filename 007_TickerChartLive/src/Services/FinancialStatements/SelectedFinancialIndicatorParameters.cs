/*
 * Serializable pair of the statement range and the point choice selected for an indicator.
 */
using System;
using Common;

namespace TickerChartLive.Services.FinancialStatements
{
    [Serializable]
    public class SelectedFinancialIndicatorParameters
    {
        #region Properties (2) 

        public TickerChartLive_Properties.CompanyFinancialStatementRange Range { get; set; }


        public SelectedFinancialIndicatorPointParameter Point { get; set; }

        #endregion Properties 
    }
}
