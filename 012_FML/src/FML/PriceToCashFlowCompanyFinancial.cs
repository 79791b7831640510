/*
 * Builds price to cash flow by dividing the close by the cash-flow-per-share field
 * "ff_oper_ps_net_cf", which CashFlowPerShareCompanyFinancial also fetches. Financial_Range is
 * "LastTwelveMonths", and the series uses a plain step line without diamonds.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class PriceToCashFlowCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_oper_ps_net_cf"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_price_to_cash_flow", "Price To Cash Flow"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public PriceToCashFlowCompanyFinancial()
        {
            // "LastTwelveMonths" matches the "lasttwelvemonths" case in the base translation after
            // lowercasing.
            AddParam("Financial_Range", "LastTwelveMonths", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            return base.Run(DP);
        }

        public override void SetFormulaDataAttributes(FormulaData curFinancialFieldData)
        {
            // STEPLINE replaces the inherited STEPLINEWITHDIAMONDS, and the colours and width stay
            // the same.
            curFinancialFieldData.SetAttrs("UpColorBlue,DownColorBlue,Width2,STEPLINE,SameColor");
        }

        public override FormulaData RecalculateData(FormulaData source)
        {
            // A close of 40 against 8 of cash flow per share gives 5.
            return (CLOSE / source);
        }
    }
}
