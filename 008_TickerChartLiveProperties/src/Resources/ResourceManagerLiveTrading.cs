namespace TickerChartLive.Resources
{
    /// <summary>
    /// String resources of the live trading panels (no .resx of theirs is in the first commit):
    /// their captions in English.
    /// </summary>
    public static class ResourceManagerLiveTrading
    {
        public static string strConnect { get { return "Connect"; } }

        public static string strVisitUsForMore { get { return "Visit us for more"; } }
    }
}
