namespace TickerChartLive.Loaders.Database.Constants
{
    /// <summary>
    /// Names of the fields of the login server's initial data that the visitor login reads. Each
    /// key is the name of its member.
    /// </summary>
    public static class InitialsKeys
    {
        public const string Data = "Data";

        public static class DataServer
        {
            public static class Initials
            {
                public const string FlatFilesIsEnabled = "FlatFilesIsEnabled";
            }
        }
    }
}
