/*
 * Slides and resizes a Form between two points at once. It shrinks the form to zero size when
 * hiding, or grows it from zero to its current size when showing. The constructor fixes start and
 * end values for height, width, top and left. Each UpdateValue step writes all four straight to
 * the form and stops once _CurTick reaches Duration.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Common.Animation
{
    public class ShowHideFormAnimation : AnimationObject
    {
        private Form _form;
        private int _oldTop;
        private int _oldLeft;
        private int _oldWidth;
        private int _oldHeight;

        private int _newTop;
        private int _newLeft;
        private int _newWidth;
        private int _newHeight;
        public ShowHideFormAnimation(Form form, IAnimatedControl control, string propertyName, int duration, Point startPoint,
            Point secondPoint, int toValue, bool hide, DelegateOnStopAnimationCallBack onAnimationEndedCallBack)
            : base(control, propertyName, duration, toValue, onAnimationEndedCallBack)
        {
            _form = form;
            if (!hide)
            {
                //if showing, will be from destination to original, reverse the two points
                Point temp = startPoint;
                startPoint = secondPoint;
                secondPoint = temp;
            }
            _oldHeight = hide ? _form.Height : 0;
            _oldWidth = hide ? _form.Width : 0;
            _oldTop = startPoint.Y;
            _oldLeft = startPoint.X;

            // The target size when showing is the form's size at construction time, so a later
            // resize of the form is not picked up.
            _newHeight = hide ? 0 : _form.Height;
            _newWidth = hide ? 0 : _form.Width;
            _newTop = secondPoint.Y;
            _newLeft = secondPoint.X;
        }

        public override void UpdateValue()
        {
            _form.Height = GetUpdatedValue(_oldHeight, _newHeight);
            _form.Width = GetUpdatedValue(_oldWidth, _newWidth);
            _form.Top = GetUpdatedValue(_oldTop, _newTop);
            _form.Left = GetUpdatedValue(_oldLeft, _newLeft);
            // The end check runs before the tick advances, so the frame for tick == Duration is
            // applied before StopAnimation is called; with Duration 200, frames fall at 0, 50,
            // 100, 150 and 200.
            UpdateAnimationState();
            _CurTick+=50;
        }
        private int GetUpdatedValue(int initialValue,int finalValue)
        {
            bool increase = initialValue < finalValue;
            int min = Math.Min(initialValue, finalValue);
            int absValue = Math.Abs(finalValue - initialValue);
            int currentValue = (int)GetCurrentValue(_CurTick, min, absValue, Duration);
            // This uses the same mirroring as NumericAnimationObject: hiding from height 300 to 0
            // with a computed 100 gives 300 + 0 - 100 = 200.
            if (!increase)
                currentValue = initialValue + finalValue - currentValue;
            return currentValue;
        }
        protected override void OnStartAnimation()
        {
        }
        protected override void OnStopAnimation()
        {
        }
        /// <summary>
        /// Do when animation step is finished
        /// </summary>
        protected void UpdateAnimationState()
        {
            if (_CurTick >= Duration)
            {
                StopAnimation();
            }
        }
    }
}
