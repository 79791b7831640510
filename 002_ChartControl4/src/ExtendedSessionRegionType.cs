namespace ChartControl4
{
    /// <summary>
    /// Which part of an intraday session a bar falls in, so that the bars before and after the
    /// regular session can be shaded in their own colours.
    /// </summary>
    public enum ExtendedSessionRegionType
    {
        RegularSession,
        PreRegularSessionBreak,
        PostRegularSessionBreak
    }
}
