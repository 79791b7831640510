/*
 * Drives a time-based animation with a WinForms timer that ticks every 33 ms. Each tick turns the
 * elapsed milliseconds into a progress fraction and passes it to the handler's DrawFrame. The
 * handler is told when the animation starts and ends, and AnimationEndedEvent is raised when it
 * ends normally. Start must run before Stop, because Stop uses the timer that Start creates.
 */
using System;
using System.Windows.Forms;

namespace Common.Motion
{
    public class Animation : IDisposable
    {
        protected Timer _timer;
        protected float introp;
        protected IAnimationHandler _animationHandler;
        protected internal int duration;
        protected internal int startTime;
        protected bool loop;

        public event EventHandler AnimationEndedEvent;
        private   object          _tag;
        public    object Tag { get { return _tag; } set { _tag = value; } }

        private int _FrameDelay;
        public int FrameDelay { get { return _FrameDelay; } set { _FrameDelay = value; } }

        private int _offset;
        public int Offset { get { return _offset; } set { _offset = value; } }

        public bool IsAnimating { get; set; }

        public Animation(IAnimationHandler _animationHandler, int duration, bool loop = false)
        {
            this._animationHandler = _animationHandler;
            this.duration = duration;
            this.loop = loop;
            FrameDelay = 50;
            Offset = 0;
        }

        public void Start()
        {
            // A running animation ignores Start, so no second timer is created.
            if (IsAnimating) return;
            introp = 0;
            _timer = new Timer();
            _timer.Tick += TickPassed;
            _timer.Interval = 33;
            startTime = Environment.TickCount;
            IsAnimating = true;
            _timer.Start();
            _animationHandler.AnimationStarted(this);
        }

        public void Stop()
        {
            IsAnimating = false;
            _timer.Stop();
            _animationHandler.AnimationEnded(this);
            if (AnimationEndedEvent != null) AnimationEndedEvent(this, null);
        }

        public void Reset()
        {
            // Stops and disposes the timer without telling the handler or raising
            // AnimationEndedEvent; a later Start builds a new timer.
            IsAnimating = false;
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
            }
        }

        protected virtual void TickPassed(object sender, EventArgs e)
        {
            // Any exception from the handler's drawing is swallowed, so the timer keeps ticking.
            try
            {
                // Progress is elapsed time over duration; with a duration of 1000 and 1050 ms
                // elapsed, p is 1.05.
                var p = (float)Math.Abs(Environment.TickCount - startTime) / duration;
                // Ending needs p above 1 on two ticks: the first such tick draws a final frame at
                // 1.0001, and only the next tick stops or restarts.
                if (p > 1 && introp > 1)
                    if (loop)
                    {
                        p -= 1;
                        // Looping backdates the new start by FrameDelay milliseconds (50 by
                        // default), so the next cycle begins part-way in.
                        startTime = Environment.TickCount - FrameDelay;
                    }
                    else
                    {
                        Stop();
                        return;
                    }
                if (p > 1) p = 1.0001f;
                introp = p;
                _animationHandler.DrawFrame(p, this);
            }
            catch (Exception)
            {
            }
        }
        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
            }
            _timer = null;
        }
    }
}
