/*
 * Names how a custom indicator format is applied: candle color, text or image.
 */
namespace Common
{
	public enum CustomIndicatorFormatApplyWay
	{
		CandleColor,
		Text,
		Image
	}
}
