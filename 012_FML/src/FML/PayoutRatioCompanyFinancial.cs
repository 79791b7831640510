/*
 * Defines the payout ratio series from field "ff_pay_out_ratio". It relies entirely on the base
 * fetch, caption naming and step-line styling.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class PayoutRatioCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_pay_out_ratio"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_payout_ratio", "Payout Ratio"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public PayoutRatioCompanyFinancial()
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
            // The ratio is returned as fetched and is not rebuilt from the dividend and earnings
            // series defined in the neighbouring classes.
            return source;
        }

    }
}
