/*
 * Hooks paired before and after the indicator builder opens and closes, and around saving changes,
 * plus a reset for one named indicator.
 */
namespace TickerChartLive.Services.IndicatorBuilder
{
	public interface ICustomIndicators
	{
		void BeforeIndicatorBuilderOpened();
		void AfterIndicatorBuilderClosed();
		void BeforeSavingCustomIndicatorChanges();
		void AfterSavingCustomIndicatorChanges();
		void ResetCustomIndicatorSettings(string indicatorName);
	}
}
