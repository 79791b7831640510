namespace TickerChartLib
{
    // Settings of the price styles and the value axis. The names that other versions of the
    // program use stand as aliases of the same values.

    /// <summary>
    /// How the bodies of rising candles are drawn.
    /// </summary>
    public enum StockColoringStyle
    {
        Filled,
        Hollow,
        ColoringStyle_Solid = Filled,
        ColoringStyle_Hollow = Hollow
    }

    /// <summary>
    /// Scale of the value axis.
    /// </summary>
    public enum ScaleType
    {
        Linear,
        Logarithmic,
        Percentage,
        SquareRoot,
        Normal = Linear,
        kLinear = Linear,
        Log = Logarithmic,
        Percent = Percentage
    }

    /// <summary>
    /// How the box size of a Renko chart is set: a fixed size in points, the ATR, or a percentage
    /// of the close.
    /// </summary>
    public enum RenkoSourceType
    {
        BoxSize,
        ATR,
        PercentFromClose,
        Points = BoxSize,
        kCustomBox = BoxSize
    }

    /// <summary>
    /// How the box size of a point and figure chart is set.
    /// </summary>
    public enum PointAndFigureSourceType
    {
        BoxSize,
        ATR,
        Points = BoxSize,
        kCustomBox = BoxSize
    }

    /// <summary>
    /// How the reversal amount of a Kagi chart is set.
    /// </summary>
    public enum KagiSourceType
    {
        ReversalAmount,
        ATR,
        Percentage,
        kCustomBox = ReversalAmount
    }
}
