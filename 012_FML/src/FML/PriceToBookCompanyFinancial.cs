/*
 * Turns the book-value-per-share field "ff_bps" into a price-to-book ratio by dividing the closing
 * price by it. Financial_Range is set to "Quarter" and the line uses the Normal style.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class PriceToBookCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_bps"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_price_to_book", "Price To Book"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public PriceToBookCompanyFinancial()
        {
            AddParam("Financial_Range", "Quarter", "", "", "", FormulaParamType.String);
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
            // Divides the close by book value per share, so a close of 30 against 15 gives 2. The
            // operand order matters, because source / CLOSE would give the inverse.
            return (CLOSE / source);
        }
    }
}
