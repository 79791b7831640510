using System.Drawing;
using System.Threading;

namespace TickerChartLive.Recorder.VideoPlayer
{
    /// <summary>
    /// Disposes images handed over by the player a moment later on a pool thread, once a paint
    /// that may still draw them is over.
    /// </summary>
    public class DisposeWorker
    {
        private const int DisposeDelayMs = 500;
        private static readonly DisposeWorker _instance = new DisposeWorker();

        public static DisposeWorker Instance { get { return _instance; } }

        public void AddImage(Image image)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(DisposeDelayMs);
                image.Dispose();
            });
        }
    }
}
