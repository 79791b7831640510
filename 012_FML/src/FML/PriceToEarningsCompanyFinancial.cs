/*
 * Builds price to earnings by dividing the close by the basic EPS field "ff_eps_basic", which
 * EPSCompanyFinancial also fetches. Financial_Range is "LastTwelveMonths" and the series is drawn
 * in the Normal style.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class PriceToEarningsCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_eps_basic"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_price_to_earnings", "Price To Earnings"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public PriceToEarningsCompanyFinancial()
        {
            // Uses "LastTwelveMonths" rather than the "Annual" used by EPSCompanyFinancial.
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
            // A close of 60 against an EPS of 4 gives 15. The result takes the sign of EPS, so
            // negative earnings give a negative ratio.
            return (CLOSE / source);
        }
    }
}
