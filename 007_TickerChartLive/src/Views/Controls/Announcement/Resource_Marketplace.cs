/*
 * Holds the English header and body of the toolbar-closed message as constants, beside a resource
 * manager built on demand for this class.
 */
namespace TickerChartLive.Views.Controls.Announcement
{
    /// <summary>
    /// Texts of the message shown when a toolbar is closed.
    /// </summary>
    internal static class Resource_Marketplace
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Built on the first read and kept in the field, so later reads return the same
                // manager; the type supplies its base name and assembly.
                if (resourceManager == null)
                {
                    resourceManager = new System.Resources.ResourceManager(typeof(Resource_Marketplace));
                }
                return resourceManager;
            }
        }

        internal const string ToolbarClosed_MessageHeader = "Toolbar Closed";
        internal const string ToolbarClosed_MessageContent = "The toolbar has been closed.";
    }
}
