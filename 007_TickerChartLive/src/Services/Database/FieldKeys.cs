namespace TickerChartLive.Services.Database
{
    /// <summary>
    /// Keys of the fields of the full day and full minute stream messages; each field holds a
    /// ';'-separated list with one entry per company.
    /// </summary>
    public static class FieldKeys
    {
        public const string COMPANY_ID = "COMPANY_ID";
        public const string FULL_DAY_DATE_TIME = "FULL_DAY_DATE_TIME";
        public const string DATE = "DATE";
        public const string TIME = "TIME";
        public const string OPEN = "OPEN";
        public const string HIGH = "HIGH";
        public const string LOW = "LOW";
        public const string CLOSE = "CLOSE";
        public const string VOLUME = "VOLUME";
        public const string VALUE = "VALUE";
    }
}
