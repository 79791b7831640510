/*
 * Exposes two feed-client strings through one shared Default instance. Each property read looks
 * its name up in the program's resource manager at that moment, so nothing is cached.
 */
namespace Common.Properties.FeedClient_Properties
{
    /// <summary>
    /// The feed client's settings that the screens read, from the program's resources.
    /// </summary>
    internal sealed class Settings
    {
        private static readonly Settings defaultInstance = new Settings();

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public string Global_Market_Daily_Abrv
        {
            get { return GetString("Global_Market_Daily_Abrv"); }
        }

        public string Global_Market_Archive_Abrv
        {
            get { return GetString("Global_Market_Archive_Abrv"); }
        }

        private static string GetString(string name)
        {
            // Passing Culture selects the localized value, and a name that is not found returns
            // null.
            return global::My.Resources.Resources.ResourceManager.GetString(name, global::My.Resources.Resources.Culture);
        }
    }
}
