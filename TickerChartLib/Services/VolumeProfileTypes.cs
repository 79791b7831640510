namespace TickerChartLib.Services.VolumeProfileTypes
{
    /// <summary>
    /// The side of the chart a volume profile is drawn from.
    /// </summary>
    public enum VolumeProfilePlacement
    {
        Left,
        Right,
    }

    /// <summary>
    /// How the rows of a volume profile are set: a number of rows, or rows of equal price size.
    /// </summary>
    public enum VolumeProfilRowsLayout
    {
        NumberOfRows,
        EqualRows,
    }
}
