/*
 * Each property looks up its text on every read, by a key equal to its own name. A key missing
 * from the resources gives null.
 */
namespace TickerChartLive.Resources
{
    /// <summary>
    /// Fixed texts of the community screens, read from the program's resources.
    /// </summary>
    internal static class StaticResources
    {
        internal static string Notification_Actions
        {
            get { return GetString("Notification_Actions"); }
        }

        internal static string Community_Analysis_SeeMore
        {
            get { return GetString("Community_Analysis_SeeMore"); }
        }

        internal static string Community_Interval
        {
            get { return GetString("Community_Interval"); }
        }

        internal static string Community_Empty
        {
            get { return GetString("Community_Empty"); }
        }

        private static string GetString(string name)
        {
            // Uses the resources' Culture setting. When that is null, ResourceManager falls back
            // to the current UI culture.
            return global::My.Resources.Resources.ResourceManager.GetString(name, global::My.Resources.Resources.Culture);
        }
    }
}
