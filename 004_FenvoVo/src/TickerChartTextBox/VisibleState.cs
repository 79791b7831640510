namespace FenvoVo.TickerChartTextBox
{
    /// <summary>
    /// The enum is backed by a byte with explicit values 0, 1 and 2, and Visible is the default.
    /// </summary>
    public enum VisibleState : byte
    {
        /// <summary>
        /// Normal state (visible)
        /// </summary>
        Visible = 0,
        /// <summary>
        /// Start visible mark of 'hidden' interval
        /// </summary>
        StartOfHiddenBlock = 1,
        /// <summary>
        /// Invisible part of 'hidden' interval
        /// </summary>
        Hidden = 2
    }

}
