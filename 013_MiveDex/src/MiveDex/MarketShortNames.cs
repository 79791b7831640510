namespace MiveDex
{
    /// <summary>
    /// Short names (abbreviations) of markets the watchlists filter by: Index is the market of the
    /// indexes, as the market trades screen leaves it out ("IDX").
    /// </summary>
    public static class MarketShortNames
    {
        public const string Index = "IDX";
    }
}
