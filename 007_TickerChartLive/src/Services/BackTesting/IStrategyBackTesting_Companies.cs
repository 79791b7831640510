/*
 * Screen hook that loads defaults from company back-testing properties.
 */
using TickerChartLive_Properties;

namespace TickerChartLive.Services.BackTesting
{
	public interface IStrategyBackTesting_Companies
	{
		void LoadDefault(clsBackTesting_Screen_Companies_Properties properties);
	}
}
