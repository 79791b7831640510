/*
 * Serializable description of one financial indicator: bilingual names, identity, display order
 * and visibility, its report category, the ranges it offers and the parameters chosen for it.
 */
using System;
using System.Collections.Generic;
using Common;

namespace TickerChartLive.Services.FinancialStatements
{
    [Serializable]
    public class FinancialIndicatorInfo
    {
        #region Properties (9) 

        public string ArabicDescription { get; set; }


        public string EnglishDescription { get; set; }


        /// <summary>
        /// Chosen on every read from the current GlobalFlags.IsArabic value, so the text follows a
        /// language switch without rebuilding the object.
        /// </summary>
        public string Description
        {
            get { return GlobalFlags.IsArabic ? ArabicDescription : EnglishDescription; }
        }


        public string ID { get; set; }


        public bool HideFromUser { get; set; }


        public int Order { get; set; }


        public TickerChartLive_Properties.FinancialStatementReportType Category { get; set; }


        public List<TickerChartLive_Properties.CompanyFinancialStatementRange> AvailableRanges { get; set; }


        public SelectedFinancialIndicatorParameters SelectedParameters { get; set; }

        #endregion Properties 
    }
}
