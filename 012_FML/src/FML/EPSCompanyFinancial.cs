/*
 * Defines the EPS series from field "ff_eps_basic". PriceToEarningsCompanyFinancial also fetches
 * this field and divides the close by it.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class EPSCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_eps_basic"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_eps", "EPS"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public EPSCompanyFinancial()
        {
            // Registers Financial_Range with "Annual", whereas PriceToEarningsCompanyFinancial
            // uses "LastTwelveMonths".
            AddParam("Financial_Range", "Annual", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            return base.Run(DP);
        }

        public override FormulaData RecalculateData(FormulaData source)
        {
            // The earnings figure is returned unchanged.
            return source;
        }

    }
}
