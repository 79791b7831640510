/*
 * Handler signature that passes the sender and the Video concerned in a retry.
 */
using TickerChartLive.Services.DisableConfuserRenaming;

namespace TickerChartLive.Recorder.Uploader
{
	public delegate void UploadRetryEventHandler(object sender, Video video);
}
