namespace TickerChartLive.Services.Quotes
{
    /// <summary>
    /// The USA technical indicators: their static topics (the exchange feeds of
    /// StaticColumnsService) are served by the USA market's indicator streamer.
    /// </summary>
    public static class USATechnicalIndicatorService
    {
        // The key of the USA indicator streamer, as LiveConnectionManager names indicator
        // streamers ("<market>_Ind").
        public const string UsaStaticTopicMode = "USA_Ind";
    }
}
