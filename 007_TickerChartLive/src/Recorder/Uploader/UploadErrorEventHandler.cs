/*
 * Error handler signature, plus the three stages an error can name: Upload 0, Verify 1, Publish 2.
 */
namespace TickerChartLive.Recorder.Uploader
{
	public delegate void UploadErrorEventHandler(object sender, UploadErrorType type);

	public enum UploadErrorType { Upload, Verify, Publish };
}
