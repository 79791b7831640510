namespace TickerChartLive.Services.DataStreaming
{
    /// <summary>
    /// Keys of the fields of the streamer's snapshots.
    /// </summary>
    public static class TcConstants
    {
        public const string FLD_ClosePrice = "close";
    }
}
