namespace TickerChartLive.Views.Controls.Trading.Common
{
    /// <summary>
    /// English captions of the order entry controls; each is shown through the translation.
    /// </summary>
    public static class TextDictionary
    {
        public static class Main
        {
            public const string Market = "Market";
            public const string Price = "Price";
            public const string VolumePrice = "Volume / Price";
        }
    }
}
