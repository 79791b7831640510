/*
 * Builds price to sales by dividing the close by the sales-per-share field "ff_sales_ps".
 * Financial_Range is "LastTwelveMonths" and the series is drawn in the Normal style like the other
 * price ratios.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class PriceToSalesCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_sales_ps"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_price_to_sales", "Price To Sales"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public PriceToSalesCompanyFinancial()
        {
            // Registers Financial_Range with "LastTwelveMonths", the same as the other
            // close-divided ratios except price to book.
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
            // A close of 18 against 6 of sales per share gives 3.
            return (CLOSE / source);
        }
    }
}
