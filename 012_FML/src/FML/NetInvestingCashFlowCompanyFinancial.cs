/*
 * Defines the net investing cash flow series from field "ff_invest_cf". It keeps the base
 * step-line style, an "Annual" Financial_Range and the provider's values as fetched.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class NetInvestingCashFlowCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_invest_cf"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_net_investing_cash_flow", "Net Investing Cash Flow"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public NetInvestingCashFlowCompanyFinancial()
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
            // No transformation is applied, so the sign and magnitude match the provider's data.
            return source;
        }

    }
}
