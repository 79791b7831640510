using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomTabControl;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    /// <summary>
    /// Tab page that hosts the signed-in user's own analyses; its host sets the title.
    /// </summary>
    public class MyAnalysisTabControl : CustomTabPage
    {
        internal MyAnalysisControl myAnalysisControl;
        private IContainer components;

        public MyAnalysisTabControl()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call
            InitDesign();
        }
        private void InitDesign()
        {
            // true is passed to MyAnalysisControl's constructor.
            myAnalysisControl = new MyAnalysisControl(true);

            SuspendLayout();

            myAnalysisControl.Dock = DockStyle.Fill;

            Controls.Add(myAnalysisControl);

            // Layout is resumed without forcing a pass; docking is applied when the tab is next
            // laid out.
            ResumeLayout(false);
        }

        /// <summary>
        /// Resetting the tab reloads the user's analyses through the hosted control.
        /// </summary>
        public void Reset()
        {
            myAnalysisControl.LoadData();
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
            base.Name = "ctrl_MyAnalysisTabControl";
            Text = "ctrl_MyAnalysisTabControl";
            Size = new Size(200, 200);
            Dock = DockStyle.Fill;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
