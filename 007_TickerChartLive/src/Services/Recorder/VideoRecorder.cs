/*
 * Records a screen rectangle as a sequence of in-memory bitmaps, optionally captures microphone
 * audio into a WAV file at the same time, and then writes the frames into an AVI file that ffmpeg
 * can combine with the audio. Callers obtain an instance through Create, set the area and options,
 * then call StartRecording and StopRecording. Capture frames arrive through RecordAFrame, and each
 * is cloned into _recorderFileSequence together with its cursor position. The _recordingStarted
 * and _audioFinished flags are shared by the two stop handlers, and whichever handler runs second
 * calls ProduceTheVideo. That method runs on the thread that raised the final stop event and
 * reports progress up to 75.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using TickerChartLive.Services.Recorder.Utils;

using NAudio.Wave;
using TickerChartFFmpeg.Video;
using TickerChartMedia.Video;
namespace TickerChartLive.Services.Recorder
{
	public class VideoRecorder : IDisposable
	{
		public event EventHandler RecordingStarted;
		public event EventHandler RecordingFinished;
		public event ProgressChangedEventHandler ProductionProgress;
		public event RecordingEventHandler Recording;

		private Process _productionRun;

		private Stopwatch _recordTimer;

		/// <summary>
		/// Folder that holds the temp, production and audio files, and the ffmpeg.exe used for
		/// muxing. Init sets it to the current directory.
		/// </summary>
		public string recordingBaseDir;

		private bool _usingAudio;

		private WaveInEvent _audio;

		private WaveFileWriter _waveWriter;

		private VideoFileWriter _videoOut;

		private ScreenCaptureStream _frameSelector;

		private List<SingleFrame> _recorderFileSequence;

		/// <summary>
		/// Starts at -1 and is not read or written anywhere else in this class.
		/// </summary>
		private int _bytesReceived;

		private int _realRecordW;

		private int _realRecordH;

		private bool _audioFinished;

		private bool _recordingStarted;

		private int _frameCounter;

		private int _framesReceived;

		/// <summary>
		/// Running frames-per-second estimate. It becomes the frame rate and the basis of the
		/// bitrate when the AVI is written.
		/// </summary>
		private int _averangeFPS;

		/// <summary>
		/// Tick count that starts the current one-second window. -1 means the next frame opens a
		/// new window.
		/// </summary>
		private long _lastTick;

		public Rectangle RecordArea { get; set; }

		public int FrameRate { get; set; }

		public VideoFileWriter.VideoCodec VideoCodec { get; set; }

		public Image CursorImage { get; set; }

		public bool RecordMouse { get; set; }

		public bool PlayVideoWhenDone { get; set; }

		public bool CanAudioRecord
		{
			get
			{
				// The getter is read again on every use, including at start, stop, finish and
				// production, so its value at each of those points picks the branch taken.
				if (!ScreenRecorder.MicConnected)
				{
					return false;
				}
				return _usingAudio;
			}
			set
			{
				_usingAudio = value;
			}
		}

		public TimeSpan ElabsedTime
		{
			get
			{
				return _recordTimer.Elapsed;
			}
		}

		public string TempFileLocation
		{
			get
			{
				// The three paths are joined with a backslash onto recordingBaseDir, so the folder
				// must not already end in one.
				return recordingBaseDir + "\\" + "ccr_temp.avi";
			}
		}

		public string ProductionFileLocation
		{
			get
			{
				return recordingBaseDir + "\\" + "ccr_production.avi";
			}
		}

		public string AudioFileLocation
		{
			get
			{
				return recordingBaseDir + "\\" + "ccr_production.wav";
			}
		}

		/// <summary>
		/// Private so that every instance comes from Create, which also runs Init.
		/// </summary>
		private VideoRecorder()
		{
			_productionRun = new Process();
			_recordTimer = new Stopwatch();
			_usingAudio = true;
			_recorderFileSequence = new List<SingleFrame>();
			_bytesReceived = -1;
			_lastTick = -1L;
		}

		private void Init()
		{
			VideoCodec = VideoFileWriter.VideoCodec.Rawvideo;
			FrameRate = 25;
			_audio = new WaveInEvent();
			_audio.DataAvailable += AudioAvailable;
			_audio.RecordingStopped += _audio_RecordingStopped;
			// Init also creates a Temp subfolder here, but the recording files are written to the
			// base folder itself.
			recordingBaseDir = Directory.GetCurrentDirectory();
			if (!Directory.Exists(string.Concat(recordingBaseDir, "\\Temp")))
			{
				Directory.CreateDirectory(string.Concat(recordingBaseDir, "\\Temp"));
			}
		}

		public static VideoRecorder Create()
		{
			VideoRecorder videoRecorder = new VideoRecorder();
			videoRecorder.Init();
			return videoRecorder;
		}

		public void SetRecordAreaTo(Screen screen)
		{
			RecordArea = screen.Bounds;
		}

		public void SetRecordAreaTo(Form form)
		{
			RecordArea = new Rectangle(form.Location, form.Size);
		}

		public void SetRecordAreaTo(Rectangle rectangle)
		{
			RecordArea = rectangle;
		}

		/// <summary>
		/// For example, 1920 x 1080 at 25 fps with a motion factor of 4 gives 1920*1080*25*4*0.07 =
		/// 14,515,200.
		/// </summary>
		public static int CalcalateBitRate(double width, double height, double frameRate, double motionSpeed)
		{
			return (int)(width * height * frameRate * motionSpeed * 0.07);
		}

		public void StartRecording()
		{
			_recorderFileSequence.Clear();
			_recordTimer.Reset();
			if (RecordingStarted != null)
			{
				RecordingStarted(this, EventArgs.Empty);
			}
			// Odd sizes are rounded up to the next even number, so 1365 x 767 becomes 1366 x 768.
			_realRecordW = ((RecordArea.Width % 2 != 0) ? (RecordArea.Width + 1) : RecordArea.Width);
			_realRecordH = ((RecordArea.Height % 2 != 0) ? (RecordArea.Height + 1) : RecordArea.Height);
			// The frame interval is 1000/FrameRate ms in integer division: 25 gives 40 ms and 30
			// gives 33 ms. A FrameRate of 0 throws here.
			_frameSelector = new ScreenCaptureStream(new Rectangle(RecordArea.X, RecordArea.Y, _realRecordW, _realRecordH), 1000 / FrameRate);
			_frameSelector.NewFrame += RecordAFrame;
			_frameSelector.PlayingFinished += _frameSelector_PlayingFinished;
			_frameCounter = 0;
			_recordTimer.Start();
			_frameSelector.Start();
			// Cleared before the new run. PlayingFinished sets it to true once capture ends.
			_recordingStarted = false;
			if (CanAudioRecord)
			{
				FileStream output = ((!File.Exists(AudioFileLocation)) ? File.Create(AudioFileLocation) : File.OpenWrite(AudioFileLocation));
				// The 8 kHz mono format matches the device format set below, so captured bytes are
				// written unchanged.
				_waveWriter = new WaveFileWriter(output, new WaveFormat(8000, 1));
				int deviceNumber = 0;
				int deviceCount = WaveInEvent.DeviceCount;
				// The loop leaves deviceNumber at the last device index, so the highest-numbered input
				// device is used.
				for (int i = 0; i < deviceCount; i++)
				{
					WaveInEvent.GetCapabilities(i);
					deviceNumber = i;
				}
				_audio.DeviceNumber = deviceNumber;
				_audio.WaveFormat = new WaveFormat(8000, 1);
				_audio.StartRecording();
				_audioFinished = false;
				_audio.RecordingStopped += AudioFinished;
			}
			else
			{
				_audioFinished = false;
			}
		}

		private void AudioAvailable(object sender, WaveInEventArgs e)
		{
			try
			{
				// Only the e.BytesRecorded bytes are written, and write errors are discarded.
				_waveWriter.Write(e.Buffer, 0, e.BytesRecorded);
			}
			catch (Exception)
			{
			}
		}

		public void StopRecording()
		{
			// Only signals the capture to stop. Production starts later from the PlayingFinished
			// handler, not from here.
			_frameSelector.SignalToStop();
			if (CanAudioRecord)
			{
				_audio.StopRecording();
			}
			_recordTimer.Stop();
		}

		private void RecordAFrame(object sender, NewFrameEventArgs e)
		{
			Point cursor = Point.Empty;
			if (RecordMouse)
			{
				Point mousePosition = Control.MousePosition;
				// The cursor is stored relative to the record area's top-left corner. When
				// RecordMouse is off it stays Point.Empty.
				cursor = new Point(mousePosition.X - RecordArea.X, mousePosition.Y - RecordArea.Y);
			}
			// The stored bitmap is a copy, so it does not depend on the event's frame object.
			// Frames are only drawn on and disposed during production.
			_recorderFileSequence.Add(new SingleFrame((Bitmap)e.Frame.Clone(), cursor));
			_framesReceived++;
			if (_lastTick == -1L)
			{
				_lastTick = Environment.TickCount;
			}
			if (Math.Abs(_lastTick - Environment.TickCount) >= 1000L)
			{
				// Halves toward each one-second count: with 25 frames each second, the value goes
				// from 0 to 12 and then to 18.
				_averangeFPS = (_averangeFPS + _framesReceived) / 2;
				_framesReceived = 0;
				_lastTick = -1L;
			}
			_frameCounter++;
			if (Recording != null)
			{
				Recording(this, new RecordingEventArgs(ElabsedTime, _frameSelector.FramesReceived));
			}
		}

		private void ProduceTheVideo()
		{
			_videoOut = new VideoFileWriter();
			int bitRate = CalcalateBitRate(_realRecordW, _realRecordH, _averangeFPS, 4.0);
			if (File.Exists(TempFileLocation))
			{
				// The old temp file is deleted first, and an empty file is created before the
				// writer opens the path.
				FileSystem.Kill(TempFileLocation);
			}
			File.Create(TempFileLocation).Close();
			// The measured average FPS is used here, not FrameRate, and the codec is fixed to
			// Rawvideo whatever the VideoCodec property holds.
			_videoOut.Open(TempFileLocation, _realRecordW, _realRecordH, _averangeFPS, VideoFileWriter.VideoCodec.Rawvideo, bitRate);
			double writtenFrames = 0.0;
			double count = _recorderFileSequence.Count;
			foreach (SingleFrame item in _recorderFileSequence)
			{
				// The cursor image is drawn onto the stored frame at its recorded offset, clipped
				// to the frame bounds.
				if (CursorImage != null && RecordMouse)
				{
					using (Graphics graphics = Graphics.FromImage(item.XFrame))
					{
						graphics.DrawImageUnscaledAndClipped(CursorImage, new Rectangle(item.Cursor, CursorImage.Size));
					}
				}
				_videoOut.WriteVideoFrame(item.XFrame);
				// Each frame is disposed as soon as it is written, so the list cannot be replayed.
				item.Dispose();
				writtenFrames += 1.0;
				if (ProductionProgress != null)
				{
					// Progress covers 0 to 75. For example, 50 of 200 frames gives 18.75, which is
					// truncated to 18. With no frames the loop body never runs.
					ProductionProgress(this, new ProgressChangedEventArgs((int)(writtenFrames / count * 75.0), "241054-9"));
				}
			}
			// Both flags are reset so the next run's stop handlers start from a clean state.
			_audioFinished = false;
			_recordingStarted = false;
			_videoOut.Close();
			if (_waveWriter != null)
			{
				_waveWriter.Close();
			}
			_recorderFileSequence.Clear();
			string productionFileLocation = ProductionFileLocation;
			if (File.Exists(productionFileLocation))
			{
				FileSystem.Kill(productionFileLocation);
			}
			if (CanAudioRecord)
			{
				_productionRun.StartInfo.FileName = recordingBaseDir + "\\ffmpeg.exe";
				// ffmpeg takes the temp video and the WAV as inputs and copies both streams,
				// without re-encoding, into the production file.
				_productionRun.StartInfo.Arguments = string.Format("-i \"{0}\" -i \"{1}\" -probesize 16384 -acodec copy -vcodec copy -strict -2 \"{2}\"", TempFileLocation, AudioFileLocation, productionFileLocation);
				_productionRun.StartInfo.UseShellExecute = false;
				_productionRun.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				_productionRun.StartInfo.RedirectStandardInput = true;
				_productionRun.StartInfo.RedirectStandardOutput = true;
				_productionRun.StartInfo.CreateNoWindow = true;
				_productionRun.Start();
				// Blocks until ffmpeg exits, so RecordingFinished is raised only after the
				// production file is complete.
				_productionRun.WaitForExit();
			}
			else
			{
				try
				{
					// With no audio, the temp AVI is renamed to become the production file, and
					// failures are ignored.
					File.Move(TempFileLocation, productionFileLocation);
				}
				catch (Exception)
				{
				}
			}
			if (RecordingFinished != null)
			{
				RecordingFinished(this, EventArgs.Empty);
			}
		}

		public void Dispose()
		{
			// Frames still in the list and the capture stream are not disposed here.
			_recordTimer.Stop();
			if (_videoOut != null)
			{
				_videoOut.Dispose();
			}
			if (_audio != null)
			{
				_audio.Dispose();
			}
			_productionRun.Dispose();
		}

		private void _audio_RecordingStopped(object sender, StoppedEventArgs args)
		{
			_audioFinished = false;
		}

		/// <summary>
		/// Whichever of video stop and audio stop fires last starts production.
		/// </summary>
		private void _frameSelector_PlayingFinished(object sender, ReasonToFinishPlaying reason)
		{
			_recordingStarted = true;
			if (!CanAudioRecord)
			{
				ProduceTheVideo();
			}
			else if (_audioFinished)
			{
				ProduceTheVideo();
			}
		}

		private void AudioFinished(object s, StoppedEventArgs e)
		{
			// If capture has already finished, this handler is the second one to run and it starts
			// production itself.
			_audioFinished = true;
			if (_recordingStarted)
			{
				ProduceTheVideo();
			}
		}
	}
}
