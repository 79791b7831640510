/*
 * Shows the analysis posts for one chosen company in a dockable window, with a search box and
 * refresh button on a toolbar, a sort control and a paged container. A change of company, sort
 * order or page, or a refresh, leads to SetWatchList. SetWatchList clears the container and queues
 * LoadHistoricalData on the async worker. That method asks the analysis service for one page, and
 * the service's callback, PublishBulkRealTimeData, stores the list and fills the container. The
 * screen registers with the analysis service when built and unregisters on Disposed, so pushed
 * adds, edits and deletes update the cached list and republish it.
 */
using System;
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.ServerLogger;
using System.Collections.Generic;
using System.Windows.Forms;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using TickerChartDocking.Docking;
using TickerChartLive;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Community.Analysis;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using System.Drawing;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Screens.CompanyAnalysis
{
    public partial class CompanyAnalysisScreen : TCDockContent, IScreen, IAnalysisSubscriber
    {
        #region Variables

        /// <summary>
        /// An empty symbol means no company is selected; the setter clears the list in that case
        /// instead of loading.
        /// </summary>
        private string _CompanySymbol = "";

        /// <summary>
        /// SetProperties writes this field directly, so restoring the order does not start a load
        /// before the symbol is known.
        /// </summary>
        private AnalysisOrderBy _OrderBy;

        /// <summary>
        /// Starts as the default properties, is replaced by SetProperties, and is refreshed in
        /// place by GetProperties.
        /// </summary>
        private clsAnalysisCompanyProperties _Properties;

        private CustomGroupBox grpAll;

        private SortByControl ctrlSortBy;
        private AnalysisContainerControl ctrlAnalysisContainer;

        private CustomAutoHideToolbar tlbFlat;

        private CustomAutoCompleteTextBoxControl ctrlTxtCompanies;

        private FlatAutoHideToolbarItem btnRefresh;

        private clsRequestInfo RequestInfo;
        /// <summary>
        /// Holds the request most recently queued by SetWatchList; each call replaces it.
        /// </summary>
        private clsRequestInfo _RequestInfo;

        /// <summary>
        /// Holds the last list received from the service or changed by push events; the push
        /// handlers find posts in it by name.
        /// </summary>
        private List<AnalysisInfo> _LstAnalysis = new List<AnalysisInfo>();

        private System.ComponentModel.IContainer components;

        #endregion

        #region Screen Properties region

        public override ScreenType Type
        {
            get { return ScreenType.CompanyAnalysis; }
        }

        public override Size DefaultSize
        {
            get { return new System.Drawing.Size(1020, 750); }
        }

        public override string GetWatchlistID()
        {
            return null;
        }

        /// <summary>
        /// Both checks must pass: the feature must be authorized, and the limit on open screens of
        /// this type must not be exceeded.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CompanyAnalysis))
                    return false;

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// A custom title, if set, is used alone. Otherwise the title is built from the company
        /// info plus a translated "(Page/All)" suffix.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            CompanyWindowTitleInfo windowTitleInfo = new CompanyWindowTitleInfo(Common.Market.AnnotationType.Analysis);
            windowTitleInfo.Title = new WindowTitleTextItem(base.CustomTitle);
            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(this.CompanySymbol);
                windowTitleInfo.TitleEndExtraParams.Add(new WindowTitleTextItem(string.Format("({0}/{1})", TcTextTranslation.ArabizingFormText("Page", 1), TcTextTranslation.ArabizingFormText("All", 0))));
            }

            return windowTitleInfo;
        }

        /// <summary>
        /// A non-empty value equal to the current symbol returns at once. A new non-empty symbol is
        /// marked viewed, stored, shown in the search box, reset to page one and loaded. An empty
        /// or null value always runs through: it is stored and the list is cleared with no request.
        /// Example: setting "X" twice does nothing the second time, but setting "" twice clears the
        /// list twice.
        /// </summary>
        public string CompanySymbol
        {
            get { return _CompanySymbol; }
            set
            {
                bool bToAll = string.IsNullOrEmpty(value);

                if (!bToAll && _CompanySymbol == value) return;

                // This is reached only when the symbol really changes, so a post list is marked
                // viewed once per switch.
                if (!bToAll && _CompanySymbol != value)
                {
                    AnalysisService.Instance.MarkCompanyAnalysisAsViewed(value);
                }

                _CompanySymbol = value;
                ctrlTxtCompanies.SetSelectedItem(_CompanySymbol);
                if (string.IsNullOrEmpty(_CompanySymbol))
                {
                    PublishBulkRealTimeData(new List<AnalysisInfo>());
                    return;
                }

                // The page is reset before loading, so a new company starts at page one rather
                // than the previous company's page.
                ctrlAnalysisContainer.paginationBar.ResetSelectedPageToFirstOne();

                SetWatchList();
            }
        }

        /// <summary>
        /// Every assignment reloads, even when the value is unchanged.
        /// </summary>
        public AnalysisOrderBy OrderBy
        {
            get { return _OrderBy; }
            set
            {
                _OrderBy = value;
                SetWatchList();
            }
        }

        #endregion

        #region properties persistor

        /// <summary>
        /// Joins the runtime type name and the window GUID, so each window instance is persisted
        /// under its own key.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "-" + WindowGUID;
        }

        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((clsAnalysisCompanyProperties)value); }
        }

        /// <summary>
        /// Writes the current state into the _Properties object and returns that same object;
        /// CloneScreen clones it before using it.
        /// </summary>
        private clsAnalysisCompanyProperties GetProperties()
        {
            _Properties.WindowGUID = base.WindowGUID;
            _Properties.Title = base.CustomTitle;

            base.GetTabProperties(_Properties);

            _Properties.Symbol = CompanySymbol;
            _Properties.OrderBy = OrderBy;
            _Properties.AutoLink = AutoLink;

            return _Properties;
        }

        /// <summary>
        /// The order field is restored before the symbol, so the load started by the CompanySymbol
        /// setter already uses the restored order.
        /// </summary>
        private void SetProperties(clsAnalysisCompanyProperties lProperties)
        {
            _Properties = lProperties;

            this.CustomTitle = _Properties.Title;
            base.SetTabProperties(_Properties);
            this.AutoLink = _Properties.AutoLink;

            _OrderBy = _Properties.OrderBy;

            ctrlSortBy.SetOrderBy(OrderBy);

            // On a fresh screen _CompanySymbol is "", so any non-empty restored symbol is new and
            // triggers a load.
            CompanySymbol = _Properties.Symbol;
            ctrlTxtCompanies.SetSelectedItem(_Properties.Symbol);
        }

        #endregion

        /// <summary>
        /// Builds the controls, loads the default properties and subscribes to the analysis
        /// service. The symbol is still empty, so no data is requested until a symbol or properties
        /// are set.
        /// </summary>
        public CompanyAnalysisScreen()
        {
            this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

            InitializeComponent();
			
            InitDesigner();

            _Properties = (clsAnalysisCompanyProperties)clsPropertiesReadWrite.ReadDefaultProperties
                              (typeof(clsAnalysisCompanyProperties));

            // Paired with RemoveSubscriber in the Disposed handler, which is wired in
            // InitializeComponent.
            AnalysisService.Instance.RegisterSubscriber(this);

            SetControlsDirection();
            SetControlsText();
            UpdateLocation();
            InitFlatToolbar();

            base.Toolbar = tlbFlat;
        }

        /// <summary>
        /// Lays out the controls in code. The sort control goes at the top right of the group, and
        /// the container goes below it, anchored on all sides so it resizes with the group.
        /// </summary>
        private void InitDesigner()
        {
            grpAll = new CustomGroupBox();
            ctrlSortBy = new SortByControl();
            ctrlAnalysisContainer = new AnalysisContainerControl();
            tlbFlat = new CustomAutoHideToolbar();
            base.SuspendLayout();
            //
            //tlbFlat
            //
            tlbFlat.Dock = DockStyle.Top;
            tlbFlat.Location = new System.Drawing.Point(0, 0);
            tlbFlat.Name = "tlbFlat";
            tlbFlat.Padding = new Padding(5);
            tlbFlat.Size = new System.Drawing.Size(866, 30);
            tlbFlat.TabIndex = 24;
            tlbFlat.TabStop = true;
            //
            //grpAll
            //
            grpAll.Dock = DockStyle.Fill;
            grpAll.ShowBorder = false;
            grpAll.BackColor = Color.Transparent;

            // The form's own SizeChanged is also wired to this handler in InitializeComponent, so
            // both resize paths reposition the sort control.
            grpAll.SizeChanged += GrpAll_SizeChanged;
            //
            //ctrlSortBy
            //
            ctrlSortBy.Location =
                new Point(grpAll.Width - ctrlSortBy.Width - 5, 10);
            ctrlSortBy.SortByChangedEventHandler += ctrlSortBy_SortByChangedEventHandler;
            //
            //ctrlAnalysisContainer
            //
            ctrlAnalysisContainer.Location = new Point(4, ctrlSortBy.Bottom + 5);
            // Fills the group below the sort control, leaving 4 pixels on the left, 4 on the right
            // and 6 at the bottom.
            ctrlAnalysisContainer.Size = new System.Drawing.Size(grpAll.Width - 8, grpAll.Height - ctrlAnalysisContainer.Top - 6);
            ctrlAnalysisContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // Page selection and "see more" clicks come from the container's pagination bar;
            // layout changes inside the container come through AnalysisLocationUpdated.
            ctrlAnalysisContainer.paginationBar.PageSelectedEventHandler += PaginationBar_PageSelected;
            ctrlAnalysisContainer.paginationBar.SeeMoreClickedEventHandler += PaginationBar_SeeMoreClicked;
            ctrlAnalysisContainer.AnalysisLocationUpdated += ctrlAnalysisContainer_AnalysisLocationUpdated;

            grpAll.Controls.Add(ctrlSortBy);
            grpAll.Controls.Add(ctrlAnalysisContainer);

            base.Controls.Add(grpAll);

            // The toolbar is added after grpAll, so WinForms docks it first and it takes the top
            // strip; the Fill group then gets the rest instead of covering it.
            base.Controls.Add(tlbFlat);
            base.ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic) return;

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText("Analysis", 0);
        }

        /// <summary>
        /// Mirrors the X position for right-to-left: new X = group width − control width − old X.
        /// Example: group 800, control 200, X 595 gives 5.
        /// </summary>
        private void UpdateLocation()
        {
            if (!GlobalFlags.IsArabic) return;
            ctrlSortBy.Location = new Point(grpAll.Width - ctrlSortBy.Size.Width - ctrlSortBy.Location.X, ctrlSortBy.Location.Y);
        }

        /// <summary>
        /// Adds the search box, a separator and the refresh button to the toolbar in that order,
        /// with right-to-left set on each when Arabic is active.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (GlobalFlags.IsArabic)
                tlbFlat.RightToLeft = RightToLeft.Yes;

            ctrlTxtCompanies = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.None);
            if (GlobalFlags.IsArabic) ctrlTxtCompanies.RightToLeft = RightToLeft.Yes;
            ctrlTxtCompanies.Width = 290;
            ctrlTxtCompanies.DefaultText = TcTextTranslation.ArabizingFormText("Analysis Ticker", 46);
            ctrlTxtCompanies.ItemSelected += AutoCompleteTextBox_ItemSelected;
            tlbFlat.Controls.Add(ctrlTxtCompanies);

            FlatAutoHideToolbarSeprator tlbSeprator1 = new FlatAutoHideToolbarSeprator();
            tlbFlat.Controls.Add(tlbSeprator1);

            btnRefresh = new FlatAutoHideToolbarItem();
            btnRefresh.ItemText = TcTextTranslation.ArabizingFormText("Refresh", 8);
            btnRefresh.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            btnRefresh.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            btnRefresh.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh;
            btnRefresh.Click += Refresh_Click;

            if (GlobalFlags.IsArabic) btnRefresh.RightToLeft = RightToLeft.Yes;
            tlbFlat.Controls.Add(btnRefresh);
        }

        /// <summary>
        /// Refresh goes back to page one and then reloads.
        /// </summary>
        private void Refresh_Click(object sender, EventArgs e)
        {
            ctrlAnalysisContainer.paginationBar.ResetSelectedPageToFirstOne();
            SetWatchList();
        }

        private void GrpAll_SizeChanged(object sender, EventArgs e)
        {
            UpdateSortByControlLocation();
        }

        /// <summary>
        /// Unsubscribing stops the service from pushing events to a screen that has been disposed.
        /// </summary>
        private void MDI_Child_CompanyAnalysis_Disposed(object sender, System.EventArgs e)
        {
            AnalysisService.Instance.RemoveSubscriber(this);
        }

        private void PaginationBar_PageSelected(object sender, EventArgs e)
        {
            SetWatchList();
        }

        /// <summary>
        /// Logs the action and then opens the company's analysis page on the community portal. It
        /// returns without opening if the company is unknown, and any exception is logged and
        /// swallowed.
        /// </summary>
        private void PaginationBar_SeeMoreClicked(object sender, EventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.CommunityPortal_AnalysisScreen_Opened, "", "");
                CompanyRowInfo objCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(_CompanySymbol);

                if (objCompanyInfo == null)
                    return;

                // The link template comes from configuration; "Analysis" fills placeholder 0 and
                // the company ID fills placeholder 1.
                string url = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_CompanyPage, "Analysis", objCompanyInfo.CompanyID);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(url);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The page must be reset before OrderBy is assigned, because the OrderBy setter reloads at
        /// once using the currently selected page.
        /// </summary>
        private void ctrlSortBy_SortByChangedEventHandler(object sender, EventArgs e)
        {
            ctrlAnalysisContainer.paginationBar.ResetSelectedPageToFirstOne();
            OrderBy = ctrlSortBy.OrderBy;
            ServerLogger.Instance.LogAction(ServerLogMessageType.CommunityPortal_AnalysisScreen_SortByChange, this.OrderBy.ToString(), "");
        }

        private void ctrlAnalysisContainer_AnalysisLocationUpdated(object sender, EventArgs e)
        {
            UpdateSortByControlLocation();
        }

        /// <summary>
        /// Puts the sort control's right edge at the end of the container's ticket row: container X
        /// + TicketsEndLocationX − control width. Example: 4 + 700 − 150 = 554. For Arabic, the
        /// result is then mirrored across the group width.
        /// </summary>
        private void UpdateSortByControlLocation()
        {
            Point newSortbyLocation = new Point(ctrlAnalysisContainer.Location.X + ctrlAnalysisContainer.TicketsEndLocationX - ctrlSortBy.Width, ctrlSortBy.Location.Y);

            if (GlobalFlags.IsArabic)
            {
                newSortbyLocation = new Point(grpAll.Width - ctrlSortBy.Size.Width - newSortbyLocation.X, newSortbyLocation.Y);
            }

            ctrlSortBy.Location = newSortbyLocation;
        }

        #region Call Server Side
        /// <summary>
        /// Clears the container first, so the old posts disappear even when the company is unknown.
        /// It returns before queueing anything when no company info is found, for example for an
        /// empty symbol. The window title is updated in finally on every path.
        /// </summary>
        private void SetWatchList()
        {
            if (this.IsDisposed)
            {
                return;
            }

            try
            {
                ctrlAnalysisContainer.ClearControls();
                CompanyRowInfo objCompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);

                if (objCompanyInfo == null)
                    return;

                ctrlAnalysisContainer.ShowLoadingImage();

                // The thread id comes from the window GUID, so all requests from one window share
                // an id and other windows use their own.
                string threadId = WindowGUID + "ooFS";

                this._RequestInfo = new clsRequestInfo(threadId);
                this._RequestInfo.MethodName = LoadHistoricalData;
                // Index 0 is this screen and index 1 is the company ID, which LoadHistoricalData
                // reads.
                this._RequestInfo.Parameters = new object[] { this, objCompanyInfo.CompanyID };

                AsyncWorker.GetInstance.AddRequest(threadId, _RequestInfo);
            }
            finally
            {
                UpdateWindowTitle();
            }
        }

        /// <summary>
        /// Runs through the async worker and reads OrderBy and the selected page when it runs, not
        /// when it was queued. Newest sorts by creation time; any other order sorts by readers.
        /// </summary>
        private void LoadHistoricalData(object[] parameters)
        {
            string symbols = ConversionUtils.ToString(parameters[1]);
            string orderBy = this.OrderBy == AnalysisOrderBy.Newest ? "A.creationtime" : "A.readers";

            int pageNumber = ctrlAnalysisContainer.paginationBar.SelectedPage;
            // The service delivers its result to PublishBulkRealTimeData, the same method the push
            // handlers use.
            AnalysisService.Instance.GetCompanyAnalysisOnNewThread(symbols, orderBy, pageNumber, new AnalysisService.DelegateGetCompanyAnalysisCallBack(PublishBulkRealTimeData));
        }

        /// <summary>
        /// Does nothing if the window has no handle or is disposed. Otherwise it stores the given
        /// list as the cache and fills the container. The loading image is hidden in finally on
        /// every path, including the early return.
        /// </summary>
        void PublishBulkRealTimeData(List<AnalysisInfo> lstAnalysis)
        {

            try
            {
                if (!IsHandleCreated || IsDisposed) return;

                ctrlAnalysisContainer.ShowLoadingImage();
                    _LstAnalysis = lstAnalysis;                  
                ctrlAnalysisContainer.FillAnalysis(_LstAnalysis);

            }
            finally
            {
                ctrlAnalysisContainer.HideLoadingImage();
            }
        }
        #endregion

        #region Clone Screen

        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// Shows the unauthorized message and stops if the feature is not authorized, and stops
        /// silently if another screen of this type may not be opened. Otherwise it clones the
        /// current properties, sets the clone's auto-link to gray and opens the clone floating.
        /// </summary>
        public override void CloneScreen()
        {
            UnAuthorizedFeatureReason unAuthorizedReason;
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CompanyAnalysis, out unAuthorizedReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.CompanyAnalysis, this, unAuthorizedReason);
                return;
            }

            if (!DockableScreensService.Instance.IsAllowToOpenScreen(this.Type)) return;

            clsAnalysisCompanyProperties clonedProperties = (clsAnalysisCompanyProperties)clsPropertiesReadWrite.CloneProperties(this.Properties);
            
            CompanyAnalysisScreen cloneScreen = new CompanyAnalysisScreen();
            clonedProperties.AutoLink = TickerChartDocking.Docking.AutoLinkColor.Gray;
            // Assigning Properties runs SetProperties, which loads the clone's restored symbol and
            // order.
            cloneScreen.Properties = clonedProperties;

            TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent.OpenDockableWindow(cloneScreen, TickerChartDocking.Docking.DockState.Float);
        }
        #endregion

        public string GetActiveSymbol()
        {
            return CompanySymbol;
        }

        public void PrintScreen()
        {
        }

        public void PrintPreviewScreen()
        {
        }

        // A company chosen in the search box becomes the screen's company.
        private void AutoCompleteTextBox_ItemSelected(CompanyRowInfo company)
        {
            CompanySymbol = company.Symbol;
        }

        public void UpdateAutoLinkScreen(string symbol)
        {
            CompanySymbol = symbol;
        }

        /// <summary>
        /// Reloads the current page without resetting it to the first one.
        /// </summary>
        public void Reset()
        {
            SetWatchList();
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {
        }

        /// <summary>
        /// Posts are matched by Name. A delete removes the post if it is present, whatever its
        /// company. A new post is ignored if it is for another company or is already present;
        /// otherwise it goes to the top. An edit removes the old entry, if any, and puts the new
        /// one at the top. If no flag is set, the unchanged list is still republished. Example:
        /// [A,B,C] with C edited becomes [C',A,B].
        /// </summary>
        public void HandleAnalysisPushRealTime(AnalysisInfo analysisInfo, bool isNew, bool isEdited, bool isDeleted)
        {
            int analysisIndex = GetAnalysisIndexByName(analysisInfo.Name);

            if (isDeleted)
            {
                if (analysisIndex <= -1) return;
                
                _LstAnalysis.RemoveAt(analysisIndex);                

                PublishBulkRealTimeData(_LstAnalysis);
            }
            else
            {
                if (analysisInfo.CompanyInfo.Symbol != CompanySymbol) return;
              
                if (isNew)
                {
                    if (analysisIndex > -1) return;

                    _LstAnalysis.Insert(0, analysisInfo);
                }
                else if (isEdited)
                {                    
                    if (analysisIndex > -1)
                        _LstAnalysis.RemoveAt(analysisIndex);

                    _LstAnalysis.Insert(0, analysisInfo);
                }

                PublishBulkRealTimeData(_LstAnalysis);
            }
        }

        /// <summary>
        /// Updates one post in the container without changing _LstAnalysis.
        /// </summary>
        public void AnalysisStateUpdated(AnalysisInfo analysisInfo)
        {
            ctrlAnalysisContainer.UpdateAnalysisInfo(analysisInfo);
        }

        /// <summary>
        /// Searches the list in order and returns the first post with the given name, or -1 if
        /// there is none.
        /// </summary>
        private int GetAnalysisIndexByName(string analysisName)
        {
            for (int i = 0; i < _LstAnalysis.Count; i++)
            {
                if (_LstAnalysis[i].Name == analysisName)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Disposes the component container, if any, before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Also wires Disposed, which unsubscribes from the service, and the form's SizeChanged,
        /// which repositions the sort control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Disposed += MDI_Child_CompanyAnalysis_Disposed;
            this.SizeChanged += GrpAll_SizeChanged;
            this.Name = "";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

    }
}
