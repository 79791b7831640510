using System;
using System.Drawing;
using System.Threading;

using TickerChartMedia.Video;
namespace TickerChartLive.Recorder.VideoPlayer
{
    /// <summary>
    /// Plays the frames of a video player source one after another at the source's frame rate on
    /// its own thread, raising NewFrame for each and PlayingFinished at the end or when stopped.
    /// </summary>
    public class FileVideoSource
    {
        private readonly IVideoPlayerSource _source;
        private Thread _thread;
        private volatile bool _stopRequested;
        private int _position;

        public event NewFrameEventHandler NewFrame;
        public event PlayingFinishedEventHandler PlayingFinished;

        public FileVideoSource(IVideoPlayerSource source)
        {
            _source = source;
        }

        public bool IsRunning { get { return _thread != null && _thread.IsAlive; } }

        /// <summary>The index of the next frame to play.</summary>
        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// Plays on from the current position; once the end was reached it starts over from the
        /// first frame.
        /// </summary>
        public void Start()
        {
            if (IsRunning)
                return;
            if (_position >= _source.FramesCount)
                _position = 0;
            _stopRequested = false;
            _thread = new Thread(WorkerThread) { IsBackground = true, Name = "FileVideoSource" };
            _thread.Start();
        }

        public void SignalToStop()
        {
            _stopRequested = true;
        }

        private void WorkerThread()
        {
            var interval = 1000 / Math.Max(1, _source.Fps);
            var reason = ReasonToFinishPlaying.StoppedByUser;
            while (!_stopRequested)
            {
                var start = Environment.TickCount;
                if (_position >= _source.FramesCount)
                {
                    reason = ReasonToFinishPlaying.EndOfStreamReached;
                    break;
                }
                Bitmap frame = _source[_position];
                if (frame == null)
                {
                    reason = ReasonToFinishPlaying.VideoSourceError;
                    break;
                }
                NewFrame?.Invoke(this, new NewFrameEventArgs(frame));
                _position++;
                var wait = interval - (Environment.TickCount - start);
                if (wait > 0)
                    Thread.Sleep(wait);
            }
            PlayingFinished?.Invoke(this, reason);
        }
    }
}
