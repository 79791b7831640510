/*
 * Defines the gross margin percentage series. It fetches field "ff_gross_mgn" and passes it
 * through unchanged in the inherited step-line style.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class GrossMarginPercentageCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_gross_mgn"); }}
        /// <summary>
        /// The translation key here ends in an underscore, so any translation entry must use that
        /// exact key.
        /// </summary>
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_gross_margin_", "Gross Margin %"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public GrossMarginPercentageCompanyFinancial()
        {
            // Registers Financial_Range with "Annual".
            AddParam("Financial_Range", "Annual", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            return base.Run(DP);
        }

        public override FormulaData RecalculateData(FormulaData source)
        {
            // Values are not scaled, so the percentage is whatever the provider delivers.
            return source;
        }

    }
}
