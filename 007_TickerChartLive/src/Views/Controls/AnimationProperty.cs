namespace TickerChartLive.Views.Controls
{
    /// <summary>
    /// Names of the control properties that the animation service animates.
    /// </summary>
    internal static class AnimationProperty
    {
        internal const string Animation_BackColor = "BackColor";
        internal const string Animation_Top = "Top";
    }
}
