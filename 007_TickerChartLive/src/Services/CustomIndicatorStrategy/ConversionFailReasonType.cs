/*
 * Reasons a conversion can fail, numbered 0 to 6, from identifier errors to an NCalc parse
 * failure.
 */
namespace TickerChartLive.Services.CustomIndicatorStrategy
{
	public enum ConversionFailReasonType
	{
		IdentifierFailed,
		FunctionFailed,
		NoMainFormulaFound,
		MoreThanOneMainFormulaFound,
		StaticValueFormula,
		TheOutputIsStaticData,
        NCalcParsingFailed
	}
}
