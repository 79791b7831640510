namespace TickerChartLive.Services.AvailableColumns
{
	public enum ColumnValueFormat
	{
		IntegerValue,
		DoubleValue,
		Double2DecimalValue,
		Double3DecimalValue,
		StringValue,
		UnsetValue
	}
}
