/*
 * Defines the current ratio series from field "ff_curr_ratio". It keeps the base step-line style
 * and returns the provider's values unchanged.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class CurrentRatioCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_curr_ratio"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_current_ratio", "Current Ratio"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public CurrentRatioCompanyFinancial()
        {
            // Adds Financial_Range as a string parameter with "Annual", as most siblings here do.
            AddParam("Financial_Range", "Annual", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Delegates to the base fetch unchanged.
            return base.Run(DP);
        }

        public override FormulaData RecalculateData(FormulaData source)
        {
            // No transformation is applied, because the ratio arrives ready-made.
            return source;
        }

    }
}
