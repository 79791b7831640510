using System;
using System.Linq;
using System.Diagnostics;

namespace Common.Animation
{
    /// <summary>
    /// Go from an initial value to a final value then pause for a specific period of time
    /// finally resume in back direction, from final value to initial value
    /// </summary>
    public class PlayPauseReverseNumericalAnimationObject: PlayReverseNumericAnimationObject
    {
        private Stopwatch stopwatch;
        /// <summary>
        /// Duration in milliseconds
        /// </summary>
        public int PauseDuration;
        /// <summary>
        /// The value at which the animation pauses
        /// </summary>
        private int _pausePosition;
        /// <summary>
        /// The value drawn on the previous frame that moved the animation forward
        /// </summary>
        private int? _lastValue;
        public PlayPauseReverseNumericalAnimationObject(IAnimatedControl control, string propertyName,
            int duration, int toValue, DelegateOnStopAnimationCallBack callBack,
          int pauseDuration, int pausePosition, int numOfLoops=1)
            : base(control, propertyName, duration, toValue, callBack, numOfLoops)
        {
            PauseDuration = pauseDuration;
            _pausePosition = pausePosition;
            stopwatch = new Stopwatch();
                   

        }
        public override void UpdateValue()
        {
            bool increase = FromValue < ToValue;
            int min = Math.Min(FromValue, ToValue);
            int absValue = Math.Abs(ToValue - FromValue);
            int currentValue = (int)GetCurrentValue(_CurTick, min, absValue, Duration);
            if (!increase)
                currentValue = FromValue + ToValue - currentValue;
            if (Control.IsHandleCreated)
                UpdateProperty(currentValue);
            // The pause begins on a frame at _pausePosition, or on the first frame past it since the
            // previous frame, so a position skipped by a 50 ms step still pauses.
            bool reachedPause = currentValue == _pausePosition || (_lastValue.HasValue &&
                Math.Sign(currentValue - _pausePosition) * Math.Sign(_lastValue.Value - _pausePosition) < 0);
            if (reachedPause && stopwatch.ElapsedMilliseconds < PauseDuration)
            {
                // The stopwatch starts on the first frame at the pause position, and the same
                // value is redrawn until PauseDuration has elapsed.
                if (stopwatch.ElapsedMilliseconds == 0)
                    stopwatch.Start();
                return;
            }
           
            // Resetting here means the next visit to the pause position will pause again, for
            // example on the reverse leg.
            stopwatch.Stop();
            stopwatch.Reset();
            _lastValue = currentValue;
             UpdateAnimationState();
        }

    }
}
