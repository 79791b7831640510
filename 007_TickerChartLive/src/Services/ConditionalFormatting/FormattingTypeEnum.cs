namespace TickerChartLive.Services.ConditionalFormatting
{
	public enum FormattingTypeEnum
	{
		Color,
		Text,
		Image
	}
}
