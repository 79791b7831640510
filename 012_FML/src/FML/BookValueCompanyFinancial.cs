/*
 * Describes the company-financial field ff_bps to the CompanyFinancialIndicator base, which does
 * the computing, while RecalculateData hands the data back unchanged.
 */
using TickerChartLib;

namespace FML
{
	public class BookValueCompanyFinancial : CompanyFinancialIndicator
	{
		public override string FieldID {
			get {
				return "ff_bps";
			}
		}
		public override string FieldCaption {
			get {
				// The caption comes from the translation table, entry 3 of FinancialIndicator.
				return TickerChartInd.cls_TextTranslation. ArabizingFormText("FinancialIndicator", 3);
			}
		}
		public override string FieldRange {
			get {
				// Returns FINANCIAL_RANGE, which starts empty; the combo parameter registered
				// below defaults to Annual.
				return FINANCIAL_RANGE;
			}
		}
		
		#region Fields
		string FINANCIAL_RANGE = "";
		#endregion
		
		public BookValueCompanyFinancial ()
		{
			AddParam ("Financial_Range", "Annual", "", "", "", TickerChartLib.FormulaParamType.ComboBox);
		}
		
		public override TickerChartLib.FormulaPackage Run (TickerChartLib.DataProvider.IDataProvider DP)
		{
			return base.Run (DP);
		}
		
		public override TickerChartLib.FormulaData RecalculateData (TickerChartLib.FormulaData source)
		{
			return source;
		}
	}
}
