namespace Lang_Resources
{
    /// <summary>
    /// Texts of the unauthorized-feature dialog.
    /// </summary>
    internal static class Resources
    {
        internal const string Service_is_currently_unavailabl = "Service is currently unavailable";
        internal const string Subscribe_Now = "Subscribe Now";
    }
}
