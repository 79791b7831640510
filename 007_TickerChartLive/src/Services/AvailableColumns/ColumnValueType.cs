/*
 * Value kinds numbered 0 to 15; the aliases DateTime, Number and String reuse 3, 1 and 2.
 */
namespace TickerChartLive.Services.AvailableColumns
{
	public enum ColumnValueType
	{
		CheckboxValue,
		NumberValue,
		StringValue,
		DatetimeValue,
		UnsetValue,
		Char,
		Currency,
		Date,
		DateValue,
		Decimal,
		Empty,
		Other,
		Text,
		TextLTR,
		TextRTL,
		Time,
		DateTime = DatetimeValue,
		Number = NumberValue,
		String = StringValue
	}
}
