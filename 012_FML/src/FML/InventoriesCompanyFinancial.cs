/*
 * Exposes the inventories field, ID "ff_inven", as a company financial indicator with a translated
 * caption and one string parameter whose default is "Annual". Run defers fully to the base class,
 * and RecalculateData hands its input back unchanged.
 */
using System;

using TickerChartLib;
using TickerChartLib.DataProvider;
using TickerChartInd;

namespace FML
{
    public class InventoriesCompanyFinancial : CompanyFinancialIndicator
    {
        private string FINANCIAL_RANGE = "";

        public override string FieldID { get { return ("ff_inven"); }}
        public override string FieldCaption { get { return cls_TextTranslation.ArabizingFormText("FinancialIndicator", "c_inventories", "Inventories"); }}
        public override string FieldRange { get { return (FINANCIAL_RANGE); }}

        public InventoriesCompanyFinancial()
        {
            AddParam("Financial_Range", "Annual", "", "", "", FormulaParamType.String);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            return base.Run(DP);
        }

        public override FormulaData RecalculateData(FormulaData source)
        {
            // The same object comes back with no copy or change, so values reach callers exactly
            // as supplied.
            return source;
        }

    }
}
