namespace Common.AppProperties.Constants.Base.Client
{
    /// <summary>
    /// Keys of the argument dictionary that a loader fills and its request delegates read back,
    /// for the loaders written against the older services.
    /// </summary>
    public static class OldServicesConstants
    {
        public static class RequestParameter
        {
            public const string AUTHORIZATION_TOKEN = GlobalConstants.SYDETIA_TOKEN;
            public const string CRITERIA_ID = "CRITERIA_ID";
            public const string REQUEST_DATA = "REQUEST_DATA";
        }
    }
}
