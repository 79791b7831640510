using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    /// <summary>
    /// Tab page that hosts the analysis notifications list; its host sets the title.
    /// </summary>
    public class AnalysisNotificationsTabControl : AnalysisFeedTabControl
    {
        internal AnalysisNotificationsControl NotificationsList;

        public AnalysisNotificationsTabControl()
        {
            Name = "ctrl_AnalysisNotificationsTabControl";
            Text = "ctrl_AnalysisNotificationsTabControl";
        }
        protected override void InitDesign()
        {
            // true is passed to AnalysisNotificationsControl's constructor.
            NotificationsList = new AnalysisNotificationsControl(true) { Dock = DockStyle.Fill };
            SuspendLayout();
            Controls.Add(NotificationsList);
            ResumeLayout(false);
        }

        /// <summary>
        /// Resetting the tab reloads the notifications through the hosted list.
        /// </summary>
        public override void Reset()
        {
            NotificationsList.LoadData();
        }

        /// <summary>
        /// Selecting the tab flashes the notifications not read yet, before its host marks them
        /// all as read.
        /// </summary>
        public void HandleTabIsSelected()
        {
            NotificationsList.FlashThUnreadNotifications();
        }
    }
}
