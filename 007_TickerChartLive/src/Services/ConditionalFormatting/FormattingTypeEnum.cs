namespace TickerChartLive.Services.ConditionalFormatting
{
	public enum FormattingTypeEnum
	{
		Color,
		Text,
		Image,
		BackgroundAndForegroundColor = Color,
		BackAndForeColors = Color,
		Both = 3,
		Back = Color
	}
}
