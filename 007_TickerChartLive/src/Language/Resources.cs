namespace TickerChartLive.Language
{
    /// <summary>
    /// Text of the program's language, looked up by its English text.
    /// </summary>
    internal static class Resources
    {
        // A text the resources do not hold is shown as given.
        internal static string of(string text)
        {
            return global::My.Resources.Resources.ResourceManager.GetString(text, global::My.Resources.Resources.Culture) ?? text;
        }
    }
}
