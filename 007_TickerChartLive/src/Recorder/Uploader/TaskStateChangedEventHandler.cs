/*
 * Event handler signature passing a sender and task state change event arguments.
 */
namespace TickerChartLive.Recorder.Uploader
{
	public delegate void TaskStateChangedEventHandler(object sender, TaskStateChangedEventArgs e);
}
