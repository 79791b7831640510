/*
 * Download stages with explicit values 0 to 3, ending at OpeningWorkSpace.
 */
namespace TickerChartLive.Services.CloudWorkSpaces
{
	public enum EnumDownloadWorkSpaceStatus
	{
		CheckingLastUpdateDate = 0,
		Preparing = 1,
		Downloading = 2,
		OpeningWorkSpace = 3
	}
}
