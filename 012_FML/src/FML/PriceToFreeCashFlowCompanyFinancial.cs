/*
 * Builds price to free cash flow by dividing the close by the free-cash-flow-per-share field
 * "ff_free_ps_cf", which FreeCashFlowPerShareCompanyFinancial also fetches. Financial_Range is
 * "LastTwelveMonths" and the series uses the Normal style.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class PriceToFreeCashFlowCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_free_ps_cf"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_price_to_free_cash_flow", "Price To Free Cash Flow"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public PriceToFreeCashFlowCompanyFinancial()
        {
            // "LastTwelveMonths" is matched case-insensitively by the base range translation.
            AddParam("Financial_Range", "LastTwelveMonths", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            return base.Run(DP);
        }

        public override void SetFormulaDataAttributes(FormulaData curFinancialFieldData)
        {
            // Normal style replaces the inherited step line.
            curFinancialFieldData.SetAttrs("UpColorBlue,DownColorBlue,Width2,Normal,SameColor");
        }

        public override FormulaData RecalculateData(FormulaData source)
        {
            // A close of 25 against 5 of free cash flow per share gives 5. Swapping the operands
            // would plot the yield-like inverse instead.
            return (CLOSE / source);
        }
    }
}
