/*
 * Defines the net operating cash flow series from field "ff_oper_cf". The values pass through the
 * shared fetch and step-line style without change.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class NetOperatingCashFlowCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_oper_cf"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_net_operating_cash_flow", "Net Operating Cash Flow"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public NetOperatingCashFlowCompanyFinancial()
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
            // The total operating cash flow is returned as fetched. The per-share field used by
            // CashFlowPerShareCompanyFinancial is a different identifier.
            return source;
        }

    }
}
