// A small working replacement for the screen capture stream of the outside video library
// TickerChartMedia (not served by any registry): it copies the screen region with
// Graphics.CopyFromScreen every frame interval on its own thread and raises NewFrame.
// Only the members the recorder calls.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;

namespace TickerChartMedia.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public delegate void PlayingFinishedEventHandler(object sender, ReasonToFinishPlaying reason);

    public enum ReasonToFinishPlaying
    {
        EndOfStreamReached,
        StoppedByUser,
        DeviceLost,
        VideoSourceError
    }

    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; private set; }
    }

    public class ScreenCaptureStream
    {
        private readonly Rectangle region;
        private readonly int frameInterval;
        private Thread thread;
        private volatile bool stopRequested;
        private int framesReceived;

        public event NewFrameEventHandler NewFrame;
        public event PlayingFinishedEventHandler PlayingFinished;

        public ScreenCaptureStream(Rectangle region, int frameInterval)
        {
            this.region = region;
            this.frameInterval = Math.Max(0, frameInterval);
        }

        public int FramesReceived { get { return framesReceived; } }

        public bool IsRunning { get { return thread != null && thread.IsAlive; } }

        public void Start()
        {
            if (IsRunning)
                return;
            stopRequested = false;
            framesReceived = 0;
            thread = new Thread(WorkerThread) { IsBackground = true, Name = "ScreenCaptureStream" };
            thread.Start();
        }

        public void SignalToStop()
        {
            stopRequested = true;
        }

        private void WorkerThread()
        {
            var reason = ReasonToFinishPlaying.StoppedByUser;
            using (var frame = new Bitmap(region.Width, region.Height, PixelFormat.Format32bppArgb))
            using (var graphics = Graphics.FromImage(frame))
            {
                while (!stopRequested)
                {
                    var start = DateTime.Now;
                    try
                    {
                        graphics.CopyFromScreen(region.Location, Point.Empty, region.Size, CopyPixelOperation.SourceCopy);
                    }
                    catch (Exception)
                    {
                        reason = ReasonToFinishPlaying.DeviceLost;
                        break;
                    }
                    framesReceived++;
                    NewFrame?.Invoke(this, new NewFrameEventArgs(frame));
                    var wait = frameInterval - (int)(DateTime.Now - start).TotalMilliseconds;
                    if (wait > 0)
                        Thread.Sleep(wait);
                }
            }
            PlayingFinished?.Invoke(this, reason);
        }
    }
}
