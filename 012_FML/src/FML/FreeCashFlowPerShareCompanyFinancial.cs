/*
 * Defines the free-cash-flow-per-share series from field "ff_free_ps_cf".
 * PriceToFreeCashFlowCompanyFinancial also fetches this field and divides the close by it.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class FreeCashFlowPerShareCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_free_ps_cf"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_free_cash_flow_per_share", "Free Cash Flow Per Share"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public FreeCashFlowPerShareCompanyFinancial()
        {
            // Registers Financial_Range with "Annual", whereas the price ratio sibling uses
            // "LastTwelveMonths".
            AddParam("Financial_Range", "Annual", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            return base.Run(DP);
        }

        public override FormulaData RecalculateData(FormulaData source)
        {
            // The per-share amount is returned unchanged.
            return source;
        }

    }
}
