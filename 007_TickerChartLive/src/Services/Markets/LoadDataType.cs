/*
 * Whether loading also updates the data file, 0, or not, 1.
 */
namespace TickerChartLive.Services.Markets
{
	public enum LoadDataType
	{
		LoadWithUpdateDataFile,
		LoadWithoutUpdateDataFile
	}
}
