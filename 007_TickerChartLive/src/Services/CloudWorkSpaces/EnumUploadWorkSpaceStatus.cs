/*
 * Upload stages with explicit values 0 to 3; ReUploading is 3.
 */
namespace TickerChartLive.Services.CloudWorkSpaces
{
	public enum EnumUploadWorkSpaceStatus
	{
		CheckingLastUpdateDate = 0,
		Preparing = 1,
		Uploading = 2,
		ReUploading = 3
	}
}
