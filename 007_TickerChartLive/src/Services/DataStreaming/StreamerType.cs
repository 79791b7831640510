/*
 * Same first five values as LoaderStreamerType, 0 to 4, plus two more at 5 and 6.
 */
namespace TickerChartLive.Services.DataStreaming
{
	public enum StreamerType
	{
		#region Properties
		Market,
		GeneralPurpose,
		Indicator,
		NumericalReport,
		Financial,
		CYVIVEL,
		Nordevio
		#endregion
	}
}
