/*
 * Defines the net change in cash series from field "ff_chg_cash_cf". It returns the fetched values
 * unchanged in the inherited step-line style with an "Annual" Financial_Range.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class NetChangeInCashCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_chg_cash_cf"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_net_change_in_cash", "Net Change In Cash"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public NetChangeInCashCompanyFinancial()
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
            // The cash-flow statement figure is returned as fetched, with no price or per-share
            // adjustment.
            return source;
        }

    }
}
