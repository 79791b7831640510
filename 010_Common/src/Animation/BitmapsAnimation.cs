using System;
using System.Drawing;
using System.Windows.Forms;

namespace Common.Animation
{
    /// <summary>
    /// Paints a change from one bitmap to another on a parent control. While it runs the parent
    /// hands its painting to this object (IPainter); Introp goes from 0 to 1 over Duration.
    /// </summary>
    public abstract class BitmapsAnimation : IPainter
    {
        public delegate void DelegateAnimationEnded(BitmapsAnimation animation);

        public event DelegateAnimationEnded AnimationEnded;

        private readonly Control _parent;
        private Timer _timer;
        private int _curTick;

        public Bitmap FirstBitmap { get; private set; }
        public Bitmap SecondBitmap { get; private set; }
        public object Tag { get; set; }
        public int Duration { get; set; }

        /// <summary>
        /// The share of the change played so far, from 0 to 1.
        /// </summary>
        public float Introp { get; private set; }

        protected BitmapsAnimation(Control parent, Bitmap firstBitmap, Bitmap secondBitmap)
        {
            _parent = parent;
            FirstBitmap = firstBitmap;
            SecondBitmap = secondBitmap;
            Duration = 250;
        }

        protected abstract void Paint(PaintEventArgs e);

        public void DoPaintMe(PaintEventArgs e)
        {
            Paint(e);
        }

        public void StartAnimation()
        {
            _curTick = 0;
            Introp = 0;
            _timer = new Timer();
            _timer.Interval = 25;
            _timer.Tick += OnTimerTick;
            _timer.Start();
        }

        /// <summary>
        /// Stops a running animation and frees its timer and its two bitmaps.
        /// </summary>
        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
            if (FirstBitmap != null)
                FirstBitmap.Dispose();
            if (SecondBitmap != null)
                SecondBitmap.Dispose();
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            _curTick += _timer.Interval;
            Introp = Math.Min(1f, (float)_curTick / Duration);
            _parent.Invalidate();
            if (Introp < 1f)
                return;
            _timer.Stop();
            _timer.Dispose();
            if (AnimationEnded != null)
                AnimationEnded(this);
            _parent.Invalidate();
        }
    }
}
