/*
 * Defines the dividends-per-share series. It fetches the same "ff_dps" field as
 * DividendYieldCompanyFinancial but keeps the raw amount and the base step-line style instead of
 * dividing by price.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class DividendsPerShareCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_dps"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_dividends_per_share", "Dividends Per Share"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public DividendsPerShareCompanyFinancial()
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
            // Raw per-share amounts pass through unchanged here. The percentage form lives in
            // DividendYieldCompanyFinancial.
            return source;
        }

    }
}
