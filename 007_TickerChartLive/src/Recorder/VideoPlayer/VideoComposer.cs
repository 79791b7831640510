using System.Collections.Generic;
using System.Drawing;
using System.Threading;

using TickerChartFFmpeg.Video;
namespace TickerChartLive.Recorder.VideoPlayer
{
    /// <summary>
    /// Writes the recorded images into the current Writer on its own thread, in the order they
    /// were added, so that capturing a frame does not wait for its encoding.
    /// </summary>
    public class VideoComposer
    {
        private static readonly VideoComposer _instance = new VideoComposer();
        private readonly Queue<Bitmap> _images = new Queue<Bitmap>();
        private readonly object _lock = new object();
        private bool _writing;

        public static VideoComposer Instance { get { return _instance; } }

        public VideoFileWriter Writer { get; set; }

        /// <summary>True while images wait to be written or one is being written.</summary>
        public bool HasJob
        {
            get
            {
                lock (_lock)
                    return _writing || _images.Count > 0;
            }
        }

        /// <summary>
        /// Queues a copy of the image: the capture reuses its bitmap for the next frame.
        /// </summary>
        public void AddImage(Image image)
        {
            lock (_lock)
            {
                _images.Enqueue(new Bitmap(image));
                if (_writing)
                    return;
                _writing = true;
            }
            ThreadPool.QueueUserWorkItem(_ => WriteImages());
        }

        private void WriteImages()
        {
            while (true)
            {
                Bitmap image;
                lock (_lock)
                {
                    if (_images.Count == 0)
                    {
                        _writing = false;
                        return;
                    }
                    image = _images.Dequeue();
                }
                try
                {
                    var writer = Writer;
                    if (writer != null)
                        writer.WriteVideoFrame(image);
                }
                catch
                {
                }
                finally
                {
                    image.Dispose();
                }
            }
        }
    }
}
