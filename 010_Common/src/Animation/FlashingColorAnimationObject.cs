namespace Common.Animation
{
    /// <summary>
    /// Background flashing
    /// </summary>
    public class FlashingColorAnimationObject : ColorAnimationObject
    {
        /// <summary>
        /// First time to start background flashing
        /// </summary>
        private bool _firstTime;
        /// <summary>
        /// Initial value of the property, at start at stop of animation
        /// </summary>
        private int _initialValue;
        private int _numOfLoops;
        private int _curLoopNum;
        public FlashingColorAnimationObject(IAnimatedControl control, string propertyName, int duration, int toValue, DelegateOnStopAnimationCallBack callBack = null,int flashingTimes=1)
            : base(control,propertyName,duration,toValue,callBack) 
        {
            _numOfLoops = flashingTimes;
        }

        protected override void UpdateAnimationState()
        {
            // The first swap happens whatever _numOfLoops is. Later swaps happen only while
            // _curLoopNum stays below _numOfLoops, so with flashingTimes 1 there is one run there
            // and one run back.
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
            // Records the color at start so that stopping always restores it, even partway through
            // a flash.
            _initialValue = FromValue;    
        }
        protected override void OnStopAnimation()
        {
            // Goes through UpdateColor, which ignores values outside the current From–To span and
            // skips a value equal to the last one drawn.
            if (Control.IsHandleCreated)
                UpdateColor(_initialValue);
        }
    }
}
