using System.Linq;

namespace Common.Animation
{
    /// <summary>
    /// Goes in one direction from initial value to final value
    /// and goes back from final value to initial value once
    /// Play - Reverse
    /// </summary>
    public class PlayReverseNumericAnimationObject : NumericAnimationObject
    {
        /// <summary>
        /// Indicates if animation first time starting
        /// </summary>
        private bool _firstTime;
        /// <summary>
        /// The initial value before animation starts, also that value will be applied at the end of animation
        /// </summary>
        private int _initialValue;
        /// <summary>
        /// How many times to reverse animation
        /// </summary>
        private int _numOfLoops;
        /// <summary>
        /// Current loop number of animation against _numOfLoops
        /// </summary>
        private int _curLoopNum;

        public PlayReverseNumericAnimationObject(IAnimatedControl control, string propertyName,
             int duration, int toValue, DelegateOnStopAnimationCallBack callBack, int numOfLoops = 1)
            : base(control, propertyName, duration, toValue, callBack)
        {
            _numOfLoops = numOfLoops;

        }
        protected override bool BeforeUpdateAnimationState(int currentValue)
        {
            return true;
        }
        protected override void UpdateAnimationState()
        {
            if (_CurTick >= Duration)
            {
                //reverse value of _fromValue, _toValue
                if (!_firstTime || _numOfLoops>_curLoopNum)
                {
                    _firstTime = !_firstTime;
                    int backup = FromValue;
                    int reverseBackup = ToValue;
                    //if _toValue does not equal to the previous value
                    //then it has been already set, so revert it back to the _fromValue
                    ToValue = ToValue == reverseBackup ? backup : reverseBackup;
                    //if _fromValue does not equal to the previous value
                    //then it has been already set, so revert it back to the _toValue
                    FromValue = FromValue == reverseBackup ? backup : reverseBackup;
                    _CurTick = 0;
                    _curLoopNum++;
                    return;
                }
                StopAnimation();
                return;
            }
            _CurTick += 50;
        }

        protected override void OnStartAnimation()
        {
            // The starting value is also the final value, applied on stop through UpdateProperty.
            _initialValue = FromValue;
        }

        protected override void OnStopAnimation()
        {
            // UpdateProperty is skipped when the value matches the last one drawn, so a finished
            // back run does not write again.
            if (Control.IsHandleCreated)
                UpdateProperty(_initialValue);
        }
    }
}
