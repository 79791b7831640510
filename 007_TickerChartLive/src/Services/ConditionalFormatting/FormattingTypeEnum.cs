namespace TickerChartLive.Services.ConditionalFormatting
{
	public enum FormattingTypeEnum
	{
		Color,
		Text,
		Image,
		BackgroundAndForegroundColor = Color,
		BackAndForeColors = Color,
		BackGroundColor = Color
	}
}
