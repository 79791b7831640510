/*
 * Animates one integer property of an IAnimatedControl from FromValue to ToValue, one step per
 * UpdateValue call, with _CurTick advancing 50 per step. UpdateValue works out the value for the
 * current tick and pushes it through UpdateProperty, then asks BeforeUpdateAnimationState whether
 * to advance. Subclasses override these two hooks to loop, reverse or pause.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Common.Animation
{
    public class NumericAnimationObject : AnimationObject
    {
        public NumericAnimationObject(IAnimatedControl control, string propertyName, int duration, int toValue, DelegateOnStopAnimationCallBack callBack)
            : base(control, propertyName, duration, toValue, callBack)
        {

        }

        /// <summary>An animation with nothing to call when it stops.</summary>
        public NumericAnimationObject(IAnimatedControl control, string propertyName, int duration, int toValue)
            : this(control, propertyName, duration, toValue, null)
        {
        }
        public override void UpdateValue()
        {
            bool increase = FromValue < ToValue;
            int min = Math.Min(FromValue, ToValue);
            int absValue = Math.Abs(ToValue - FromValue);
            int currentValue = (int)GetCurrentValue(_CurTick, min, absValue, Duration);
            // GetCurrentValue is always fed the lower bound, so a falling animation mirrors its
            // result: with FromValue 100, ToValue 20 and a result of 30, 100 + 20 - 30 gives 90,
            // the same distance from the start.
            if (!increase)
                currentValue = FromValue + ToValue - currentValue;
            if (Control.IsHandleCreated)
                UpdateProperty(currentValue);
            // A false answer leaves _CurTick unchanged, so the same value is computed again on the
            // next call.
            if (!BeforeUpdateAnimationState(currentValue))
                return;
            UpdateAnimationState();

        }
        protected void UpdateProperty(int currentValue)
        {
            if (PreviousValue == currentValue)
                return;
            PreviousValue = currentValue;
            Control.SetAnimatedPropertyValue(PropertyName, currentValue);
        }
        //Don't do anything
        protected override void OnStartAnimation()
        {
        }
        //Don't do anything
        protected override void OnStopAnimation()
        {
        }
        /// <summary>
        /// If animation should be continued
        /// </summary>
        protected virtual bool BeforeUpdateAnimationState(int currentValue)
        {
            return true;
        }
        /// <summary>
        /// Do when animation step is finished
        /// </summary>
        protected virtual void UpdateAnimationState()
        {
            _CurTick += 50;
            // With Duration 200, the property is set at ticks 0 through 200 (five steps), and the
            // step that moves the tick to 250 stops the animation.
            if (_CurTick > Duration)
            {
                StopAnimation();
            }
        }
    }
}
