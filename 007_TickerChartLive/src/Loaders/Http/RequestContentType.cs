/*
 * Lists four request body encodings, implicitly numbered from FORM 0 to MULTI_PART 3.
 */
namespace TickerChartLive.Loaders.Http
{
	public enum RequestContentType
	{
		#region Properties
		FORM,
		TEXT,
		JSON,
		MULTI_PART
		#endregion
	}
}
