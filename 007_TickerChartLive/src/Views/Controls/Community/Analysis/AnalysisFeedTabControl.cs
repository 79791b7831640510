using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.CustomTabControl;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    /// <summary>
    /// Tab page that hosts the analysis feed and takes its title from the localized Analysis key.
    /// </summary>
    public class AnalysisFeedTabControl : CustomTabPage
    {
        internal AnalysisFeedControl analysisFeedControl;
        private IContainer components;

        public AnalysisFeedTabControl()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call
            InitDesign();

            TitleText = Services.TextTranslation.TcTextTranslation.ArabizingFormText(LanguageKeys.Keys_Analysis, 1);
        }
        protected virtual void InitDesign()
        {
            // true is passed to AnalysisFeedControl's constructor.
            analysisFeedControl = new AnalysisFeedControl(true);

            SuspendLayout();

            analysisFeedControl.Dock = DockStyle.Fill;

            Controls.Add(analysisFeedControl);

            // Layout is resumed without forcing a pass; docking is applied when the tab is next
            // laid out.
            ResumeLayout(false);
        }

        /// <summary>
        /// Resetting the tab reloads the feed data through the hosted control.
        /// </summary>
        public virtual void Reset()
        {
            analysisFeedControl.LoadData();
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
            base.Name = "ctrl_AnalysisFeedTabControl";
            Text = "ctrl_AnalysisFeedTabControl";
            Size = new Size(200, 200);
            Dock = DockStyle.Fill;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
