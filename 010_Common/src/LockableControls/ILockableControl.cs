namespace Common.LockableControls
{
    /// <summary>
    /// Used for controls we want to show a lockIcon on it.
    /// This is mainly used to show a lock icon for free users
    /// </summary>
    public interface ILockableControl
    {
        /// <summary>
        /// The feature this control is tied to for deciding whether it is locked.
        /// </summary>
        FeatureType FeatureType { get; set; }
        bool ShowLockIcon { get; set; }
        /// <summary>
        /// Used to track UI for users
        /// </summary>
        string HashCode { get; }
    }
}
