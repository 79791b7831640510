/*
 * Shows the community analyses for one company symbol in a tab page. Setting the symbol clears the
 * container, looks up the company and shows a loading image. It then queues a request on the
 * shared async worker under this instance's key, naming the private overload as the method to run,
 * with the control and the company ID as parameters. That overload asks the analysis service for
 * the page selected in the pagination bar. The service's callback stores and displays the list,
 * then hides the loading image. As a registered subscriber, the control also applies real-time
 * pushes to its cached list and redraws, and it unregisters when disposed.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TickerChartLive.Views.Controls.Community.Analysis
{
    public class CompanyAnalysisTabControl : FenvoVo.CustomControls.CustomTabControl.CustomTabPage, Services.Community.Analysis.IAnalysisSubscriber
    {
        #region Properites

        private string _CompanySymbol;
        /// <summary>
        /// Every assignment reloads, even when the value is unchanged, because the setter calls
        /// LoadCompanyAnalysis unconditionally.
        /// </summary>
        public string CompanySymbol
        {
            get { return _CompanySymbol; }
            set
            {
                _CompanySymbol = value;
                LoadCompanyAnalysis();
            }
        }

        #endregion

        #region Members

        /// <summary>
        /// Cached list that real-time pushes edit in place. Each service callback replaces it
        /// entirely.
        /// </summary>
        private List<Services.Community.Analysis.AnalysisInfo> _AnalysisList;

        private ChartCenterCompanyAnalysisContainerControl _ChartCenterCompanyAnalysisContainerControl;

        private string _AsyncKey;
        private Common.AsyncWorker.clsRequestInfo _RequestInfo;

        /// <summary>
        /// Created lazily on first use and then kept, so every request this control adds to the
        /// worker uses the same GUID-based key.
        /// </summary>
        private string AsyncKey
        {
            get
            {
                if (string.IsNullOrEmpty(_AsyncKey))
                {
                    _AsyncKey = Common.ConversionUtils.ToString(Guid.NewGuid());
                }

                return _AsyncKey;
            }
        }

        #endregion

        #region Constructor

        public CompanyAnalysisTabControl()
        {
            // Paired with RemoveSubscriber in the Disposed handler, so the service stops calling
            // this control once it is disposed.
            TickerChartLive.Services.Community.Analysis.AnalysisService.Instance.RegisterSubscriber(this);
            _AnalysisList = new List<Services.Community.Analysis.AnalysisInfo>();

            InitializeComponent();
            InitDesigner();

            this.TitleText = Services.TextTranslation.TcTextTranslation.ArabizingFormText(Services.ResourceMapper.SurroundingCompanyAnalysisTitle, 25);

            this.Disposed += CompanyAnalysisTabControl_Disposed;
        }

        #endregion

        #region Designer

        private void InitDesigner()
        {
            _ChartCenterCompanyAnalysisContainerControl = new ChartCenterCompanyAnalysisContainerControl();
            this.SuspendLayout();
            _ChartCenterCompanyAnalysisContainerControl.Dock = DockStyle.Fill;
            // A page change reloads through LoadCompanyAnalysis, which reads the newly selected
            // page when the request runs.
            _ChartCenterCompanyAnalysisContainerControl.SelectedPageChanged += ChartCenterCompanyAnalysis_SelectedPageChanged;
            _ChartCenterCompanyAnalysisContainerControl.SeeMoreClicked += ChartCenterCompanyAnalysis_SeeMoreClicked;
            this.Controls.Add(_ChartCenterCompanyAnalysisContainerControl);
            base.ResumeLayout(false);
        }

        #endregion

        #region Public Methods

        public void LoadCompanyAnalysis()
        {
            // Cleared first, so a symbol with no company info leaves the container empty and shows
            // no loading image.
            _ChartCenterCompanyAnalysisContainerControl.ClearControls();

            var companyInfo = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(_CompanySymbol);
            if (companyInfo == null)
            {
                return;
            }

            _ChartCenterCompanyAnalysisContainerControl.ShowLoadingImage();

            string requestKey = AsyncKey;
            // A new request object is built on each call but keyed by the same AsyncKey.
            // RequestAge is set to two seconds after now.
            _RequestInfo = new Common.AsyncWorker.clsRequestInfo(requestKey);
            // Method group conversion selects the private object[] overload below, not this public
            // method.
            _RequestInfo.MethodName = LoadCompanyAnalysis;
            _RequestInfo.Parameters = new object[]
            {
                this,
                companyInfo.CompanyID
            };
            _RequestInfo.RequestAge = DateTime.Now.AddSeconds(2);
            Common.AsyncWorker.AsyncWorker.GetInstance.AddRequest(requestKey, _RequestInfo);
        }

        private void LoadCompanyAnalysis(object[] parameters)
        {
            // The layout comes from the public overload: index 0 is this control and index 1 is
            // the company ID.
            string companyIdString = ConversionUtils.ToString(parameters[1]);

            string groupName = "";
            // Read when the request runs, not when it was queued.
            int selctedPageNo = _ChartCenterCompanyAnalysisContainerControl.PaginationBarSelectedPage;

            Services.Community.Analysis.AnalysisService.Instance.GetCompanyAnalysisOnNewThread(
                companyIdString, groupName, selctedPageNo, CompanyAnalysisData_CallBack);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Receives service results and is also called directly by HandleAnalysisPushRealTime with
        /// the edited cached list to redraw.
        /// </summary>
        private void CompanyAnalysisData_CallBack(List<Services.Community.Analysis.AnalysisInfo> companyAnalysis)
        {
            try
            {
                // Returning here still runs the finally block, so the loading image is hidden even
                // when nothing is filled.
                if (!base.IsHandleCreated)
                {
                    return;
                }

                _AnalysisList = companyAnalysis;
                // Guards against stale results by checking only the first entry. Example: the
                // symbol changes from A to B while A's request is pending; when A's list arrives,
                // its first symbol is A, not B, so an empty list is shown instead.
                if (companyAnalysis.Count > 0 && companyAnalysis[0].CompanyInfo.Symbol !=
                    _CompanySymbol)
                {
                    _AnalysisList = new List<Services.Community.Analysis.AnalysisInfo>();
                }

                _ChartCenterCompanyAnalysisContainerControl.FillAnalysis(_AnalysisList);
            }
            finally
            {
                _ChartCenterCompanyAnalysisContainerControl.HideLoadingImage();
            }
        }

        #endregion

        #region Events

        private void CompanyAnalysisTabControl_Disposed(object sender, EventArgs e)
        {
            Services.Community.Analysis.AnalysisService.Instance.RemoveSubscriber(this);
        }

        private void ChartCenterCompanyAnalysis_SeeMoreClicked()
        {
            try
            {
                // The click is logged before the company lookup, so it is recorded even when the
                // symbol has no company info.
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.CommunityMarketsCenterCompanyAnalysisSect_SeeMoreClick);

                var company = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(_CompanySymbol);
                if (company == null)
                {
                    return;
                }

                // The portal link format receives an empty string as its first argument and the
                // company ID as its second.
                string url = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_CompanyPage, "",
                    company.CompanyID);
                Services.Community.Analysis.AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(url);
            }
            catch (Exception ex)
            {
                // Any failure while building or opening the link is logged and not rethrown, so
                // the click handler never throws.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void ChartCenterCompanyAnalysis_SelectedPageChanged()
        {
            LoadCompanyAnalysis();
        }

        #endregion

        #region Interface Implementation

        #region Real Time

        /// <summary>
        /// Handles analysis push real time.
        /// </summary>
        /// <param name="analysisInfo">The analysis information.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        /// <param name="isEdited">if set to <c>true</c> [is edited].</param>
        /// <param name="isDeleted">if set to <c>true</c> [is deleted].</param>
        public void HandleAnalysisPushRealTime(Services.Community.Analysis.AnalysisInfo analysisInfo, bool isNew, bool isEdited, bool isDeleted)
        {
            // Looked up before any checks, so a deletion is applied whenever the name is in the
            // list, whatever its company symbol.
            var index = GetAnalysisIndexByName(analysisInfo.Name);
            if (isDeleted)
            {
                // In case analysis deleted from the cache, apply deletion if the analysis exist on the list
                if (index > -1)
                {
                    // After removal, the callback redraws from the same list instance.
                    _AnalysisList.RemoveAt(index);
                    CompanyAnalysisData_CallBack(_AnalysisList);
                }

                return;
            }

            // Skip apply the push if the analysis doesn't relate to the current company
            if (analysisInfo.CompanyInfo.Symbol != CompanySymbol)
            {
                return;
            }

            // isNew is checked before isEdited. If neither flag is set, the list is unchanged but
            // still redrawn.
            if (isNew)
            {
                // If analysis exist then skip push and wait to reload from server later
                if (index > -1)
                {
                    return;
                }

                // Add new analysis from position 0
                _AnalysisList.Insert(0, analysisInfo);
            }
            else if (isEdited)
            {
                // An edited item moves to the front. Example: [X, Y, Z] with Z edited becomes [Z,
                // X, Y]. An edited item not in the list is simply inserted at the front.
                if (index > -1)
                {
                    _AnalysisList.RemoveAt(index);
                }

                // re-arrange item at position 0
                _AnalysisList.Insert(0, analysisInfo);
            }
            
            // Refresh analysis list control with the updated list
            CompanyAnalysisData_CallBack(_AnalysisList);
        }

        /// <summary>
        /// Linear scan by exact name. Returns the first match, or -1 when there is none or the list
        /// is empty.
        /// </summary>
        private int GetAnalysisIndexByName(string analysisName)
        {
            for (int i = 0; i < _AnalysisList.Count; i++)
            {
                if (_AnalysisList[i].Name == analysisName)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Analyses the state updated.
        /// </summary>
        /// <param name="analysisInfo">The analysis information.</param>
        public void AnalysisStateUpdated(Services.Community.Analysis.AnalysisInfo analysisInfo)
        {
            // Forwarded to the container with no symbol check. What happens to an item the
            // container does not show is left to the container.
            _ChartCenterCompanyAnalysisContainerControl.UpdateAnalysisInfo(analysisInfo);
        }


        #endregion
        #endregion

        #region Designer code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The service subscription is removed by
            // the Disposed event handler.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(200, 200);
            this.Dock = DockStyle.Fill;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #endregion
    }
}
