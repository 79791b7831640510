namespace TickerChartLive_Properties
{
    /// <summary>
    /// Fixed values of the real-time subscriptions: cREAL_TIME_NONE is the quote filter id that
    /// means no filter.
    /// </summary>
    public static class clsStaticConstantsXXX
    {
        public const string cREAL_TIME_NONE = "NQ_CF_NONE";
    }
}
