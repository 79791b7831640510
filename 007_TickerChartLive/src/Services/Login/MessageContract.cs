namespace TickerChartLive.Services.Login
{
    /// <summary>
    /// The marks of the data server's text replies: EOL ends a line of a reply, as the big trades'
    /// reply is read too.
    /// </summary>
    public static class MessageContract
    {
        public const string EOL = "EOL";
    }
}
