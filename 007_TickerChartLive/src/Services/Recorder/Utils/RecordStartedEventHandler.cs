/*
 * Handler signature passing a sender and record-started event arguments.
 */
namespace TickerChartLive.Services.Recorder.Utils
{
	public delegate void RecordStartedEventHandler(object sender, RecordStartedEventArgs e);
}
