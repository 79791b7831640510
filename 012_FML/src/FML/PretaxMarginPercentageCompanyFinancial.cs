/*
 * Defines the pretax margin percentage series from field "ff_ptx_mgn". The values come back
 * unchanged in the inherited step-line style.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class PretaxMarginPercentageCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_ptx_mgn"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_pretax_margin", "Pretax Margin %"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public PretaxMarginPercentageCompanyFinancial()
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
            // No scaling is applied, so the percentage appears exactly as the provider reports it.
            return source;
        }

    }
}
