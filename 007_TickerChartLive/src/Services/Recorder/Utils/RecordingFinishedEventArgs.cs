/*
 * Carries the outcome of a recording: captured frames, audio bytes, frame rate, video size and an
 * optional exception. Frames can only be set through a constructor.
 */
using System;

namespace TickerChartLive.Services.Recorder.Utils
{
	public class RecordingFinishedEventArgs : EventArgs
	{
		private SingleFrame[] _frames;

		private int _frameRate;

		private int _videoWidth;

		private int _videoHeigth;

		private byte[] _audio;

		private Exception _exception;

		public SingleFrame[] Frames
		{
			get
			{
				return _frames;
			}
			private set
			{
				_frames = value;
			}
		}

		public int FrameRate
		{
			get
			{
				return _frameRate;
			}
			set
			{
				_frameRate = value;
			}
		}

		public int VideoWidth
		{
			get
			{
				return _videoWidth;
			}
			set
			{
				_videoWidth = value;
			}
		}

		public int VideoHeight
		{
			get
			{
				return _videoHeigth;
			}
			set
			{
				_videoHeigth = value;
			}
		}

		public byte[] Audio
		{
			get
			{
				return _audio;
			}
			set
			{
				_audio = value;
			}
		}

		public Exception Exception
		{
			get
			{
				return _exception;
			}
			set
			{
				_exception = value;
			}
		}

		/// <summary>
		/// The arrays are stored by reference, so the receiver shares them with whoever built the
		/// event.
		/// </summary>
		public RecordingFinishedEventArgs(SingleFrame[] frames, byte[] audio, int frameRate, int videoWidth, int videoHeight, Exception ex = null)
		{
			Frames = frames;
			Audio = audio;
			FrameRate = frameRate;
			VideoWidth = videoWidth;
			VideoHeight = videoHeight;
			Exception = ex;
		}

		/// <summary>
		/// Error-only form: Frames and Audio stay null and the numeric fields stay zero.
		/// </summary>
		public RecordingFinishedEventArgs(Exception ex = null)
		{
			Exception = ex;
		}
	}
}
