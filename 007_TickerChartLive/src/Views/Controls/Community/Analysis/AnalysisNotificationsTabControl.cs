using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomTabControl;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    /// <summary>
    /// Tab page that hosts the analysis notifications list; its host sets the title.
    /// </summary>
    public class AnalysisNotificationsTabControl : CustomTabPage
    {
        internal AnalysisNotificationsControl NotificationsList;
        private IContainer components;

        public AnalysisNotificationsTabControl()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call
            InitDesign();
        }
        private void InitDesign()
        {
            // true is passed to AnalysisNotificationsControl's constructor.
            NotificationsList = new AnalysisNotificationsControl(true);

            SuspendLayout();

            NotificationsList.Dock = DockStyle.Fill;

            Controls.Add(NotificationsList);

            // Layout is resumed without forcing a pass; docking is applied when the tab is next
            // laid out.
            ResumeLayout(false);
        }

        /// <summary>
        /// Resetting the tab reloads the notifications through the hosted list.
        /// </summary>
        public void Reset()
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
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();
            base.Name = "ctrl_AnalysisNotificationsTabControl";
            Text = "ctrl_AnalysisNotificationsTabControl";
            Size = new Size(200, 200);
            Dock = DockStyle.Fill;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
