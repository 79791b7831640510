namespace TickerChartLive.Loaders.Base
{
    /// <summary>
    /// The fields of a reply of the back-testing services that tell its outcome: the status, which
    /// holds success or failure, and the expired field, which holds failure once the session has
    /// expired.
    /// </summary>
    public static class RemoteCallResponse
    {
        public const string JSON_PROPERTY_STATUS = "status";
        public const string JSON_PROPERTY_EXPIRED = "expired";
        public const string JSON_PROPERTY_STATUS_SUCCESS = "success";
        public const string JSON_PROPERTY_STATUS_FAILURE = "failure";
    }
}
