/*
 * Plays a recorded video source inside a self-painted WinForms control, with optional synchronised
 * audio and an overlay made of a header, a play/pause circle and a seekable track bar. A
 * FileVideoSource built from the IVideoPlayerSource raises NewFrame and PlayingFinished, whose
 * handlers store the frame and queue repaints on the UI thread through InvokeOnUi, and OnPaint
 * draws whatever Frame holds. Audio is an NAudio chain built on the first Play from the source's
 * raw audio bytes, and every seek moves the video frame and the audio time by the same fraction.
 * Mouse handlers hit-test against playRect and trackBarRect, which are updated only while
 * painting, so the controls react where they were last drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Windows.Forms;
using Common;
using TickerChartLive.Recorder.VideoPlayer;
using static ObtaRia.Main;
using TickerChartMedia.Video;

using NAudio.Wave;
namespace TickerChartLive.Views.Controls.Recorder
{
    public class SurfacePlayerControl : UserControl
    {
        /// <summary>
        /// Supplies the frame count, frame rate, indexed frames and raw audio bytes with their
        /// WaveFormat; it is also wrapped by m_playbackSource.
        /// </summary>
        private IVideoPlayerSource _source;
        public event PaintEventHandler ExtraPaint;
        public bool MouseOver = false;
        public Image Frame { get; set; }
        public Rectangle FrameRect { get; private set; }
        public int FrameRate { get; set; }
        public bool EnableControls { get; set; }
        public bool ShowTrackBar { get; set; }

        /// <summary>
        /// NAudio chain created together in Play: raw bytes stream into a WaveChannel32 that feeds
        /// a WaveOutEvent; all three stay null when the source has no audio, and Dispose closes
        /// them.
        /// </summary>
        private WaveStream _waveStream;
        private WaveChannel32 _waveProvider;
        private WaveOutEvent _wavePlayer;

        /// <summary>
        /// Set at the start of Dispose so InvokeOnUi stops queuing work for frame callbacks that
        /// arrive once disposal has begun.
        /// </summary>
        private bool _stopping = false;
        /// <summary>
        /// Set when the playback source reports it finished, so Playing reads false even while the
        /// source still counts as running; Play clears it.
        /// </summary>
        private bool _endReached = false;

        private System.IO.BinaryReader _reader;
        public System.IO.BinaryReader Reader
        {
            get { return _reader; }
            set
            {
                _reader = value;
            }
        }

        private UpperControlsDrawerControl _upperControlsDrawer;
        public UpperControlsDrawerControl HeaderDrawer { get { return _upperControlsDrawer; } }
        private bool _canPlay;
        private Pen _borderPen;
        private long _mouseMoveTime;

        public bool CanPlay
        {
            get { return _canPlay; }
            set { _canPlay = value; }
        }

        private FileVideoSource m_playbackSource;

        /// <summary>
        /// Reset and restarted on every seek and stopped by Stop.
        /// </summary>
        private Stopwatch watch = new Stopwatch();
        /// <summary>
        /// True only between a mouse-down inside trackBarRect and the next mouse-up or mouse-down;
        /// while set, dragging seeks and DrawTrackBar draws the knob.
        /// </summary>
        private bool MouseDownOnTrackBar = false;
        /// <summary>
        /// Last frame received, handed to DisposeWorker when the next one arrives.
        /// </summary>
        private Image previousFrame = null;

        /// <summary>
        /// Both keep the bounds from their last drawing, and playRect stays empty until the
        /// controls are first painted, so clicks before then hit nothing.
        /// </summary>
        private Rectangle playRect = Rectangle.Empty;
        private Rectangle trackBarRect;
        private string _elapsedTime = string.Empty;
        private Rectangle _remainingBarRect;
        private Size _fitToSize;

        public SurfacePlayerControl(IVideoPlayerSource source)
        {
            // Double-buffered user painting avoids flicker on each frame, and
            // SupportsTransparentBackColor is what lets BackColor be set to Transparent below.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            _upperControlsDrawer = new UpperControlsDrawerControl(this);
            _upperControlsDrawer.Height = 30;
            BackColor = Color.Transparent;
            FrameRate = 25;
            EnableControls = true;
            ShowTrackBar = true;

            _source = source;
            FitToSize = Size.Empty;
            CanPlay = true;

            _borderPen = new Pen(CurrentTheme.BorderColor, 2.0f);
            // Both handlers route UI work through InvokeOnUi, so they can be raised from any
            // thread.
            m_playbackSource = new FileVideoSource(source);
            m_playbackSource.NewFrame += PlaybackSourceOnNewFrame;
            m_playbackSource.PlayingFinished += PlaybackSourceOnPlayingFinished;
        }

        public bool Playing
        {
            get
            {
                // The end flag wins over IsRunning, so a finished clip counts as stopped and the
                // next click on the circle calls Play.
                if (m_playbackSource.IsRunning) return !_endReached;
                return false;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Stored for OnPaint, which keeps the track bar visible for 10000 ms after the last
            // move.
            _mouseMoveTime = Environment.TickCount;
            MouseOver = this.ClientRectangle.Contains(e.Location);
            if (MouseOver && e.Button == MouseButtons.Left)
            {
                if (MouseDownOnTrackBar)
                {
                    // p is the pointer's offset from the bar's left edge as a fraction of its
                    // width; e.g. a bar at X 20 and width 400 with the pointer at X 120 gives
                    // 100/400 = 0.25, and pointers past either end give fractions outside 0..1.
                    double p = trackBarRect.Width - ((trackBarRect.X + trackBarRect.Width) - e.X);
                    p = p / trackBarRect.Width;
                    SeekProgress(p);

                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            _stopping = true;
            // Stop runs before the audio chain is torn down; _waveProvider and _wavePlayer are
            // built together with _waveStream, so one null check covers all three.
            Stop();
            if (_waveStream != null)
            {
                _waveStream.Close();
                _waveProvider.Close();
                _wavePlayer.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // A press anywhere outside the bar clears the drag state.
            MouseDownOnTrackBar = false;
            if (trackBarRect.Contains(e.Location))
            {
                MouseDownOnTrackBar = true;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseDownOnTrackBar = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseOver = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // A click on the circle toggles playback and a click on the bar jumps to that fraction
            // with the same arithmetic as OnMouseMove; both need EnableControls.
            if (!CanPlay) return;
            if (playRect.Contains(e.Location) && EnableControls)
            {
                if (Playing)
                {
                    Stop();
                    return;
                }
                else Play();

            }
            else if(trackBarRect.Contains(e.Location) && EnableControls)
            {
                double p = trackBarRect.Width - ((trackBarRect.X + trackBarRect.Width) - e.X);
                p = p / trackBarRect.Width;
                SeekProgress(p);
            }
        }

        private void SeekAudio()
        {
            // Moves only the audio to the video's current fraction, e.g. frame 250 of 1000 puts
            // the audio at 25% of its total time.
            double progress = m_playbackSource.Position / (double)_source.FramesCount;
            SeekProgress(progress, true);
        }

        /// <summary>
        /// The frame index is truncated from FramesCount * xprogress, e.g. 0.25 of 1000 frames is
        /// frame 250; an index outside 0..FramesCount-1 (a fraction of 1.0 gives 1000) leaves the
        /// video position unchanged. The audio time is the same fraction of the WaveChannel32's
        /// TotalTime, in ticks.
        /// </summary>
        private void SeekProgress(double xprogress, bool seekAudioOnly = false)
        {
            if (!seekAudioOnly)
            {
                int newFrameIndex = (int)(_source.FramesCount * xprogress);
                if (newFrameIndex < _source.FramesCount && newFrameIndex > -1)
                    m_playbackSource.Position = newFrameIndex;
            }
            if (_wavePlayer != null)
            {
                double newPosition = _waveProvider.TotalTime.Ticks * xprogress;
                _waveProvider.CurrentTime = new TimeSpan((long)newPosition);
            }
            watch.Reset();
            watch.Start();
        }

        public void Play()
        {
            if (!CanPlay)
                return;
            _endReached = false;
            // The audio chain is built once, on the first Play, and only when the source carries
            // non-empty audio bytes; later calls reuse it.
            if (_wavePlayer == null && _source != null && _source.AudioData != null && _source.AudioData.Length > 0)
            {
                _waveStream = new RawSourceWaveStream(new System.IO.MemoryStream(_source.AudioData), _source.WaveFormat);
                _waveProvider = new WaveChannel32(_waveStream);
                _wavePlayer = new WaveOutEvent();
                _wavePlayer.Init(_waveProvider);
            }
            m_playbackSource.Start();
            if (_wavePlayer != null)
            {
                // After a seek or a resume the video may be past frame 0, so the audio is moved to
                // the matching fraction before it starts.
                if (m_playbackSource.Position > 0)
                    SeekAudio();
                _wavePlayer.Play();
            }
            // Synchronous repaint so the circle switches from arrow to pause bars at once.
            this.Refresh();
        }

        public void Stop()
        {
            // Does nothing when already stopped or finished.
            if (!Playing) return;
            watch.Stop();
            if (Playing) m_playbackSource.SignalToStop();

            if (_wavePlayer != null) _wavePlayer.Stop();
            // When the video stopped at or past its last frame, the audio is rewound to zero.
            if(_waveProvider != null && m_playbackSource.Position >= _source.FramesCount)
            {
                _waveProvider.CurrentTime = new TimeSpan(0);
            }
            this.Refresh();
        }

        public long ElapsedMs(int frameIndex)
        {
            // Milliseconds derived from the duration; e.g. 1500 frames at 25 fps gives totalMs
            // 60000, and Position 750 gives 750/1500 * 60000 = 30000.
            var totalMs = (_source.FramesCount / (double)_source.Fps) * 1000;
            return (long)(((double)m_playbackSource.Position / _source.FramesCount) * totalMs);
        }

        private void PlaybackSourceOnPlayingFinished(object sender, ReasonToFinishPlaying reason)
        {
            // Set before the queued UI work so Playing reads false right away; the audio is then
            // stopped and rewound on the UI thread.
            _endReached = true;
            InvokeOnUi(() =>
            {
                if (_waveProvider != null)
                {
                    _wavePlayer.Stop();
                    _waveProvider.CurrentTime = TimeSpan.FromMilliseconds(0);
                }
                Invalidate();
            });
        }

        private void PlaybackSourceOnNewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            // Frame is replaced at once; only the repaint is queued on the UI thread.
            Frame = eventArgs.Frame;
            InvokeOnUi(() =>
            {
                Invalidate();
            });
            // The frame just replaced goes to DisposeWorker, except while Position is 0; the new
            // Frame is kept because OnPaint may still draw it.
            if(previousFrame != null && m_playbackSource.Position > 0)
            {
                DisposeWorker.Instance.AddImage(previousFrame);
            }
            previousFrame = Frame;
        }

        /// <summary>
        /// When non-empty, frames are scaled to this size; when empty they keep their own size, and
        /// either way they are centred.
        /// </summary>
        public Size FitToSize { get => _fitToSize; set => _fitToSize = value; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = null;
            if (CanPlay)
            {
                // When stopped with nothing received yet, the source's first frame is cached into
                // Frame so an idle player still shows a picture.
                if (!Playing && _source != null && _source.FramesCount > 0)
                {
                    image = Frame == null ? _source[0] : Frame;
                    if (Frame == null) Frame = image;
                }
                else
                {
                    image = Frame;
                }
            }
            else
            {
                image = Frame;
            }

            image = Frame;
            if (image != null)
            {
                if (!FitToSize.IsEmpty)
                {
                    // Centred in the control: e.g. a 640x480 control with a 320x240 size gives
                    // FrameRect (160, 120, 320, 240).
                    FrameRect = new Rectangle((this.Width / 2 - FitToSize.Width / 2), this.Height / 2 - FitToSize.Height / 2, FitToSize.Width, FitToSize.Height);
                }
                else
                {
                    FrameRect = new Rectangle((this.Width / 2 - image.Width / 2), (this.Height / 2 - image.Height / 2), image.Width, image.Height);
                }
                e.Graphics.DrawImage(image, FrameRect, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
                // Shrunk by one pixel so the right and bottom border edges fall inside FrameRect.
                e.Graphics.DrawRectangle(_borderPen, new Rectangle(FrameRect.X, FrameRect.Y, FrameRect.Width - 1, FrameRect.Height - 1));

                if (EnableControls)
                {
                    e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                    // Header and play/pause circle show while hovered or whenever stopped; the
                    // circle is 100x100 centred on FrameRect, and playRect is refreshed here for
                    // OnMouseClick.
                    if (MouseOver || !Playing)
                    {
                        _upperControlsDrawer.Draw(e.Graphics, this.ClientRectangle);
                        Size playControlSizes = new Size(100, 100);

                        playRect = new Rectangle(new Point(((FrameRect.X + FrameRect.Width / 2) - (playControlSizes.Width / 2)), (FrameRect.Y + FrameRect.Height / 2) - (playControlSizes.Height / 2)), playControlSizes);
                        using (Pen playControls = new Pen(CurrentTheme.VideoPlayerControlsColor, 5.0f))
                        {
                            e.Graphics.DrawEllipse(playControls, playRect);
                        }
                        if (Playing) DrawDoubleLines(e.Graphics, playRect);
                        else DrawArrow(e.Graphics, playRect);
                    }

                    // The track bar shows only while playing, and only while hovered or within
                    // 10000 ms of the last mouse move.
                    if ((MouseOver || Math.Abs(Environment.TickCount - _mouseMoveTime) < 10000) && Playing)
                    {
                        DrawTrackBar(e.Graphics);
                    }
                }
            }
            else
            {
                // With no frame, only a ForeColor outline of the whole control is drawn.
                using (Pen border = new Pen(this.ForeColor))
                {
                    e.Graphics.DrawRectangle(border, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
                }
            }
            // ExtraPaint runs last so subscribers draw on top of the frame and controls.
            if (ExtraPaint != null) ExtraPaint(this, e);
        }

        /// <summary>
        /// Play triangle with corners at fixed fractions of the circle; for a 100x100 circle at the
        /// origin they are (30,20), (30,80) and (80,50).
        /// </summary>
        private void DrawArrow(Graphics g, Rectangle circleRect)
        {
            using (SolidBrush pointerBrush = new SolidBrush(CurrentTheme.VideoPlayerControlsColor))
            {
                g.FillPolygon(pointerBrush, new PointF[]
                   {
                            new PointF(circleRect.X + circleRect.Width * 0.3f, circleRect.Y + circleRect.Height * 0.2f),
                            new PointF(circleRect.X + circleRect.Width * 0.3f, circleRect.Y + circleRect.Height * 0.8f),
                            new PointF(circleRect.X + circleRect.Width * 0.8f, circleRect.Y + circleRect.Height * 0.5f)
                   });
            }
        }

        /// <summary>
        /// Tints FrameRect with a path gradient that is transparent at the centre and a faint
        /// alpha-20 control colour at the edges, then draws two pause bars, each 20% of the circle
        /// wide and 60% high, with a 10% gap either side of the centre; for a 100x100 circle they
        /// start at x 20 and 60, y 20, size 20x60.
        /// </summary>
        private void DrawDoubleLines(Graphics g, Rectangle circleRect)
        {
            using (GraphicsPath b = new GraphicsPath())
            {

                b.AddRectangle(FrameRect);

                using (PathGradientBrush m_pthGrBrush = new PathGradientBrush(b))
                {

                    m_pthGrBrush.CenterColor = System.Drawing.Color.Transparent;
                    Color[] colors = { Color.FromArgb(20, CurrentTheme.VideoPlayerControlsColor) };
                    m_pthGrBrush.SurroundColors = colors;
                    g.FillRectangle(m_pthGrBrush, FrameRect);
                    SizeF lineSizes = new SizeF(circleRect.Width * 0.2f, circleRect.Height * 0.6f);

                    float breakLength = circleRect.Width * 0.1f;

                    RectangleF line1 = new RectangleF(new PointF( circleRect.X + circleRect.Width/2 - lineSizes.Width - breakLength,  circleRect.Y + circleRect.Height / 2 - lineSizes.Height / 2), lineSizes);
                    RectangleF line2 = new RectangleF(new PointF(circleRect.X + circleRect.Width / 2 + breakLength, circleRect.Y + circleRect.Height / 2 - lineSizes.Height / 2), lineSizes);
                    using (Brush lineBrush = new SolidBrush(CurrentTheme.VideoPlayerControlsColor))
                    {
                        g.FillRectangle(lineBrush, line1);
                        g.FillRectangle(lineBrush, line2);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the progress bar, a knob while dragging, and the elapsed time to the bar's right.
        /// </summary>
        private void DrawTrackBar(Graphics g)
        {

            Rectangle playerRect = this.ClientRectangle;
            double progress = (m_playbackSource.Position / (double)_source.FramesCount);
            int paddingSize = 40;
            int height = 12;
            int padding = 2;
            // The bar sits 20 px in from the left and 40 px up from the bottom, 80 px narrower
            // than the client area, e.g. a 640x480 client gives (20, 440, 560, 12). The fill is
            // inset 2 px with width floor(560 * progress) capped at 556, so progress 0.5 fills 280
            // px.
            trackBarRect = new Rectangle(playerRect.X+ paddingSize/2, playerRect.Y + playerRect.Height - paddingSize, playerRect.Width - paddingSize*2, height);
            _remainingBarRect = new Rectangle(trackBarRect.X + padding, trackBarRect.Y+padding, Math.Min((int)Math.Floor(trackBarRect.Width*progress), trackBarRect.Width - padding*2), trackBarRect.Height - padding*2);

            using (GraphicsPath trackRoundedBar = Common.DrawingUtils.RoundedRectangle(trackBarRect, 4))
            using (GraphicsPath remainingRoundedBar = Common.DrawingUtils.RoundedRectangle(_remainingBarRect, 3))
            {
                Color emptyColor = Color.FromArgb(100, CurrentTheme.VideoPlayerProgressBarColor);

                Color trackBarColor = CurrentTheme.VideoPlayerTrackBarColor;

                Color playBarColor = Color.FromArgb(200, CurrentTheme.VideoPlayerProgressBarColor);


                using (SolidBrush emptyColorBrush = new SolidBrush(emptyColor))
                {
                    g.FillPath(emptyColorBrush, trackRoundedBar);
                }

                using (SolidBrush remainingColorBrush = new SolidBrush(playBarColor))
                {
                    g.FillPath(remainingColorBrush, remainingRoundedBar);
                }

                using (Pen trackBrush = new Pen(trackBarColor))
                {
                    g.DrawPath(trackBrush, trackRoundedBar);
                }

                // While dragging, a circle 10 px taller than the fill is centred on the fill's
                // right end.
                if (MouseDownOnTrackBar)
                {
                    Size remainingCircle = new Size(_remainingBarRect.Height+10, _remainingBarRect.Height + 10);
                    using (SolidBrush bulletBrush = new SolidBrush(playBarColor))
                    {
                        g.FillEllipse(bulletBrush, new Rectangle(_remainingBarRect.Right - remainingCircle.Width / 2, _remainingBarRect.Top + _remainingBarRect.Height / 2 - remainingCircle.Height / 2, remainingCircle.Width, remainingCircle.Height));
                    }
                    using (Pen bulletBrush = new Pen(CurrentTheme.VideoPlayerProgressBarColor, 2.0f))
                    {
                        g.DrawEllipse(bulletBrush, new Rectangle(_remainingBarRect.Right - remainingCircle.Width / 2, _remainingBarRect.Top + _remainingBarRect.Height / 2 - remainingCircle.Height / 2, remainingCircle.Width, remainingCircle.Height));
                    }
                }

                // Whole seconds split into minutes and remaining seconds, e.g. 125 s gives 2 and
                // 5, each formatted by ConversionUtils.
                long mSeconds = (this.ElapsedMs(m_playbackSource.Position)/1000);
                var minutes = mSeconds/60;
                var seconds = mSeconds - minutes*60;
                _elapsedTime = $"{ConversionUtils.ToString(minutes)}:{ConversionUtils.ToString(seconds)}";
                // The time box spans from 5 px right of the bar to 5 px before the control edge,
                // 50 px wide in the 640 px example.
                var x = trackBarRect.X + trackBarRect.Width + 5;
                var elapsedTimeRect = new RectangleF(x, trackBarRect.Y, this.Width - x - 5, trackBarRect.Height);
                using (SolidBrush elapsedTimeBackColor = new SolidBrush(Color.FromArgb(150, CurrentTheme.VideoPlayerElapsedTimeBackColor)))
                {
                    g.FillRectangle(elapsedTimeBackColor, elapsedTimeRect);
                }

                StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Center, StringAlignment.Center);
                using (SolidBrush textColor = new SolidBrush(CurrentTheme.VideoPlayerElapsedTimeTextColor))
                {
                    g.DrawString(_elapsedTime, CurrentTheme.XXSmallFont.NonResizableFont, textColor, new RectangleF(elapsedTimeRect.X, elapsedTimeRect.Y + 2, elapsedTimeRect.Width, elapsedTimeRect.Height), stringFormat);
                }
            }
        }

        /// <summary>
        /// Queues work on the UI thread without waiting; it does nothing once Dispose has begun,
        /// and exceptions from BeginInvoke, such as when the control has no handle, are swallowed
        /// rather than passed to the caller.
        /// </summary>
        public void InvokeOnUi(MethodInvoker invoker)
        {
            if (_stopping) return;
            try
            {
                BeginInvoke(invoker);
            }
            catch (Exception) {}
        }


    }
}
