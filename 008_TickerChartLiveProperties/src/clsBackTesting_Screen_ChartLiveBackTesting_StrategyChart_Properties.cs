/*
 * A serializable subtype that adds nothing to
 * clsBackTesting_Screen_ChartLiveBackTesting_Properties and uses every inherited setting
 * unchanged.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsBackTesting_Screen_ChartLiveBackTesting_StrategyChart_Properties : clsBackTesting_Screen_ChartLiveBackTesting_Properties
    {
        public clsBackTesting_Screen_ChartLiveBackTesting_StrategyChart_Properties()
        {
        }
    }

}
