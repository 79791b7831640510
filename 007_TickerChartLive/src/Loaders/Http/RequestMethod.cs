/*
 * Lists four HTTP verbs; declaration order gives POST 0, PUT 1, GET 2 and DELETE 3.
 */
namespace TickerChartLive.Loaders.Http
{
	public enum RequestMethod
	{
		#region Properties
		POST,
		PUT,
		GET,
		DELETE
		#endregion
	}
}
