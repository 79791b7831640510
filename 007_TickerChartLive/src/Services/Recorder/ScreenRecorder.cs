/*
 * Records a screen region into a temporary AVI file and can also capture microphone sound into
 * memory. It then serves the recorded frames for playback and can re-encode them into a final file
 * with the cursor drawn in and the sound attached. Create builds the instance and runs Init to
 * prepare the wave-in device. StartRecording opens a writer on the shared VideoComposer and starts
 * the capture stream, whose NewFrame events run RecordAFrame. Stopping clears audioIsProcessing
 * and videoIsProcessing through the two stop handlers, and the last of them runs ProduceTheVideo,
 * which finishes the temp file, opens FramesReader and raises RecordingFinished. Playback members
 * and Produce read that temp file afterwards, and Dispose deletes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Microsoft.VisualBasic;
using TickerChartLive.Services.Recorder;
using TickerChartLive.Services.Recorder.Utils;
using ObtaRia;
using Common;
using VideoPlayer = TickerChartLive.Recorder.VideoPlayer;

using NAudio.Wave;
using TickerChartMedia;
using TickerChartMedia.Video;
using TickerChartFFmpeg.Video;
namespace TickerChartLive.Services.Recorder
{
    //The user must call the static Create method in order to get an instance.
    public class ScreenRecorder : TickerChartLive.Recorder.VideoPlayer.IVideoPlayerSource, IDisposable
    {
        #region Public Events

        /// <summary>
        /// Raised inside StartRecording after the temp file and capture stream are set up, but
        /// before the stopwatch and the capture start.
        /// </summary>
        public event RecordStartedEventHandler RecordingStarted;
        /// <summary>
        /// Raised once per recording from ProduceTheVideo, carrying either the audio exception or
        /// the frames, audio, fps and rounded size.
        /// </summary>
        public event RecordingFinishedEventHandler RecordingFinished;
        /// <summary>
        /// Raised from RecordAFrame for every captured frame, with the stopwatch time and the
        /// capture stream's received-frame count.
        /// </summary>
        public event RecordingEventHandler Recording;

        #endregion

        #region Public Properties

        //I have decided that you will be able to change these properties even mid recording.
        public Rectangle RecordArea { get; set; }
        /// <summary>
        /// Sets the capture interval as 1000 / FrameRate whole milliseconds, so 25 gives 40 ms and
        /// 30 gives 33 ms; a value of zero would make that division throw.
        /// </summary>
        public int FrameRate { get; set; }
        public VideoFileWriter.VideoCodec VideoCodec { get; set; }
        /// <summary>
        /// Drawn onto each frame only in Produce, and only when RecordMouse is also set.
        /// </summary>
        public Image CursorImage { get; set; }
        public bool RecordMouse { get; set; }
        public bool PlayVideoWhenDone { get; set; }
        /// <summary>
        /// Holds the caller's choice; CanAudioRecord also requires a microphone before it reports
        /// true.
        /// </summary>
        private bool canAudioRecord;

        // Where the sound input library (winmm) is missing, as under Mono on Linux, there is no
        // microphone: the recording goes on without sound.
        public static bool MicConnected { get { try { return WaveInEvent.DeviceCount > 0; } catch (DllNotFoundException) { return false; } } }
        /// <summary>
        /// Read again in StopRecording, ScreenCaptureStream_PlayingFinished and ProduceTheVideo, so
        /// its value at each of those moments decides which stop path runs.
        /// </summary>
        public bool CanAudioRecord
        {
            get
            {
                if (MicConnected)
                    return canAudioRecord;
                else
                    return false;
            }
            set
            {
                canAudioRecord = value;
            }
        }
        /// <summary>
        /// Fixed in the constructor and used for the wave-in device and for both WAV writers.
        /// </summary>
        public WaveFormat WaveFormat { get { return waveFormat; } }

        /// <summary>
        /// Opened on the temp file only when a recording finishes without an audio exception; the
        /// playback members read through it.
        /// </summary>
        public VideoFileReader FramesReader { get; set; }

        /// <summary>
        /// The stopwatch stops when recording stops, so afterwards this is the recorded duration
        /// used to measure fps.
        /// </summary>
        public TimeSpan ElabsedTime { get { return stopWatch.Elapsed; } }

        public ScreenCaptureStream ScreenCaptureStream { get { return screenCaptureStream; } }

        /// <summary>
        /// One entry per captured frame with its index and cursor point; the pixels go to the
        /// VideoComposer, not to this list.
        /// </summary>
        public List<SingleFrame> Frames { get { return frames; } }

        public byte[] Audio { get; private set; }

        /// <summary>
        /// Used as the motionSpeed factor of CalcalateBitRate; the constructor sets 10.
        /// </summary>
        public int VideoQuality { get; set; }

        public DateTime StartingDate { get; private set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Private, so instances come only from Create, which also runs Init.
        /// </summary>
        private ScreenRecorder()
        {
            AppLoadMonitor.Instance.ScreenRecorderConstructorStarted();
            stopWatch = new Stopwatch();
            canAudioRecord = true;
            // 8000 samples per second, 16 bits, one channel, which is 16000 bytes per second of
            // sound.
            waveFormat = new WaveFormat(8000, 16, 1);
            frames = new List<SingleFrame>();
            lastFrameWritten = -1;
            m_ScreenScale = 1f;
            m_LastFrameRecievedTick = -1;
            VideoQuality = 10;
        }

        /// <summary>
        /// Replaces any earlier wave-in device with a fresh one wired to this object's handlers,
        /// and clears the previous audio exception.
        /// </summary>
        private void Init()
        {
            VideoCodec = VideoFileWriter.VideoCodec.MJPEG;
            FrameRate = 25;
            if (audioWaveIn != null)
            {
                try
                {
                    audioWaveIn.Dispose();
                }
                catch
                {
                }
            }
            m_waveException = null;
            audioWaveIn = new WaveInEvent();
            audioWaveIn.DataAvailable += AudioAvailable;
            audioWaveIn.RecordingStopped += OnRecordingStopped;
            CursorImage = ObtaRia.Main.CurrentTheme.RecorderMouseCursor;

            // The directory must exist before StartRecording creates the temp file inside it.
            if (!Directory.Exists(RecordingBaseDir))
                Directory.CreateDirectory(RecordingBaseDir);
        }

        public static ScreenRecorder Create()
        {
            var res = new ScreenRecorder();
            res.Init();
            return res;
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
            // The rectangle is scaled by DrawingUtils for the screen that holds its top-left
            // corner.
            RecordArea = DrawingUtils.ScaleRectToScreenFactor(Screen.FromPoint(rectangle.Location), rectangle);

        }
        /// <summary>
        /// For example, 1920 x 1080 at 25 fps with quality 10 gives 1920*1080*25*10*0.07 =
        /// 36,288,000.
        /// </summary>
        public int CalcalateBitRate(double width, double height, double frameRate, double motionSpeed)
        {
            return (int)(width * height * frameRate * motionSpeed * .07);
        }
        private float m_ScreenScale = 1f;
        /// <summary>
        /// screenScale multiplies the mouse position in RecordAFrame so that it matches the
        /// captured pixels.
        /// </summary>
        public void StartRecording(float screenScale)
        {
            m_ScreenScale = screenScale ;
            frames.Clear();
            stopWatch.Reset();

            // Deletes and then recreates the temp file, so each recording starts from an empty
            // file at the same fixed path.
            File.Delete(TempFileLocation);
            File.Create(TempFileLocation).Close();
            // Odd sizes are rounded up to even, so 1365 becomes 1366; the capture rectangle and
            // the writer both use the rounded size.
            this.roundWidth = RecordArea.Width % 2 != 0 ? RecordArea.Width + 1 : RecordArea.Width;
            this.roundHeight = RecordArea.Height % 2 != 0 ? RecordArea.Height + 1 : RecordArea.Height;
            var bitrate = CalcalateBitRate(roundWidth, roundHeight, FrameRate, VideoQuality);
            var videoWriter = new VideoFileWriter();
            videoWriter.Open(TempFileLocation, roundWidth, roundHeight, FrameRate
                              , VideoFileWriter.VideoCodec.MPEG4, bitrate);
            // RecordAFrame passes frames to the VideoComposer, which writes them through this
            // writer; ProduceTheVideo disposes it.
            VideoPlayer.VideoComposer.Instance.Writer = videoWriter;
            this.screenCaptureStream = new ScreenCaptureStream(new Rectangle(RecordArea.X, RecordArea.Y, roundWidth, roundHeight), 1000 / FrameRate);
            screenCaptureStream.NewFrame += RecordAFrame;
            screenCaptureStream.PlayingFinished += ScreenCaptureStream_PlayingFinished;
            StartingDate = DateTime.Now;
            if (RecordingStarted != null)
            {
                RecordingStarted(this, RecordStartedEventArgs.Empty);
            }

            // Started after the RecordingStarted handlers return, so their time is not counted in
            // the measured duration.
            stopWatch.Start();

            // Reset so that ProduceTheVideo's Interlocked guard lets exactly one call through for
            // this recording.
            produceStarted = 0;
            screenCaptureStream.Start();
            videoIsProcessing = true;
            if (CanAudioRecord)
            {
                // The sound is written as WAV into memory; ProduceTheVideo copies it out into
                // Audio.
                MemoryStream = new MemoryStream();
                audioWaveFileWriter = new WaveFileWriter(MemoryStream, WaveFormat);

                var waveInDevice = 0;
                // The loop leaves waveInDevice at the highest device index, DeviceCount - 1.
                for (int device = 0; device < WaveInEvent.DeviceCount; device++)
                {
                    WaveInCapabilities capabilities = WaveInEvent.GetCapabilities(device);
                    waveInDevice = device;
                }
                audioWaveIn.DeviceNumber = waveInDevice;
                audioWaveIn.WaveFormat = WaveFormat;
                audioWaveIn.StartRecording();
                audioIsProcessing = true;
            }
            else
            {
                audioIsProcessing = false;
            }
        }


        /// <summary>
        /// Write exceptions are swallowed, so sound data is dropped rather than thrown into the
        /// wave-in callback.
        /// </summary>
        private void AudioAvailable(object sender, WaveInEventArgs e)
        {
            try
            {
                audioWaveFileWriter.Write(e.Buffer, 0, e.BytesRecorded);
            }
            catch
            {
            }

        }

        /// <summary>
        /// With audio on, only the wave-in is stopped here, and OnRecordingStopped then stops the
        /// capture and the stopwatch. Production always starts from the stop handlers, not from
        /// this method.
        /// </summary>
        public void StopRecording()
        {
            if (CanAudioRecord)
            {
                audioWaveIn.StopRecording();
            }
            else
            {
                if (screenCaptureStream != null)
                {
                    screenCaptureStream.SignalToStop();
                }
                stopWatch.Stop();
            }
        }
        /// <summary>
        /// The cursor point is the screen position times m_ScreenScale minus the area origin: the
        /// mouse at (500,300) with scale 1.5 and area origin (100,50) gives (650,400).
        /// </summary>
        private void RecordAFrame(object sender, NewFrameEventArgs e)
        {
            Point cursorPoint = Point.Empty;
            if (RecordMouse)
            {
                var cursorPosition = Control.MousePosition;
                cursorPoint = new Point((int)(cursorPosition.X * m_ScreenScale - RecordArea.X), (int)(cursorPosition.Y * m_ScreenScale - RecordArea.Y));
            }
            // The frame index is the list count before the add, so the indices run 0, 1, 2 and so
            // on.
            frames.Add(new SingleFrame(1, frames.Count, cursorPoint));
            VideoPlayer.VideoComposer.Instance.AddImage(e.Frame);
            m_framesWrittedToVideoCount++;
            if (m_LastFrameRecievedTick == -1)
            {
                m_LastFrameRecievedTick = Environment.TickCount;
            }
            if (Recording != null)
            {
                Recording(this, new RecordingEventArgs(ElabsedTime, screenCaptureStream.FramesReceived));
            }
        }

        /// <summary>
        /// Both stop handlers may call this; Interlocked.Exchange lets only the first call of a
        /// recording through. It waits until both flags are false and the composer has no queued
        /// job, then disposes the writer so the temp file is complete before it is reopened.
        /// </summary>
        private void ProduceTheVideo()
        {
            if (System.Threading.Interlocked.Exchange(ref produceStarted, 1) == 1)
                return;
            while (audioIsProcessing || videoIsProcessing)
            {

            }
            audioIsProcessing = false;
            videoIsProcessing = false;

            while (VideoPlayer.VideoComposer.Instance.HasJob)
            {

            }

            VideoPlayer.VideoComposer.Instance.Writer.Dispose();
            VideoPlayer.VideoComposer.Instance.Writer = null;

            // Sound bytes are taken only when the wave-in stopped without an exception; the writer
            // is disposed either way.
            if (audioWaveFileWriter != null && MemoryStream != null)
            {
                if (m_waveException == null)
                {
                    audioWaveFileWriter.Flush();
                    
                    Audio = MemoryStream.ToArray();
                }

                audioWaveFileWriter.Dispose();
            }
            else
            {
                Audio = null;
            }
            try
            {
                if (CanAudioRecord)
                {
                    MemoryStream.Close();
                }
            }
            catch (Exception)
            {
                ;
            }
            // On an audio exception, RecordingFinished carries only that exception and
            // FramesReader is not opened.
            if (m_waveException != null)
            {
                if (RecordingFinished != null)
                {
                    RecordingFinished(this, new RecordingFinishedEventArgs(m_waveException));
                }
            }
            else
            {
                FramesReader = new VideoFileReader();
                FramesReader.Open(TempFileLocation);
                // Frames per elapsed second, passed through the market rounding service and then
                // cut to an int; for example, 250 frames over 10 seconds gives 25.
                m_fps = (int)Markets.MarketRoundingManagementService.Instance.RoundAccordingToMarket(null, frames.Count / ElabsedTime.TotalSeconds, 1);
                
                if (RecordingFinished != null)
                {
                    RecordingFinished(this, new RecordingFinishedEventArgs(frames.ToArray(), Audio, m_fps, roundWidth, roundHeight, null));
                }
            }
        }

        /// <summary>
        /// Fixed paths, so every recording and production reuses and overwrites the same temp
        /// files.
        /// </summary>
        public static string TempFileLocation { get { return RecordingBaseDir + Path.DirectorySeparatorChar + "tempFile.avi"; } }
        public static string AudioFileLocation { get { return RecordingBaseDir + Path.DirectorySeparatorChar + "tempAudioFile.wav"; } }

        #region External Production

        public event ProgressChangedEventHandler ProductionProgress;
        public event EventHandler ProductionFinished;

        public static string RecordingBaseDir { get { return FilesPaths.UserLocalAppDataPath + Path.DirectorySeparatorChar + @"Recordings"; } }
        /// <summary>
        /// Needs a finished recording, because it uses m_fps, the rounded size and FramesReader. It
        /// re-reads the temp file frame by frame, draws the cursor, and writes to filename at the
        /// measured fps. While it runs, isProducing makes the playback members return null or 0.
        /// </summary>
        public void Produce(string filename)
        {
            isProducing = true;
            if (!File.Exists(filename))
            {
                File.Create(filename).Close();
            }

            // FramesReader is closed because the temp file is opened again by a separate reader
            // below.
            FramesReader.Close();
            VideoFileReader reader = new VideoFileReader();
            reader.Open(TempFileLocation);
            VideoFileWriter writer = new VideoFileWriter();
            var bitrate = CalcalateBitRate(roundWidth, roundHeight, m_fps, VideoQuality);
            writer = new VideoFileWriter();
            writer.Open(filename, roundWidth, roundHeight, m_fps
                              , VideoFileWriter.VideoCodec.MPEG4, bitrate);
            int lastProgress = 0;
            // The loop runs frames.Count - 1 times.
            for (int i = 1; i < frames.Count; i++)
            {
                SingleFrame f = frames[i];
                Bitmap frame = reader.ReadVideoFrame();
                if (CursorImage != null && RecordMouse)
                {
                    using (var g = Graphics.FromImage(frame))
                        g.DrawImageUnscaledAndClipped(CursorImage, new Rectangle(f.Cursor, CursorImage.Size));

                }

                writer.WriteVideoFrame(frame);


                f.Dispose();
                frame.Dispose();
                // Checked after every frame; Dispose sets the flag. A cancelled run deletes both
                // the temp file and the output and raises no ProductionFinished.
                if (m_cancelProduction)
                {
                    GC.Collect();
                    writer.Close();
                    reader.Close();
                    try
                    {
                        File.Delete(TempFileLocation);
                        File.Delete(filename);
                    }
                    catch (Exception)
                    {
                        ;
                    }
                    return;
                }

                if (ProductionProgress != null)
                {
                    // The event fires only when the whole percentage changes: with 200 frames, i =
                    // 1 gives 1 and i = 199 gives 100.
                    int progress = (int)((i + 1f) / frames.Count * 100d);
                    if (progress != lastProgress)
                    {
                        lastProgress = progress;
                        ProductionProgress(this, new System.ComponentModel.ProgressChangedEventArgs(lastProgress, "Saving file..."));
                    }
                }
            }

            GC.Collect();
            reader.Close();
            writer.Close();
            var manager = new AviManager(filename, true);
            
            // The sound is first written to a WAV file on disk and then added to the AVI as a
            // stream.
            if (Audio != null && Audio.Length > 0)
            {
                if (File.Exists(AudioFileLocation))
                    FileSystem.Kill(AudioFileLocation);
                Stream stream = new WaveFileWriter(AudioFileLocation, WaveFormat);
                
                stream.Write(Audio, 0, Audio.Length);
                stream.Flush();
                stream.Close();
                stream.Dispose();
                manager.AddAudioStream(AudioFileLocation, 0);
            }
            manager.Close();
            if (ProductionFinished != null)
            {
                ProductionFinished(this, EventArgs.Empty);
            }
            isProducing = false;
        }
        #endregion

        /// <summary>
        /// Setting m_cancelProduction first lets a running Produce loop stop at its next frame;
        /// cleanup exceptions are swallowed.
        /// </summary>
        public void Dispose()
        {
            m_cancelProduction = true;
            stopWatch.Stop();
            try
            {
                if (MemoryStream != null)
                    MemoryStream.Dispose();
                if (audioWaveIn != null)
                    audioWaveIn.Dispose();
                if (audioWaveFileWriter != null)
                {
                    try
                    {
                        audioWaveFileWriter.Dispose();
                    }
                    catch
                    {
                    }
                }
                if (FramesReader != null)
                {
                    FramesReader.Close();
                }
                File.Delete(TempFileLocation);
                File.Delete(AudioFileLocation);
            }
            catch (Exception)
            {
                ;
            }
        }

        #endregion

        #region Private Members

        private bool audioIsProcessing;
        private bool videoIsProcessing;
        private int produceStarted;
        private Screen screen;
        private Stopwatch stopWatch;
        private WaveFormat waveFormat;
        private WaveInEvent audioWaveIn;

        private MemoryStream MemoryStream;
        private WaveFileWriter audioWaveFileWriter;
        private ScreenCaptureStream screenCaptureStream;
        private List<SingleFrame> frames;

        private int lastFrameWritten;

        private int roundWidth;
        private int roundHeight;

        private long m_LastFrameRecievedTick;

        private int m_framesWrittedToVideoCount;
        private int m_fps;
        /// <summary>
        /// Set from the wave-in stop event; a non-null value sends ProduceTheVideo down the failure
        /// path.
        /// </summary>
        Exception m_waveException;
        private bool isProducing;
        private bool m_cancelProduction;
        private int position;
        #endregion
        /// <summary>
        /// Stops the capture and the stopwatch, then runs production at once only if the capture
        /// has already finished.
        /// </summary>
        private void OnRecordingStopped(object sender, StoppedEventArgs args)
        {
            m_waveException = args.Exception;
            audioIsProcessing = false;
            stopWatch.Stop();
            if (screenCaptureStream != null)
            {
                screenCaptureStream.SignalToStop();
            }
            if (!videoIsProcessing)
                ProduceTheVideo();
        }
        /// <summary>
        /// Without audio, production starts here; with audio, it starts here only if the wave-in
        /// has already stopped.
        /// </summary>
        private void ScreenCaptureStream_PlayingFinished(object sender, ReasonToFinishPlaying reason)
        {
            videoIsProcessing = false;
            if (CanAudioRecord)
            {
                if (!audioIsProcessing)
                {
                    ProduceTheVideo();
                }
            }
            else
            {
                ProduceTheVideo();
            }
        }

        /// <summary>
        /// Reports 0 while Produce runs, so players see no frames then.
        /// </summary>
        public int FramesCount
        {
            get
            {
                if (isProducing)
                    return 0;
                return frames.Count;
            }
        }

        public int Position { get { return position; } }

        public int Fps { get { return m_fps; } }

        /// <summary>
        /// True when the next step would pass the last frame; with 100 frames, position 99 is the
        /// end.
        /// </summary>
        public bool EndOfSource { get { return position + 1 >= frames.Count; } }

        /// <summary>
        /// A negative index or a running production gives null instead of a frame.
        /// </summary>
        public Bitmap this[int i]
        {
            get
            {
                if (i <= -1)
                    return null;
                if (isProducing)
                    return null;
                return this.GetFrame(i);
            }
        }
        /// <summary>
        /// Reads the reader's next frame in sequence, so the frame returned follows the reader's
        /// own position, which Seek moves.
        /// </summary>
        public Bitmap GetNextFrame()
        {
            if (isProducing)
                return null;
            if (!EndOfSource)
            {
                position++;
                return this.FramesReader.ReadVideoFrame();
            }
            return null;
        }

        public Bitmap GetFrame(int i)
        {
            if (isProducing)
                return null;
            // Rebuilds the frame from FramesReader through the stored SingleFrame entry; an index
            // outside the list throws.
            return frames[i].RestoreFrame(this.FramesReader);
        }

        /// <summary>
        /// Only the counter returns to zero; FramesReader is not sought here, while Seek moves
        /// both.
        /// </summary>
        public void Reset()
        {
            if (isProducing)
                return;
            position = 0;
        }
        public void Seek(int i)
        {
            if (isProducing)
                return;
            position = i;
            this.FramesReader.Seek(i);
        }
        public byte[] AudioData { get { return Audio; } }
    }
}
