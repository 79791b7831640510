using System;

namespace Common.Animation
{
    /// <summary>
    /// Called once when an animation stops.
    /// </summary>
    public delegate void DelegateOnStopAnimationCallBack();

    /// <summary>
    /// One animated int property of a control (a number or a color as ARGB). Each frame stands for
    /// 50 ms: the animation service calls UpdateValue once per frame while IsRunning is true.
    /// </summary>
    public abstract class AnimationObject
    {
        /// <summary>
        /// Milliseconds played so far in the current run.
        /// </summary>
        protected int _CurTick;
        private DelegateOnStopAnimationCallBack _callBack;

        public IAnimatedControl Control { get; private set; }
        public string PropertyName { get; private set; }
        public int Duration { get; set; }
        public int FromValue { get; set; }
        public int ToValue { get; set; }
        public bool IsRunning { get; private set; }

        /// <summary>
        /// The value written last, so an unchanged frame is not written again.
        /// </summary>
        protected int PreviousValue { get; set; }

        protected AnimationObject(IAnimatedControl control, string propertyName, int duration, int toValue, DelegateOnStopAnimationCallBack callBack)
        {
            Control = control;
            PropertyName = propertyName;
            Duration = duration;
            ToValue = toValue;
            _callBack = callBack;
        }

        public abstract void UpdateValue();

        protected abstract void OnStartAnimation();

        protected abstract void OnStopAnimation();

        /// <summary>
        /// Starts from the property's current value.
        /// </summary>
        public void StartAnimation()
        {
            if (Control != null)
                FromValue = Control.GetAnimatedPropertyValue(PropertyName);
            PreviousValue = FromValue;
            _CurTick = 0;
            IsRunning = true;
            OnStartAnimation();
        }

        public void StopAnimation()
        {
            if (!IsRunning)
                return;
            IsRunning = false;
            OnStopAnimation();
            if (_callBack != null)
                _callBack();
        }

        /// <summary>
        /// Linear position at tick: start at tick 0, start + change at duration and after.
        /// </summary>
        /// <summary>
        /// Stops the animation; the animation service drops it on its next tick.
        /// </summary>
        public void Dispose()
        {
            StopAnimation();
        }

        protected double GetCurrentValue(int tick, int start, int change, int duration)
        {
            if (duration <= 0 || tick >= duration)
                return start + change;
            return start + (double)change * Math.Max(tick, 0) / duration;
        }
    }
}
