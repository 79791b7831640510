/*
 * Outcomes a format can yield, numbered from zero in declaration order, so inserting a member
 * shifts the value of every member after it.
 */
namespace Common
{
	public enum FormatResult
	{
		Positive,
		Negative,
		Neither,
		// The results of the technical strategy and dynamic reports' formats.
		Neutral,
		Buy,
		Sell,
		Satisfied,
		NotSatisfied,
		/// <summary>
		/// Lower-case members join a format group and one of its outcomes with an underscore.
		/// </summary>
		upDown_up,
		upDown_down,
		buySell_buyColor,
		buySell_sellColor,
		buySell_notDefine,
		positiveNegative_positiveColor,
		positiveNegative_negativeColor,
		cloudColor_positiveColor,
		cloudColor_negativeColor,
		aboveBelowInCloud_aboveColor,
		aboveBelowInCloud_belowColor,
		aboveBelowInCloud_inside,
		overBoughtOverSold_overbought,
		overBoughtOverSold_oversold,
		overBoughtOverSold_amphlitude
	}
}
