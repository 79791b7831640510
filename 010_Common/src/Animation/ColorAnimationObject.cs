using System;
using System.Linq;
using System.Drawing;

namespace Common.Animation
{
    public abstract class ColorAnimationObject:AnimationObject
    {
        /// <summary>
        /// Updates animation initial state after any iteration
        /// </summary>
        protected abstract void UpdateAnimationState();
        protected ColorAnimationObject(IAnimatedControl control, string propertyName, int duration, int toValue, DelegateOnStopAnimationCallBack callBack)
            : base(control, propertyName, duration, toValue, callBack)
        {

        }
        public override void UpdateValue()
        {
            //determine if the value will increase or decrease with animation
            bool increase = FromValue < ToValue;
            int min = Math.Min(FromValue, ToValue);
            int absValue = Math.Abs(ToValue - FromValue);
            // GetCurrentValue works upward from min over absValue; for a falling animation the
            // result is mirrored. Example: From 200, To 100, raw 130 becomes 200+100-130 = 170.
            int currentColorValue = (int)GetCurrentValue(_CurTick, min, absValue, Duration);
            if (!increase)
                currentColorValue = FromValue + ToValue - currentColorValue;
            //update the color
            if (Control.IsHandleCreated)
                UpdateColor(currentColorValue);
            // Subclasses run their loop or stop logic before the tick advances, so they see the
            // tick that produced this frame.
            UpdateAnimationState();
            // Every frame stands for 50 ms, on top of any step the subclass adds itself.
            _CurTick += 50;
        }
        /// <summary>
        /// Update the color of the animated property
        /// </summary>
        protected void UpdateColor(int currentValue)
        {
            if (PreviousValue == currentValue)
                return;
            PreviousValue = currentValue;
            int totalDiff = Math.Abs(FromValue - ToValue);
            // Progress as a percentage of the distance already covered from FromValue. If
            // FromValue equals ToValue, totalDiff is zero and the progress is taken as zero.
            double changePerc = totalDiff == 0 ? 0 : ((double)FromValue - currentValue) * 100 / totalDiff;
            changePerc = Math.Abs(changePerc);
            // Values outside the From–To span are not applied to the control.
            if (changePerc > 100)
                return;
            Color c1 = Color.FromArgb(FromValue), c2 = Color.FromArgb(ToValue);
            int alpha = Interpolate(c1.A, c2.A, changePerc);
            int red = Interpolate(c1.R, c2.R, changePerc);
            int green = Interpolate(c1.G, c2.G, changePerc);
            int blue = Interpolate(c1.B, c2.B, changePerc);
            // Controls that cannot take a transparent back color always get full opacity, whatever
            // the interpolated alpha.
            if (!Control.IsControlSupportsTransparentBackColor())
                alpha = 255;
            Control.SetAnimatedPropertyValue(PropertyName, Color.FromArgb(alpha, red, green, blue).ToArgb());
        }
        /// <summary>
        /// Return the interpolated value according to the percentage,
        /// also used in color animation
        /// </summary>
        private int Interpolate(int val1, int val2, double changePerc)
        {
            // Each channel moves by the same percentage. Example: 0 to 200 at 25 percent gives 50.
            int change = (int)((val2 - val1) * (changePerc / 100));
            return val1 + change;
        }
    }
    /// <summary>
    /// Provide a continuous change between tow colors, could play in from backcolor1 to backcolor2 and then
    /// from backColor2 to backcolor1 that means one cycle
    /// </summary>
    public class ContinuousFlashing2ColorsAnimationObject : ContinuousColorAnimationObject
    {
        private int _initialValue;
        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="initialValue">The value of the property when animation stopped</param>
        public ContinuousFlashing2ColorsAnimationObject(IAnimatedControl control, string propertyName, int duration, int initialValue, int toValue, DelegateOnStopAnimationCallBack callBack, bool flashing)
            : base(control, propertyName, duration, toValue, callBack, flashing)
        {
            _initialValue = initialValue;
        }
        /// <summary>
        /// return property to initial value
        /// </summary>
        protected override void OnStopAnimation()
        {
            // When stopped, the property is set back to the value supplied by the caller, not to
            // the last frame drawn.
            if (Control.IsHandleCreated)
                Control.SetAnimatedPropertyValue(PropertyName, _initialValue);
        }

    }
}
