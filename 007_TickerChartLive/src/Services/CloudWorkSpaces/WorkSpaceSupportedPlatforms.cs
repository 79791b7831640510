/*
 * Four platforms a workspace may support, numbered 0 to 3.
 */
namespace TickerChartLive.Services.CloudWorkSpaces
{
	public enum WorkSpaceSupportedPlatforms
	{
		Windows,
		Mac,
		Mobile,
		Web
	}
}
