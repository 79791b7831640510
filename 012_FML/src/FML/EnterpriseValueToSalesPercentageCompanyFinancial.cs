/*
 * Defines the enterprise value to sales percentage series. It fetches field "ff_entrpr_val_sales",
 * keeps the base step-line style and does not rescale the values by 100.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class EnterpriseValueToSalesPercentageCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_entrpr_val_sales"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_enterprise_value_sales", "Enterprise Value / Sales %"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public EnterpriseValueToSalesPercentageCompanyFinancial()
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
            // The values stay as fetched. No multiplication by 100 happens here, unlike in
            // DividendYieldCompanyFinancial.
            return source;
        }

    }
}
