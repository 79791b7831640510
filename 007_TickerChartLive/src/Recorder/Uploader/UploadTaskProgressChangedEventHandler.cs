/*
 * Handler signature for upload progress, passing a sender and progress event arguments.
 */
namespace TickerChartLive.Recorder.Uploader
{
	public delegate void UploadTaskProgressChangedEventHandler(object sender, UploadTaskProgressEventArgs e);
}
