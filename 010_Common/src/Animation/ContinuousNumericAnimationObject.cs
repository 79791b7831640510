using System.Linq;

namespace Common.Animation
{
    /// <summary>
    /// Used for continuous repeatition from startValue to stopValue and from stopValue to startValue
    /// in infinite loop, helps to build blinking, flashing components
    /// </summary>
    public class ContinuousNumericAnimationObject : NumericAnimationObject
    {
        public ContinuousNumericAnimationObject(IAnimatedControl control, string propertyName, int duration, int toValue, DelegateOnStopAnimationCallBack callBack)
            : base(control,propertyName,duration,toValue,callBack)
        {

        }
        protected override void OnStartAnimation()
        {
        }
        protected override void OnStopAnimation()
        {
        }
        //always continue the animation
        protected override bool BeforeUpdateAnimationState(int currentValue)
        {
            return true;
        }
        /// <summary>
        /// Endless loop: at the end of the duration the tick returns to 0 and the same From-to-To
        /// run plays again, with no reversal.
        /// </summary>
        protected override void UpdateAnimationState()
        {
            if (_CurTick >= Duration)
            {
                _CurTick = 0;
                return;
            }
            _CurTick += 50;
        }
    
    }
}
