namespace Common
{
    public static class TCConstants
    {
        /// <summary>
        /// A topic subscribed only to keep the streaming connection open; it is not an indicator.
        /// </summary>
        public const string DUMMY_TOPIC_TO_KEEP_CONNECTION_ACTIVE = "DUMMY_TOPIC_TO_KEEP_CONNECTION_ACTIVE";
    }
}
