namespace TickerChartLive.Services.ConditionalFormatting
{
	public enum FormattingTypeEnum
	{
		Color,
		Text,
		Image,
		BackgroundAndForegroundColor = Color,
		BackAndForeColors = Color,
		Back = Color
	}
}
