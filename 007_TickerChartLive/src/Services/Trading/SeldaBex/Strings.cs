namespace TickerChartLive.Services.Trading.SeldaBex
{
    /// <summary>
    /// Replies of the SeldaBex login that are not a user id.
    /// </summary>
    public static class Strings
    {
        public const string Session_Expire = "SessionExpire";
    }
}
