/*
 * Fetches the enterprise value field "ff_entrpr_val" and plots it in the Normal style.
 * RecalculateData subtracts the series produced by MarketCapFactSetFixedCompanyFinancial and adds
 * the one produced by MarketCapCompanyFinancial, both obtained through FML formula text.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class EnterpriseValueCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_entrpr_val"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_enterprise_value", "Enterprise Value"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public EnterpriseValueCompanyFinancial()
        {
            AddParam("Financial_Range", "Annual", "", "", "", FormulaParamType.String);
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
            // Both formula strings put FINANCIAL_RANGE in parentheses after the class name, so
            // renaming either class requires changing this text. Example: source 500, fixed market
            // value 300 and computed market cap 320 give 500 - 300 + 320 = 520.
            return (source - FML("MarketCapFactSetFixedCompanyFinancial(" + FINANCIAL_RANGE + ")") + FML("MarketCapCompanyFinancial(" + FINANCIAL_RANGE + ")"));
        }
    }
}
