using Common;

namespace TickerChartLive.Services.Markets
{
    /// <summary>
    /// Abbreviations of the markets that MarketsInfoService tells apart; those that Common.Constants
    /// holds are read from it.
    /// </summary>
    public static class MarketNames
    {
        public const string USA_MARKET_ABBR = Constants.USA_MARKET_ABRV;
        public const string SAUDI_MARKET_ABBR = Constants.SAUDI_MARKET_ABRV;
        public const string KUWAIT_MARKET_ABBR = Constants.KUWAIT_MARKET_ABRV;
        public const string QATAR_MARKET_ABBR = Constants.QATAR_MARKET_ABRV;
        public const string EGYPT_MARKET_ABBR = Constants.EGYPT_MARKET_ABRV;
        public const string UAE_MARKET_ABBR = Constants.DUBAI_MARKET_ABRV;
        public const string OMAN_MARKET_ABBR = "MSM";
        public const string BAH_MARKET_ABBR = "BHB";
    }
}
