/*
 * Defines the cash-flow-per-share series. It gives the shared fetch in CompanyFinancialIndicator
 * the field identifier "ff_oper_ps_net_cf" and a translated caption, and it passes the fetched
 * values through unchanged.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class CashFlowPerShareCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_oper_ps_net_cf"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator","c_cash_flow_per_share", "Cash Flow Per Share"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public CashFlowPerShareCompanyFinancial()
        {
            // Registers the Financial_Range string parameter with "Annual". FieldRange reads the
            // private FINANCIAL_RANGE field.
            AddParam("Financial_Range", "Annual", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            return base.Run(DP);
        }

        /// <summary>
        /// This is an identity override, so callers receive the series exactly as the data provider
        /// returned it.
        /// </summary>
        public override FormulaData RecalculateData(FormulaData source)
        {
            return source;
        }

    }
}
