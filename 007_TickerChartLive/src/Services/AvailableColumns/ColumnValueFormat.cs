/*
 * Value formats, numbered implicitly 0 to 24 in declaration order; the aliases Integer and String
 * share IntegerValue's 0 and StringValue's 4.
 */
namespace TickerChartLive.Services.AvailableColumns
{
	public enum ColumnValueFormat
	{
		IntegerValue,
		DoubleValue,
		Double2DecimalValue,
		Double3DecimalValue,
		StringValue,
		UnsetValue,
		ByDefaultFormat,
		DateTime,
		DateTimeArNew,
		Default,
		FloatString,
		FreeDecimalString,
		LocalCurrencyValue,
		Normal,
		Number,
		Number2Digits,
		NumericValue,
		Other,
		Price,
		PriceValue,
		RawText,
		RealNumberValue,
		RefrenceNumber,
		Text,
		ZeroIfInvalid,
		/// <summary>
		/// Aliases add no new values, so Enum.GetName or ToString for 0 may return either
		/// IntegerValue or Integer.
		/// </summary>
		Integer = IntegerValue,
		String = StringValue
	}
}
