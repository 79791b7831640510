/*
 * Carries the Video whose task state changed to handlers through the public Task field.
 */
using TickerChartLive.Services.DisableConfuserRenaming;

namespace TickerChartLive.Recorder.Uploader
{
    public class TaskStateChangedEventArgs
    {
        public Video Task;
        public TaskStateChangedEventArgs(Video task)
        {
            Task = task;
        }
    }
}
