namespace TickerChartLive.Services.Login
{
    /// <summary>
    /// Names of the envelope fields of the login server's answer. Each key is the name of its
    /// member without the T_ prefix.
    /// </summary>
    public static class ProtocolTags
    {
        public const string T_Response = "Response";
    }
}
