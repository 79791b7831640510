/*
 * Gives the announcements tape's tooltip and context-menu labels as English constants, with a
 * resource manager for this class that is created on demand.
 */
namespace TickerChartLive.Views.Controls.Announcement
{
    /// <summary>
    /// Texts of the announcements tape's panel and context menu.
    /// </summary>
    internal static class Resource_ToolBar
    {
        private static System.Resources.ResourceManager resourceManager;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Created on the first read of ResourceManager and kept in the field, so every
                // later read returns that same instance.
                if (resourceManager == null)
                {
                    resourceManager = new System.Resources.ResourceManager(typeof(Resource_ToolBar));
                }
                return resourceManager;
            }
        }

        /// <summary>
        /// The panel-info entries name the tooltip and the company-name menu item.
        /// </summary>
        internal const string AnnouncementsToolBar_Vertical_PanelInfo_ToolTipText = "Announcements";
        internal const string AnnouncementsToolBar_Vertical_PanelInfo_ContextMenu_CompanyName = "Company Name";
        /// <summary>
        /// The speed texts share the TapeSpeed_ContextMenu prefix: the heading, three speeds and
        /// the entry that hides the tape.
        /// </summary>
        internal const string AnnouncementsToolBar_Vertical_TapeSpeed_ContextMenu_TapeSpeed = "Tape Speed";
        internal const string AnnouncementsToolBar_Vertical_TapeSpeed_ContextMenu_Fast = "Fast";
        internal const string AnnouncementsToolBar_Vertical_TapeSpeed_ContextMenu_Medium = "Medium";
        internal const string AnnouncementsToolBar_Vertical_TapeSpeed_ContextMenu_Slow = "Slow";
        internal const string AnnouncementsToolBar_Vertical_TapeSpeed_ContextMenu_HideTape = "Hide Tape";
    }
}
