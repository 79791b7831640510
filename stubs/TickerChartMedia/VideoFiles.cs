// A plain stand-in for the video file writer and reader of the outside video library
// TickerChartMedia / TickerChartFFmpeg (an encoder; not served by any registry). Nothing is
// encoded: the writer keeps the count of frames and stores each frame as a length-prefixed PNG,
// one after another, so that the reader can give them back. The file is NOT a video; no player
// can open it. Only the members the recorder calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace TickerChartFFmpeg.Video
{
    public class VideoFileWriter : IDisposable
    {
        public enum VideoCodec
        {
            Default,
            MPEG4,
            WMV1,
            WMV2,
            MSMPEG4v2,
            MSMPEG4v3,
            H263P,
            FLV1,
            MPEG2,
            Rawvideo,
            MJPEG
        }

        private Stream stream;
        private BinaryWriter writer;

        public int Width { get; private set; }
        public int Height { get; private set; }
        public int FrameRate { get; private set; }
        public VideoCodec Codec { get; private set; }
        public int BitRate { get; private set; }
        public long FramesCount { get; private set; }
        public bool IsOpen { get { return writer != null; } }

        /// <summary>
        /// Codec and bit rate are only kept in their properties here; no frame is compressed with
        /// them, whereas an encoder uses them to choose and tune the output stream.
        /// </summary>
        public void Open(string fileName, int width, int height, int frameRate, VideoCodec codec, int bitRate)
        {
            Close();
            Width = width;
            Height = height;
            FrameRate = frameRate;
            Codec = codec;
            BitRate = bitRate;
            FramesCount = 0;
            stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            writer = new BinaryWriter(stream);
        }

        public void WriteVideoFrame(Bitmap frame)
        {
            if (writer == null)
                throw new IOException("The video file is not open.");
            if (frame.Width != Width || frame.Height != Height)
                throw new ArgumentException("The frame size must be the size the file was opened with.");
            using (var memory = new MemoryStream())
            {
                frame.Save(memory, ImageFormat.Png);
                writer.Write((int)memory.Length);
                memory.WriteTo(stream);
            }
            FramesCount++;
        }

        public void Close()
        {
            if (writer != null)
            {
                writer.Flush();
                writer.Dispose();
                writer = null;
                stream = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}

namespace TickerChartMedia.Video
{
    public class VideoFileReader : IDisposable
    {
        private Stream stream;
        private BinaryReader reader;
        private readonly List<long> frameOffsets = new List<long>();
        private int nextFrame;

        public long FramesCount { get { return frameOffsets.Count; } }
        public bool IsOpen { get { return reader != null; } }

        public void Open(string fileName)
        {
            Close();
            stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            reader = new BinaryReader(stream);
            frameOffsets.Clear();
            while (stream.Length - stream.Position >= 4)
            {
                var offset = stream.Position;
                var length = reader.ReadInt32();
                if (length < 0 || stream.Length - stream.Position < length)
                    break;
                frameOffsets.Add(offset);
                stream.Seek(length, SeekOrigin.Current);
            }
            nextFrame = 0;
        }

        /// <summary>The next frame, or null after the last one.</summary>
        public Bitmap ReadVideoFrame()
        {
            if (reader == null)
                throw new IOException("The video file is not open.");
            if (nextFrame < 0 || nextFrame >= frameOffsets.Count)
                return null;
            stream.Position = frameOffsets[nextFrame++];
            var bytes = reader.ReadBytes(reader.ReadInt32());
            using (var image = Image.FromStream(new MemoryStream(bytes)))
                return new Bitmap(image);
        }

        public void Seek(long frameIndex)
        {
            if (reader == null)
                throw new IOException("The video file is not open.");
            nextFrame = (int)frameIndex;
        }

        public void Close()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
                stream = null;
            }
            frameOffsets.Clear();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
