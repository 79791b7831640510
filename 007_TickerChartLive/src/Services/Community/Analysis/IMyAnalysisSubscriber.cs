/*
 * Callbacks for the user's own analyses: a refresh start, and the refreshed list.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.Analysis
{
	#region Methods
	public interface IMyAnalysisSubscriber
	{
		void StartRefreshingMyAnalysis();
		void MyAnalysisRefreshed(List<AnalysisInfo> lstAnalysis);
	}
	#endregion
}
