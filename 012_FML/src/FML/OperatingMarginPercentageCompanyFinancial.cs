/*
 * Defines the operating margin percentage series from field "ff_oper_mgn". It leaves the values
 * and the inherited step-line style unchanged.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class OperatingMarginPercentageCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_oper_mgn"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_operating_margin", "Operating Margin %"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public OperatingMarginPercentageCompanyFinancial()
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
            // Returned unchanged, with the percentage taken directly from the provider and no
            // scaling by 100.
            return source;
        }

    }
}
