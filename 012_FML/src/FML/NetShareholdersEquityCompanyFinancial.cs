/*
 * Defines the net shareholders equity series from field "ff_shldrs_eq". It returns the provider's
 * values unchanged in the base step-line style.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class NetShareholdersEquityCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_shldrs_eq"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_net_shareholders_equity", "Net Shareholders Equity"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public NetShareholdersEquityCompanyFinancial()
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
            // Equity totals are returned as fetched and are not divided by share count. Book value
            // per share comes from "ff_bps" in PriceToBookCompanyFinancial.
            return source;
        }

    }
}
