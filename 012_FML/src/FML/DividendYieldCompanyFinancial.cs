/*
 * Builds the dividend yield series from the dividends-per-share field "ff_dps". It uses the Normal
 * style instead of the base step line, and RecalculateData turns the fetched value into a
 * percentage of the closing price.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class DividendYieldCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_dps"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_dividend_yield", "Dividend Yield"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public DividendYieldCompanyFinancial()
        {
            AddParam("Financial_Range", "Annual", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            return base.Run(DP);
        }
        public override void  SetFormulaDataAttributes(FormulaData curFinancialFieldData)
        {
            // Replaces the inherited step-line style with Normal and keeps the blue colours and
            // width.
            curFinancialFieldData.SetAttrs("UpColorBlue,DownColorBlue,Width2,Normal,SameColor");
        }

        public override FormulaData RecalculateData(FormulaData source)
        {
            // Divides by CLOSE and then scales by 100. A dividend of 2 against a close of 50 gives
            // 2 / 50 * 100 = 4.
            return (source / CLOSE) * 100d;
        }

    }
}
