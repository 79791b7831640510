using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    /// <summary>
    /// Produces market capitalisation from the shares-outstanding field "ff_com_shs_out", with
    /// Financial_Range "Quarter" and the Normal style. EnterpriseValueCompanyFinancial evaluates
    /// this class by name in formula text.
    /// </summary>
    public class MarketCapCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_com_shs_out"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_market_cap", "Market Cap"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public MarketCapCompanyFinancial()
        {
            // Uses "Quarter" rather than the "Annual" most siblings use.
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
            // Multiplies the share count by the closing price. For example, 1,000,000 shares at a
            // close of 20 give 20,000,000.
            return (source * CLOSE);
        }
    }
}
