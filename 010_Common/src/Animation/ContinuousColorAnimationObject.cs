namespace Common.Animation
{
    /// <summary>
    /// Background flashing, infinite loops
    /// </summary>
    public class ContinuousColorAnimationObject : ColorAnimationObject
    {
        private bool _flashing;
        public ContinuousColorAnimationObject(IAnimatedControl control, string propertyName, int duration, int toValue, DelegateOnStopAnimationCallBack callBack, bool flashing)
            : base(control,propertyName,duration,toValue,callBack)
        {
            _flashing = flashing;
        }
        protected override void OnStartAnimation()
        {
        }
        protected override void OnStopAnimation()
        {
        }
        /// <summary>
        /// With flashing, From and To swap after every run, so the color goes back and forth.
        /// Without it the same direction repeats.
        /// </summary>
        protected override void UpdateAnimationState()
        {
            int backup = FromValue;
            int reverseBackup = ToValue;
            if (_CurTick >= Duration)
            {
                //reverse value of _fromValue, _toValue
                if (_flashing)
                {
                    //if _toValue does not equal to the previous value
                    //then it has been already set, so revert it back to the _fromValue
                    ToValue = ToValue == reverseBackup ? backup : reverseBackup;
                    //if _fromValue does not equal to the previous value
                    //then it has been already set, so revert it back to the _toValue
                    FromValue = FromValue == reverseBackup ? backup : reverseBackup;
                }
                else
                {
                    //Set back old values
                    FromValue = backup;
                    ToValue = reverseBackup;
                }
                _CurTick = 0;
                return;
            }
            // This 50 ms is in addition to the 50 ms the base class adds, so each frame advances
            // the tick by 100 ms.
            _CurTick += 50;
        }
    }
}
