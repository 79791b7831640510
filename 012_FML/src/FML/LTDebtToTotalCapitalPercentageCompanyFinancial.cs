/*
 * Defines the long-term debt to total capital percentage series. It reads field "ff_ltd_tcap"
 * through the shared fetch and keeps the values and the base step-line style.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class LTDebtToTotalCapitalPercentageCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_ltd_tcap"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_lt_debt_total_capital", "LT Debt / Total Capital %"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public LTDebtToTotalCapitalPercentageCompanyFinancial()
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
            // Passes the percentage through without scaling or combining it with other series.
            return source;
        }

    }
}
