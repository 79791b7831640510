/*
 * Real-time analysis callback with new, edited and deleted flags, plus a state-update callback.
 */
namespace TickerChartLive.Services.Community.Analysis
{
	#region Methods
	public interface IAnalysisSubscriber
	{
		void HandleAnalysisPushRealTime(AnalysisInfo analysisInfo, bool isNew, bool isEdited, bool isDeleted);
		void AnalysisStateUpdated(AnalysisInfo analysisInfo);
	}
	#endregion
}
