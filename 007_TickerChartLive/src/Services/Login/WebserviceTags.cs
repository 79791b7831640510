namespace TickerChartLive.Services.Login
{
    /// <summary>
    /// Names of the fields of the login web service's answer that tell why a login was refused.
    /// Each key is the name of its member without the WS_ prefix.
    /// </summary>
    public static class WebserviceTags
    {
        public const string WS_ValidationErrors = "ValidationErrors";
        public const string WS_UserNameError = "UserNameError";
        public const string WS_PasswordError = "PasswordError";
        public const string WS_IPAddressError = "IPAddressError";
        public const string WS_URLError = "URLError";
        public const string WS_Message = "Message";
    }
}
