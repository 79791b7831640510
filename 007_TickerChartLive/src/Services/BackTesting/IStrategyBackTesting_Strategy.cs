/*
 * Strategy back-testing screen hooks: load defaults, refresh alerts, and react to a strategy's id
 * changing or to its deletion.
 */
using TickerChartLive_Properties;

namespace TickerChartLive.Services.BackTesting
{
	public interface IStrategyBackTesting_Strategy
	{
		void LoadDefault(clsBackTesting_Screen_Strategy_Properties properties);
		void RefreshAlerts();
		void StrategyIdChanged(string oldId, string newId);
		void StrategyDeleted(string id);
	}
}
