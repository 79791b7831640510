/*
 * Names two validations: against a loader base-response type, or simply non-null.
 */
namespace TickerChartLive.Loaders.Trading.Nordevio
{
	public enum JalteriaDataRequestValidationType
	{
		#region Properties
		NordevioLoaderBaseResponse,
		NotNull
		#endregion
	}
}
