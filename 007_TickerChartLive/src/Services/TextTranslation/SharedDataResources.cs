namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// The English texts of the financial report period dialogs, by name.
    /// </summary>
    public static class SharedDataResources
    {
        public const string Ok = "Ok";
        public const string Period = "Period";
        public const string Periods = "Periods";
        public const string Quarter = "Quarter";
        public const string Year = "Year";
    }
}
