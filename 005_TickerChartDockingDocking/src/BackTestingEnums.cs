namespace TickerChartDocking.Docking
{
    /// <summary>
    /// Where a back-testing strategy comes from, as its screens and dialogs tell strategies apart.
    /// </summary>
    public enum StrategyType
    {
        User,
        Saved,
        FollowedFromServer,
        Guide,
        BackTesting,
        BuiltInStrategy,
        Indicator,
        Technical,
        Fundamental,
        All,
        Charting,
        TickerForm,
        Strategy,
        Backtesting,
        Oscillator,
        Overlay,
        ALL
    }

    /// <summary>
    /// The exit settings of a back-testing strategy: the stops it carries and when its trades close.
    /// </summary>
    public enum BackTesting_ExitSettings
    {
        LastInMarket,
        Today,
        NextOpening,
        NextIndicator,
        STOP_LOSS,
        TAKE_PROFIT,
        TRAILING_STOP_LOSS,
        TRAILING_TAKE_PROFIT,
        Fixed_percentage,
        Trailing_percentage,
        Fixed_points,
        Trailling_points,
        _5pStopLoss,
        _5pProfitTarget,
        OneStopLoss,
        OneProfitTarget
    }
}
