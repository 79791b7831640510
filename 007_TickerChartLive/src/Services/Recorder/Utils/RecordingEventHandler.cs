/*
 * Handler signature passing a sender and recording event arguments.
 */
namespace TickerChartLive.Services.Recorder.Utils
{
	public delegate void RecordingEventHandler(object sender, RecordingEventArgs e);
}
