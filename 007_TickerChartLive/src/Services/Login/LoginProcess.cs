/*
 * Login mode: Manual is 0 and Auto is 1.
 */
namespace TickerChartLive.Services.Login
{
	public enum LoginProcess
	{
		Manual,
		Auto
	}
}
