/*
 * Defines the net margin percentage series from field "ff_net_mgn". It uses the inherited fetch
 * and step-line style and applies no scaling.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class NetMarginPercentageCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_net_mgn"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_net_margin", "Net Margin %"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public NetMarginPercentageCompanyFinancial()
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
            // Returned unchanged, so the plotted percentage is the provider's value, with no
            // multiplication by 100.
            return source;
        }

    }
}
