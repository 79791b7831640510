using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.Community.Analysis;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    /// <summary>
    /// Lists the signed-in user's own analyses, one PreviewMyAnalysisControl each, with a pagination
    /// bar; MyAnalysisControl hosts it. The panel, loading image, resizing and context menu are
    /// those of AnalysisFeedContainerControl; only the previews and the empty-page message differ.
    /// </summary>
    public class MyAnalysisContainerControl : AnalysisFeedContainerControl
    {
        public MyAnalysisContainerControl(bool isChartCenter = false)
            : base(isChartCenter)
        {
        }

        /// <summary>
        /// Fills the loaded Analysis inside a Control Container
        /// </summary>
        /// <param name="lstAnalysis">The List of all the Analysis</param>
        public override void FillAnalysis(List<AnalysisInfo> lstAnalysis)
        {
            ClearControls();

            // An empty page shows a clickable warning that opens the community portal; the
            // pagination bar is kept only past page 1.
            if (lstAnalysis.Count == 0)
            {
                WarningMessageControl wmc = new WarningMessageControl(WarningMessageType.NoPublishedAnalysis);
                wmc.Dock = DockStyle.Fill;
                wmc.Message = Services.TextTranslation.TcTextTranslation.ArabizingFormText(LanguageKeys.Keys_AnalysisEmptyPageMessage, 97);
                wmc.WarningMessageClick += WarningMessage_Click;
                pnlAnalysisFeedContainer.Controls.Add(wmc);

                if (paginationBar.SelectedPage > 1)
                    pnlAnalysisFeedContainer.Controls.Add(paginationBar);

                return;
            }

            foreach (var analysisInfo in lstAnalysis)
            {
                var previewAnalysis = new PreviewMyAnalysisControl(analysisInfo, isChartCenter);
                // The analysis name is stored in Tag so UpdateAnalysisInfo can find this item;
                // only the first match is updated.
                previewAnalysis.Tag = analysisInfo.Name;
                previewAnalysis.ContextMenuOpenRequested += previewAnalysis_ContextMenuOpenRequested;
                previewAnalysis.MyAnalysisClicked += previewAnalysis_MyAnalysisClicked;

                pnlAnalysisFeedContainer.Controls.Add(previewAnalysis);
            }

            UpdateControlsLocation();
            pnlAnalysisFeedContainer.Controls.Add(paginationBar);
        }

        /// <summary>
        /// Updates the analysis display information
        /// </summary>
        /// <param name="updatedAnalysisInfo">Information to be set in this analysis display</param>
        public override void UpdateAnalysisInfo(AnalysisInfo updatedAnalysisInfo)
        {
            foreach (Control control in pnlAnalysisFeedContainer.Controls)
            {
                if (control.GetType() == typeof(PreviewMyAnalysisControl) && control.Tag.Equals(updatedAnalysisInfo.Name))
                {
                    ((PreviewMyAnalysisControl)control).UpdateMyAnalysisInfo(updatedAnalysisInfo);
                    break;
                }
            }
        }

        /// <summary>
        /// Stacks the analysis controls from the top of the panel; the pagination bar keeps its
        /// bottom docking.
        /// </summary>
        protected override void UpdateControlsLocation()
        {
            pnlAnalysisFeedContainer.VerticalScroll.Value = 0;

            int y = 0;
            foreach (Control control in pnlAnalysisFeedContainer.Controls)
            {
                if (control.GetType() == typeof(PreviewMyAnalysisControl))
                {
                    ((PreviewMyAnalysisControl)control).CurrentWidth = pnlAnalysisFeedContainer.Width - 17;
                    control.Location = new Point(0, y);
                    y += control.Height;
                }
            }
        }

        private void previewAnalysis_MyAnalysisClicked(object sender, System.EventArgs e)
        {
            ApplyAutoLink(((PreviewMyAnalysisControl)sender).AnalysisInfo);
        }

        /// <summary>
        /// The auto-link is applied before the menu opens, so both act on the same analysis.
        /// </summary>
        private void previewAnalysis_ContextMenuOpenRequested(object sender, Point location)
        {
            PreviewMyAnalysisControl analysisDisplay = (PreviewMyAnalysisControl)sender;
            ApplyAutoLink(analysisDisplay.AnalysisInfo);

            analysisContextMenu.AnalysisInfo = analysisDisplay.AnalysisInfo;
            analysisContextMenu.ShowContextMenu(analysisDisplay, location);
        }
    }
}
