/*
 * Exposes the market value field, ID "ff_mkt_val", as a company financial indicator with one
 * string parameter defaulting to "Annual". Run defers to the base class, RecalculateData passes
 * data through untouched, and the display attributes are overridden to a fixed style.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class MarketCapFactSetFixedCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_mkt_val"); }}
        /// <summary>
        /// Captioned by what it plots, apart from the Enterprise Value of
        /// EnterpriseValueCompanyFinancial.
        /// </summary>
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_market_value", "Market Value"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public MarketCapFactSetFixedCompanyFinancial()
        {
            AddParam("Financial_Range", "Annual", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            return base.Run(DP);
        }

        public override void SetFormulaDataAttributes(FormulaData curFinancialFieldData)
        {
            // Both up and down colours are blue and SameColor is set, so rising and falling values
            // draw identically, at width 2.
            curFinancialFieldData.SetAttrs("UpColorBlue,DownColorBlue,Width2,Normal,SameColor");
        }

        public override FormulaData RecalculateData(FormulaData source)
        {
            // Returns the input object itself, so no values are transformed.
            return source;
        }

    }
}
