/*
 * Holds one recorded frame, either as an in-memory bitmap with its cursor offset or as a seek
 * position in a video file that RestoreFrame reads the frame back from. The bitmap constructor
 * stores the same bitmap as both Frame and XFrame, so drawing into XFrame changes that bitmap and
 * Dispose releases that one object.
 */
using System;
using System.Drawing;

using TickerChartMedia.Video;
namespace TickerChartLive.Services.Recorder.Utils
{
	public class SingleFrame : IDisposable
	{
		private Bitmap _frame;

		private Point _curser;

		private long _length;

		private long _position;

		private Bitmap _xFrame;

		public long DataLength
		{
			get
			{
				return _length;
			}
			set
			{
				_length = value;
			}
		}

		public long SeekPosition
		{
			get
			{
				return _position;
			}
			set
			{
				_position = value;
			}
		}

		public Bitmap XFrame
		{
			get
			{
				return _xFrame;
			}
			set
			{
				_xFrame = value;
			}
		}

		private Bitmap Frame
		{
			get
			{
				return _frame;
			}
			set
			{
				_frame = value;
			}
		}

		public Point Cursor
		{
			get
			{
				return _curser;
			}
			set
			{
				_curser = value;
			}
		}

		public SingleFrame(Bitmap frame, Point cursor)
		{
			_frame = frame;
			_xFrame = frame;
			_curser = cursor;
		}

		/// <summary>
		/// File-backed frames hold no bitmap, so Dispose has nothing to release for them.
		/// </summary>
		public SingleFrame(long length, long position, Point cursor)
		{
			DataLength = length;
			SeekPosition = position;
			_curser = cursor;
		}

		/// <summary>
		/// Seeks the reader to SeekPosition and returns the frame found there; DataLength is not
		/// used.
		/// </summary>
		public Bitmap RestoreFrame(VideoFileReader reader)
		{
			reader.Seek(SeekPosition);
			return reader.ReadVideoFrame();
		}

		public void Dispose()
		{
			if (_frame != null)
			{
				_frame.Dispose();
			}
		}
	}
}
