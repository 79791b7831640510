/*
 * Defines the free float shares series. It fetches field "ff_shs_float" with an "Annual"
 * Financial_Range, the base step-line style and no recalculation.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class FreeFloatSharesCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_shs_float"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_free_float_shares", "Free Float Shares"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public FreeFloatSharesCompanyFinancial()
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
            // The share count is returned as fetched and is not multiplied by price, unlike the
            // shares-outstanding figure in MarketCapCompanyFinancial.
            return source;
        }

    }
}
