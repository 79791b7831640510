/*
 * Signal groups; NotSet is 0, so it is the default value of an unassigned field.
 */
namespace TickerChartLive.Services.MarketScope
{
	public enum SignalCategory
	{
		NotSet,
		Cross_MA_EMA,
		Cross_Different_Indicators,
		TechnicalSignals,
		OverBought_OverSold
	}
}
