/*
 * Defines the EV / EBIT series. It fetches the ready-made ratio field "ff_entrpr_val_ebit_oper",
 * keeps the base step-line style and leaves the values unchanged.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class EVToEBITCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_entrpr_val_ebit_oper"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_ev_ebit", "EV / EBIT"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public EVToEBITCompanyFinancial()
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
            // The ratio is not rebuilt from price or from the EnterpriseValueCompanyFinancial
            // series. It is returned exactly as fetched.
            return source;
        }

    }
}
