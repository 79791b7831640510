namespace TickerChartLive.Services.AvailableColumns
{
	public enum ColumnValueType
	{
		CheckboxValue,
		NumberValue,
		StringValue,
		DatetimeValue,
		UnsetValue
	}
}
