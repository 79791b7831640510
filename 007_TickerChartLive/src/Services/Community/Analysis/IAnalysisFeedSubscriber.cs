/*
 * Feed subscriber callbacks: a refresh-start signal, and the refreshed list of AnalysisInfo.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Community.Analysis
{
	#region Methods
	public interface IAnalysisFeedSubscriber
	{
		void StartRefreshingAnalysisFeedMode();
		void AnalysisFeedRefreshed(List<AnalysisInfo> lstAnalysis);
	}
	#endregion
}
