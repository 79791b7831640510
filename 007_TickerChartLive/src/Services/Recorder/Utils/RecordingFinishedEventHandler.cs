/*
 * Handler signature passing a sender and recording-finished event arguments.
 */
namespace TickerChartLive.Services.Recorder.Utils
{
	public delegate void RecordingFinishedEventHandler(object sender, RecordingFinishedEventArgs e);
}
