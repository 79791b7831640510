/*
 * Names five streamer kinds; implicit values run from Market 0 to Financial 4.
 */
namespace TickerChartLive.Loaders.DataStreaming
{
	public enum LoaderStreamerType
	{
		#region Properties
		Market,
		GeneralPurpose,
		Indicator,
		NumericalReport,
		Financial
		#endregion
	}
}
