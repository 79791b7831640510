/*
 * Defines the net income series from field "ff_net_inc". It goes through the shared fetch, caption
 * and step-line styling without any recalculation.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class NetIncomeCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_net_inc"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_net_income", "Net Income"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public NetIncomeCompanyFinancial()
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
            // The income figures are returned unchanged and are not divided into per-share
            // amounts.
            return source;
        }

    }
}
