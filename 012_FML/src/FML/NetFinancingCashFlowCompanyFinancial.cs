/*
 * Defines the net financing cash flow series from field "ff_fin_cf". It is one of several
 * cash-flow classes here that rely entirely on the base fetch and styling.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class NetFinancingCashFlowCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_fin_cf"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_net_financing_cash_flow", "Net Financing Cash Flow"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public NetFinancingCashFlowCompanyFinancial()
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
            // The series is returned without any arithmetic, so negative provider values stay
            // negative on the chart.
            return source;
        }

    }
}
