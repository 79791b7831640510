// A plain stand-in for the AVI editor and the native library loader of the outside video library
// TickerChartMedia (not served by any registry). No native library is loaded and no stream is
// added to any file: the video writer's files are not videos (see VideoFiles.cs).
// Only the members the recorder calls.
using System.IO;

namespace TickerChartMedia
{
    public class AviManager
    {
        public AviManager(string fileName, bool open)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        /// <summary>Nothing is written into the video file.</summary>
        public void AddAudioStream(string waveFileName, int startAtFrameIndex)
        {
        }

        public void Close()
        {
        }
    }
}

namespace TickerChartMedia.Wrapper
{
    public static class Loader
    {
        /// <summary>
        /// Nothing native is loaded here; reports whether the libraries' path is there.
        /// </summary>
        public static bool Load(string path)
        {
            return File.Exists(path) || Directory.Exists(path);
        }
    }
}
