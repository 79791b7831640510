/*
 * Contract for a disposable frame source. It offers sequential reads through GetNextFrame and
 * indexed reads through GetFrame or the indexer, with Position, Seek and Reset as its cursor
 * members, and raw AudioData whose byte layout is given by the NAudio WaveFormat it exposes.
 */
using System;
using System.Drawing;

using NAudio.Wave;
namespace TickerChartLive.Recorder.VideoPlayer
{
	public interface IVideoPlayerSource : IDisposable
    {
        bool EndOfSource { get; }
        int FramesCount { get; }
        int Position { get; }
        int Fps { get; }

        byte[] AudioData { get; }
        WaveFormat WaveFormat { get; }

        Bitmap GetNextFrame();
        Bitmap GetFrame(int i);

        Bitmap this[int i] { get; }

        void Reset();
        void Seek(int i);
    }
}
