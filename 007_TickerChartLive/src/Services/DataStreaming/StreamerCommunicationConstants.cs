namespace TickerChartLive.Services.DataStreaming
{
    /// <summary>
    /// Field names of the brokers' notification streams, and the messages (in lower case, as
    /// they are compared) that tell an authentication failure.
    /// </summary>
    public static class StreamerCommunicationConstants
    {
        public const string MESSAGE = "message";
        public const string MSG = "msg";
        public const string STORED = "stored";
        public const string MESSAGE_USER_AUTH_FAIL = "user auth fail";
        public const string MESSAGE_UNAUTHORIZED_CONNECTION = "unauthorized";
        public const string MESSAGE_TOKEN_EXP = "token expired";
    }
}
