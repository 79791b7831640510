/*
 * Drives a numeric property from its start value to ToValue over and over, holding it at the start
 * value for PauseDuration milliseconds before each run. A stopwatch started in OnStartAnimation
 * and restarted at each wrap gates the tick. Until the stopwatch passes PauseDuration,
 * BeforeUpdateAnimationState returns false, so NumericAnimationObject.UpdateValue keeps setting
 * the property but skips UpdateAnimationState, and _CurTick stays put.
 */
using System.Linq;
using System.Diagnostics;

namespace Common.Animation
{
    /// <summary>
    /// Repeats animation from the initial value to the final value, pausing for PauseDuration before each run,
    /// in infinite loop
    /// </summary>
    public class ContinuousPlayPauseNumericAnimationObject: NumericAnimationObject
    {
        /// <summary>
        /// Duration in milliseconds
        /// </summary>
        public int PauseDuration;
        private Stopwatch _stopwatch;

        public ContinuousPlayPauseNumericAnimationObject( IAnimatedControl control, string propertyName, int duration, int toValue, DelegateOnStopAnimationCallBack callBack, int pauseDuration)
            : base(control, propertyName, duration, toValue, callBack)
        {
            PauseDuration = pauseDuration;
            _stopwatch = new Stopwatch();
        }
        protected override bool BeforeUpdateAnimationState(int currentValue)
        {
            bool shouldPause = _stopwatch.ElapsedMilliseconds > PauseDuration;
            return shouldPause;
        }
        protected override void UpdateAnimationState()
        {
            // Once a run reaches Duration, the tick rewinds to 0 and the stopwatch restarts for
            // the next pause; nothing here calls StopAnimation, so the looping has to be ended
            // from outside.
            if (_CurTick >= Duration)
            {
                _CurTick = 0;
                _stopwatch.Reset();
                _stopwatch.Start();
                return;
            }
            _CurTick += 50;
        }
        protected override void OnStartAnimation()
        {
            _stopwatch.Reset();
            _stopwatch.Start();
        }
        protected override void OnStopAnimation()
        {
        }
    }
}
