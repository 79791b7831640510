using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    /// <summary>
    /// Tab page that hosts the signed-in user's own analyses; its host sets the title.
    /// </summary>
    public class MyAnalysisTabControl : AnalysisFeedTabControl
    {
        internal MyAnalysisControl myAnalysisControl;

        public MyAnalysisTabControl()
        {
            Name = "ctrl_MyAnalysisTabControl";
            Text = "ctrl_MyAnalysisTabControl";
        }
        protected override void InitDesign()
        {
            // true is passed to MyAnalysisControl's constructor.
            myAnalysisControl = new MyAnalysisControl(true) { Dock = DockStyle.Fill };
            SuspendLayout();
            Controls.Add(myAnalysisControl);
            ResumeLayout(false);
        }

        /// <summary>
        /// Resetting the tab reloads the user's analyses through the hosted control.
        /// </summary>
        public override void Reset()
        {
            myAnalysisControl.LoadData();
        }
    }
}
