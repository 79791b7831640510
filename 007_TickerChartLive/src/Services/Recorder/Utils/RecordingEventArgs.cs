/*
 * Progress data for one Recording event: the time elapsed since capture began and a frame count,
 * both settable after construction.
 */
using System;

namespace TickerChartLive.Services.Recorder.Utils
{
	public class RecordingEventArgs : EventArgs
	{
		private TimeSpan _elapsed;

		private int _frames;

		public TimeSpan Elapsed
		{
			get
			{
				return _elapsed;
			}
			set
			{
				_elapsed = value;
			}
		}

		public int Frames
		{
			get
			{
				return _frames;
			}
			set
			{
				_frames = value;
			}
		}

		public RecordingEventArgs(TimeSpan elapsed, int frames)
		{
			Elapsed = elapsed;
			Frames = frames;
		}
	}
}
