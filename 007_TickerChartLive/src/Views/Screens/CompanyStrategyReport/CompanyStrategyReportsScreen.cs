using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Common;
using Common.Market;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.AutoHideToolbar;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.MarketWatch;
using TickerChartLive.Services.NumericalReport;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TechnicalStrategyReports;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using ObtaRia;
using ApplicationProperties = TickerChartLive.Services.ApplicationProperties;
using AvailableColumns = TickerChartLive.Services.AvailableColumns;
using CustomGridControl = FenvoVo.CustomControls.CustomGridControl;

namespace TickerChartLive.Views.Screens.CompanyStrategyReport
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public partial class CompanyStrategyReportsScreen : TCDockContent, IScreen, INumericalReportSubscriber
    {
        /// <summary>
        /// Starts empty and is replaced only by UpdateChartData, which ignores null or empty
        /// symbols, so once a symbol is set it can never return to empty. The title, subscription
        /// symbol set and chart-opening code all read it.
        /// </summary>
        protected string _CompanySymbol = "";
        /// <summary>
        /// Holds the interval and the persisted settings. The constructor fills it with defaults,
        /// SetProperties replaces the whole object, and GetProperties writes the current state back
        /// into it and returns that same instance rather than a new one.
        /// </summary>
        private TickerChartLive_Properties.clsCompanyStrategyReportProperties lProperties;
        /// <summary>
        /// True from construction until OnLoad. While it is set, LoadReport and OnClientSizeChanged
        /// return at once, so symbol and property assignments made before the form loads only store
        /// values, and the first real grid build and layout happen in OnLoad.
        /// </summary>
        private bool IsLoading = true;
        /// <summary>
        /// Created in the constructor with this screen as its owner. Every pushed report message is
        /// forwarded to it, and the formatting handler reads its CloseValue to colour
        /// moving-average cells.
        /// </summary>
        public CompanyStrategyReportsScreenRealTime CompanyStrategyReportsScreenRealTime;

        internal CustomAutoHideToolbar CustomAutoHideToolbar;
        internal FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel CustomPanel;
        internal FenvoVo.CustomControls.CustomLabel TitleAll;
        internal FenvoVo.CustomControls.CustomGridControl.CustomGrid GridAllReports;
        internal FenvoVo.CustomControls.CustomLabel TitleMovingAverages;
        internal FenvoVo.CustomControls.CustomGridControl.CustomGrid GridMovingAverages;
        internal FenvoVo.CustomControls.CustomLabel TitleIchemoko;
        internal FenvoVo.CustomControls.CustomGridControl.CustomGrid GridIchemoko;
        internal FenvoVo.CustomControls.CustomLabel TitleIndicatorsSignals;
        internal FenvoVo.CustomControls.CustomGridControl.CustomGrid GridIndicatorsSignals;
        internal FenvoVo.CustomControls.CustomLabel TitleOverBoughtOverSell;
        internal FenvoVo.CustomControls.CustomGridControl.CustomGrid GridOverBoughtOverSell;
        internal FenvoVo.CustomControls.CustomLabel TitleIndicatorsStatus;
        internal FenvoVo.CustomControls.CustomGridControl.CustomGrid GridIndicatorsStatus;
        /// <summary>
        /// Maps each report column key to the grid cell that shows its value, which is column 1 or
        /// column 3 of that key's row. Each summation row adds two more entries keyed by grid name.
        /// InitGrids clears it before every rebuild. Dictionary.Add throws on a key already
        /// present, so a column key that appears twice, even in two different grids, ends filling
        /// of the grid that meets it second, and that grid's catch block logs the error.
        /// </summary>
        public Dictionary<string, iGCell> dic_CellsByStrategyId = new Dictionary<string, iGCell>();
        internal FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl TBI_AutoCompleteTextBox;
        internal FlatAutoHideToolbarSeprator AutoHideToolbarSeprator;
        internal FlatAutoHideToolbarItem TTM_AutoHideToolbarItem;
        private Common.AsyncWorker.clsRequestInfo _requestInfo;

        /// <summary>
        /// CloneScreen checks the open-screen limit against this same value.
        /// </summary>
        public override TickerChartLive.Services.Screens.ScreenType Type
        {
            get { return ScreenType.CompanyNumericalReport; }
        }

        public override Size DefaultSize
        {
            get { return new Size(535, 450); }
        }

        /// <summary>
        /// The screen is not tied to a watchlist, so no ID is returned.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        /// <summary>
        /// Both checks must pass. The feature itself must be authorized, and the count of open
        /// screens of this type must not be over the maximum.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CompanyTechnicalStrategyReport))
                    return false;

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// The interval is kept in lProperties rather than in a field of its own, so it is saved
        /// with the screen and is the value NumericalReportInterval gives to the topic service.
        /// </summary>
        public string TechnicalReportInterval
        {
            get { return lProperties.TechnicalReportInterval; }
            set { lProperties.TechnicalReportInterval = value; }
        }

        /// <summary>
        /// The setter never writes _CompanySymbol itself. UpdateChartData does that, and it ignores
        /// null or empty input, in which case the old symbol stays while the text box is still
        /// asked to select the given value. The setter uses TBI_AutoCompleteTextBox, which
        /// InitFlatToolbar creates, so it cannot be used before the constructor has run that step.
        /// </summary>
        public string CompanySymbol
        {
            get { return _CompanySymbol; }
            set
            {
                UpdateChartData(value);
                TBI_AutoCompleteTextBox.SetSelectedItem(value);
            }
        }

        /// <summary>
        /// The result is the runtime type name, a comma and the window's GUID.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "," + WindowGUID;
        }

        /// <summary>
        /// A custom title takes precedence. Only when it is empty are the company's info and the
        /// translated "(Reports Company)" suffix added.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            var titleInfo = new CompanyWindowTitleInfo();
            titleInfo.Title = new WindowTitleTextItem(CustomTitle);

            if (string.IsNullOrEmpty(titleInfo.Title.Text))
            {
                titleInfo.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
                titleInfo.TitleEndExtraParams.Add(new WindowTitleTextItem(string.Format("({0} {1})", TcTextTranslation.ArabizingFormText("Reports", 1), TcTextTranslation.ArabizingFormText("Company", 0))));
            }

            return titleInfo;
        }

        public TickerChartLive_Properties.clsProperties Properties
        {
            set { SetProperties((TickerChartLive_Properties.clsCompanyStrategyReportProperties)value); }
            get { return GetProperties(); }
        }

        /// <summary>
        /// Copies the window GUID, title, tab properties, symbol and auto-link into lProperties and
        /// returns that object. The interval is already kept there. An exception is logged and the
        /// object is returned partly updated.
        /// </summary>
        private TickerChartLive_Properties.clsCompanyStrategyReportProperties GetProperties()
        {
            try
            {
                lProperties.WindowGUID = WindowGUID;
                lProperties.Title = CustomTitle;

                GetTabProperties(lProperties);

                lProperties.Symbol = CompanySymbol;
                lProperties.AutoLink = AutoLink;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return lProperties;
        }

        /// <summary>
        /// The order matters. lProperties is replaced first, so the stored interval is in place
        /// before the symbol assignment below runs UpdateChartData. If any step throws, the error
        /// is logged and the steps after it are skipped.
        /// </summary>
        private void SetProperties(TickerChartLive_Properties.clsCompanyStrategyReportProperties lProperties)
        {
            try
            {
                this.lProperties = lProperties;

                CustomTitle = this.lProperties.Title;
                AutoLink = this.lProperties.AutoLink;

                SetTabProperties(lProperties);

                // This goes through UpdateChartData. Before OnLoad it only records the symbol and
                // its market authorization, because LoadReport returns while IsLoading is true.
                CompanySymbol = this.lProperties.Symbol;
                TBI_AutoCompleteTextBox.SetSelectedItem(lProperties.Symbol);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The order of calls matters. InitDesigner must run before the text, layout and mirroring
        /// steps, because they use the labels and grids it creates. InitFlatToolbar creates the
        /// symbol box and the interval item, which the CompanySymbol setter and the interval
        /// caption code need. Toolbar is assigned only after the toolbar has been filled.
        /// </summary>
        public CompanyStrategyReportsScreen()
        {
            InitializeComponent();

            this.lProperties = (TickerChartLive_Properties.clsCompanyStrategyReportProperties)TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsCompanyStrategyReportProperties));

            this.InitDesigner();

            this.CompanyStrategyReportsScreenRealTime = new CompanyStrategyReportsScreenRealTime(this);

            // The screen registers here and unregisters in the Disposed handler wired in
            // InitializeComponent. What it subscribes to is read back through
            // NumericalReportSymbols and NumericalReportInterval.
            NumericalReportTopicService.Instance.RegisterSubscriber(this);

            this.SetControlsDirection();
            this.SetControlsText();
            this.UpdateLayout();
            this.InitFlatToolbar();

            this.Toolbar = this.CustomAutoHideToolbar;
        }

        #region 'Designer'
        /// <summary>
        /// Creates the toolbar, the panel and six label and grid pairs, then wires the grid events.
        /// GridAllReports gets no CellDynamicContents handler, so its cells show only the captions
        /// set in InitGridAllReports. Each pair is placed 22 pixels below the bottom of the grid
        /// above it, and each grid 7 pixels below its own label. Any exception is logged and the
        /// remaining setup is skipped.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                CustomAutoHideToolbar = new CustomAutoHideToolbar();

                CustomPanel = new FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel();

                TitleAll = new FenvoVo.CustomControls.CustomLabel();
                GridAllReports = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
                GridAllReports.CellDynamicFormatting += Grids_CellDynamicFormatting;
                GridAllReports.MouseDoubleClick += Grids_OnMouseDoubleClick;

                TitleMovingAverages = new FenvoVo.CustomControls.CustomLabel();
                GridMovingAverages = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
                GridMovingAverages.CellDynamicFormatting += Grids_CellDynamicFormatting;
                GridMovingAverages.CellDynamicContents += Grids_CellDynamicContents;
                GridMovingAverages.MouseDoubleClick += Grids_OnMouseDoubleClick;

                TitleIndicatorsStatus = new FenvoVo.CustomControls.CustomLabel();
                GridIndicatorsStatus = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
                GridIndicatorsStatus.CellDynamicFormatting += Grids_CellDynamicFormatting;
                GridIndicatorsStatus.CellDynamicContents += Grids_CellDynamicContents;
                GridIndicatorsStatus.MouseDoubleClick += Grids_OnMouseDoubleClick;

                TitleIndicatorsSignals = new FenvoVo.CustomControls.CustomLabel();
                GridIndicatorsSignals = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
                GridIndicatorsSignals.CellDynamicFormatting += Grids_CellDynamicFormatting;
                GridIndicatorsSignals.CellDynamicContents += Grids_CellDynamicContents;
                GridIndicatorsSignals.MouseDoubleClick += Grids_OnMouseDoubleClick;

                TitleOverBoughtOverSell = new FenvoVo.CustomControls.CustomLabel();
                GridOverBoughtOverSell = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
                GridOverBoughtOverSell.CellDynamicFormatting += Grids_CellDynamicFormatting;
                GridOverBoughtOverSell.CellDynamicContents += Grids_CellDynamicContents;
                GridOverBoughtOverSell.MouseDoubleClick += Grids_OnMouseDoubleClick;

                TitleIchemoko = new FenvoVo.CustomControls.CustomLabel();
                GridIchemoko = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
                GridIchemoko.CellDynamicFormatting += Grids_CellDynamicFormatting;
                GridIchemoko.CellDynamicContents += Grids_CellDynamicContents;
                GridIchemoko.MouseDoubleClick += Grids_OnMouseDoubleClick;

                this.SuspendLayout();
                // 
                // CustomAutoHideToolbar
                // 
                this.CustomAutoHideToolbar.Dock = System.Windows.Forms.DockStyle.Top;
                this.CustomAutoHideToolbar.Location = new System.Drawing.Point(0, 0);
                this.CustomAutoHideToolbar.Name = "CustomAutoHideToolbar";
                this.CustomAutoHideToolbar.Padding = new System.Windows.Forms.Padding(5);
                this.CustomAutoHideToolbar.Size = new System.Drawing.Size(794, 30);
                this.CustomAutoHideToolbar.TabIndex = 16;
                this.CustomAutoHideToolbar.TabStop = true;
                // 
                // CustomPanel
                // 
                this.CustomPanel.Location = new System.Drawing.Point(0, 30);
                // The panel is first sized from the form size at this point, which
                // InitializeComponent has just set, less 75 pixels. Once loaded,
                // OnClientSizeChanged resizes it to the form height less 40.
                this.CustomPanel.Size = new System.Drawing.Size(this.Width, this.Height - 75);
                this.CustomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.CustomPanel.AutoScroll = false;
                // 
                // TitleAll
                // 
                this.TitleAll.AutoSize = true;
                this.TitleAll.BackColor = System.Drawing.Color.Transparent;
                this.TitleAll.Location = new System.Drawing.Point(10, 10);
                this.TitleAll.Name = "TitleAll";
                this.TitleAll.Size = new System.Drawing.Size(77, 18);
                this.TitleAll.TabIndex = 14;
                this.TitleAll.NonResizableFont = true;
                // 
                // GridAllReport
                // 
                this.GridAllReports.LayoutObject.Flags = (iGLayoutFlags)((int)iGLayoutFlags.DefaultRowHeight | (int)iGLayoutFlags.DefaultColWidth);
                this.GridAllReports.BorderStyle = iGBorderStyle.Fixed3D;
                this.GridAllReports.RowHeader.Visible = false;
                this.GridAllReports.HotTracking = false;
                this.GridAllReports.Name = "GridAllReport";
                this.GridAllReports.PageCapacity = 300;
                this.GridAllReports.SelCellsForeColor = System.Drawing.Color.Empty;
                this.GridAllReports.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
                this.GridAllReports.SelectionMode = iGSelectionMode.One;
                this.GridAllReports.Size = new System.Drawing.Size(713, 155);
                // The label sits at Y 10 with height 18, so the grid goes to 10 + 18 + 7 = 35.
                this.GridAllReports.Location = new System.Drawing.Point(10, this.TitleAll.Location.Y + this.TitleAll.Height + 7);
                // 
                // TitleMovingAverages
                // 
                this.TitleMovingAverages.AutoSize = true;
                this.TitleMovingAverages.BackColor = System.Drawing.Color.Transparent;
                // The grid above starts at 35 and is 155 pixels high, so this label sits at 35 +
                // 155 + 22 = 212, and the grid under it at 212 + 18 + 7 = 237.
                // UpdateControlsLocations applies the same 22 and 7 pixel gaps when the heights
                // change.
                this.TitleMovingAverages.Location = new System.Drawing.Point(10, this.GridAllReports.Location.Y + this.GridAllReports.Height + 22);
                this.TitleMovingAverages.Name = "TitleMovingAverages";
                this.TitleMovingAverages.Size = new System.Drawing.Size(77, 18);
                this.TitleMovingAverages.TabIndex = 14;
                this.TitleMovingAverages.NonResizableFont = true;
                // 
                // GridMovingAverages
                // 
                this.GridMovingAverages.LayoutObject.Flags = (iGLayoutFlags)((int)iGLayoutFlags.DefaultRowHeight | (int)iGLayoutFlags.DefaultColWidth);
                this.GridMovingAverages.BorderStyle = iGBorderStyle.Fixed3D;
                this.GridMovingAverages.RowHeader.Visible = false;
                this.GridMovingAverages.HotTracking = false;
                this.GridMovingAverages.Name = "GridMovingAverages";
                this.GridMovingAverages.PageCapacity = 300;
                this.GridMovingAverages.SelCellsForeColor = System.Drawing.Color.Empty;
                this.GridMovingAverages.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
                this.GridMovingAverages.SelectionMode = iGSelectionMode.One;
                this.GridMovingAverages.Location = new System.Drawing.Point(this.TitleMovingAverages.Location.X, this.TitleMovingAverages.Location.Y + this.TitleMovingAverages.Height + 7);
                this.GridMovingAverages.Size = new System.Drawing.Size(713, 199);
                // 
                // TitleIndicatorsStatus
                // 
                this.TitleIndicatorsStatus.AutoSize = true;
                this.TitleIndicatorsStatus.BackColor = System.Drawing.Color.Transparent;
                // The panel stacks the sections as Moving Averages, Indicators Status, Indicators
                // Signals, Over Bought/Over Sell, then Ichimoko. The summary grid lists its rows
                // in a different order.
                this.TitleIndicatorsStatus.Location = new System.Drawing.Point(10, this.GridMovingAverages.Location.Y + this.GridMovingAverages.Height + 22);
                this.TitleIndicatorsStatus.Name = "TitleIndicatorsStatus";
                this.TitleIndicatorsStatus.Size = new System.Drawing.Size(77, 18);
                this.TitleIndicatorsStatus.TabIndex = 14;
                this.TitleIndicatorsStatus.NonResizableFont = true;
                // 
                // GridIndicatorsStatus
                // 
                this.GridIndicatorsStatus.LayoutObject.Flags = (iGLayoutFlags)((int)iGLayoutFlags.DefaultRowHeight | (int)iGLayoutFlags.DefaultColWidth);
                this.GridIndicatorsStatus.BorderStyle = iGBorderStyle.Fixed3D;
                this.GridIndicatorsStatus.RowHeader.Visible = false;
                this.GridIndicatorsStatus.HotTracking = false;
                this.GridIndicatorsStatus.Name = "GridIndicatorsStatus";
                this.GridIndicatorsStatus.PageCapacity = 300;
                this.GridIndicatorsStatus.SelCellsForeColor = System.Drawing.Color.Empty;
                this.GridIndicatorsStatus.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
                this.GridIndicatorsStatus.SelectionMode = iGSelectionMode.One;
                this.GridIndicatorsStatus.Location = new System.Drawing.Point(10, this.TitleIndicatorsStatus.Location.Y + this.TitleIndicatorsStatus.Height + 7);
                this.GridIndicatorsStatus.Size = new System.Drawing.Size(713, 178);
                // 
                // TitleIndicatorsSignals
                // 
                this.TitleIndicatorsSignals.AutoSize = true;
                this.TitleIndicatorsSignals.BackColor = System.Drawing.Color.Transparent;
                this.TitleIndicatorsSignals.Location = new System.Drawing.Point(10, this.GridIndicatorsStatus.Location.Y + this.GridIndicatorsStatus.Height + 22);
                this.TitleIndicatorsSignals.Name = "TitleIndicatorsSignals";
                this.TitleIndicatorsSignals.Size = new System.Drawing.Size(77, 18);
                this.TitleIndicatorsSignals.TabIndex = 14;
                this.TitleIndicatorsSignals.NonResizableFont = true;
                // 
                // GridIndicatorsSignals
                // 
                this.GridIndicatorsSignals.LayoutObject.Flags = (iGLayoutFlags)((int)iGLayoutFlags.DefaultRowHeight | (int)iGLayoutFlags.DefaultColWidth);
                this.GridIndicatorsSignals.BorderStyle = iGBorderStyle.Fixed3D;
                this.GridIndicatorsSignals.RowHeader.Visible = false;
                this.GridIndicatorsSignals.HotTracking = false;
                this.GridIndicatorsSignals.Name = "GridIndicatorsSignals";
                this.GridIndicatorsSignals.PageCapacity = 300;
                this.GridIndicatorsSignals.SelCellsForeColor = System.Drawing.Color.Empty;
                this.GridIndicatorsSignals.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
                this.GridIndicatorsSignals.SelectionMode = iGSelectionMode.One;
                this.GridIndicatorsSignals.Location = new System.Drawing.Point(10, this.TitleIndicatorsSignals.Location.Y + this.TitleIndicatorsSignals.Height + 7);
                this.GridIndicatorsSignals.Size = new System.Drawing.Size(713, 200);
                // 
                // TitleOverBoughtOverSell
                // 
                this.TitleOverBoughtOverSell.AutoSize = true;
                this.TitleOverBoughtOverSell.BackColor = System.Drawing.Color.Transparent;
                this.TitleOverBoughtOverSell.Location = new System.Drawing.Point(10, this.GridIndicatorsSignals.Location.Y + this.GridIndicatorsSignals.Height + 22);
                this.TitleOverBoughtOverSell.Name = "TitleOverBoughtOverSell";
                this.TitleOverBoughtOverSell.Size = new System.Drawing.Size(77, 18);
                this.TitleOverBoughtOverSell.TabIndex = 14;
                this.TitleOverBoughtOverSell.NonResizableFont = true;
                // 
                // GridOverBoughtOverSell
                // 
                this.GridOverBoughtOverSell.LayoutObject.Flags = (iGLayoutFlags)((int)iGLayoutFlags.DefaultRowHeight | (int)iGLayoutFlags.DefaultColWidth);
                this.GridOverBoughtOverSell.BorderStyle = iGBorderStyle.Fixed3D;
                this.GridOverBoughtOverSell.RowHeader.Visible = false;
                this.GridOverBoughtOverSell.HotTracking = false;
                this.GridOverBoughtOverSell.Name = "GridOverBoughtOverSell";
                this.GridOverBoughtOverSell.PageCapacity = 300;
                this.GridOverBoughtOverSell.SelCellsForeColor = System.Drawing.Color.Empty;
                this.GridOverBoughtOverSell.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
                this.GridOverBoughtOverSell.SelectionMode = iGSelectionMode.One;
                this.GridOverBoughtOverSell.Location = new System.Drawing.Point(10, this.TitleOverBoughtOverSell.Location.Y + this.TitleOverBoughtOverSell.Height + 7);
                this.GridOverBoughtOverSell.Size = new System.Drawing.Size(713, 135);
                // 
                // TitleIchemoko
                // 
                this.TitleIchemoko.AutoSize = true;
                this.TitleIchemoko.BackColor = System.Drawing.Color.Transparent;
                this.TitleIchemoko.Location = new System.Drawing.Point(10, this.GridOverBoughtOverSell.Location.Y + this.GridOverBoughtOverSell.Height + 22);
                this.TitleIchemoko.Name = "TitleIchemoko";
                this.TitleIchemoko.Size = new System.Drawing.Size(77, 18);
                this.TitleIchemoko.TabIndex = 14;
                this.TitleIchemoko.NonResizableFont = true;
                // 
                // GridIchemoko
                // 
                this.GridIchemoko.LayoutObject.Flags = (iGLayoutFlags)((int)iGLayoutFlags.DefaultRowHeight | (int)iGLayoutFlags.DefaultColWidth);
                this.GridIchemoko.BorderStyle = iGBorderStyle.Fixed3D;
                this.GridIchemoko.RowHeader.Visible = false;
                this.GridIchemoko.HotTracking = false;
                this.GridIchemoko.Name = "GridIchemoko";
                this.GridIchemoko.PageCapacity = 300;
                this.GridIchemoko.SelCellsForeColor = System.Drawing.Color.Empty;
                this.GridIchemoko.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
                this.GridIchemoko.SelectionMode = iGSelectionMode.One;
                this.GridIchemoko.Location = new System.Drawing.Point(10, this.TitleIchemoko.Location.Y + this.TitleIchemoko.Height + 7);
                this.GridIchemoko.Size = new System.Drawing.Size(713, 95);
                // 
                // CompanyStrategyReportsScreen
                // 
                this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

                // The toolbar goes on the form itself, while all labels and grids go into
                // CustomPanel. The double-click handler can therefore bring a section into view by
                // setting only the panel's vertical scroll value.
                this.Controls.Add(this.CustomAutoHideToolbar);

                this.CustomPanel.Controls.Add(this.TitleAll);
                this.CustomPanel.Controls.Add(this.GridAllReports);
                this.CustomPanel.Controls.Add(this.TitleMovingAverages);
                this.CustomPanel.Controls.Add(this.GridMovingAverages);
                this.CustomPanel.Controls.Add(this.TitleIndicatorsStatus);
                this.CustomPanel.Controls.Add(this.GridIndicatorsStatus);
                this.CustomPanel.Controls.Add(this.TitleIndicatorsSignals);
                this.CustomPanel.Controls.Add(this.GridIndicatorsSignals);
                this.CustomPanel.Controls.Add(this.TitleOverBoughtOverSell);
                this.CustomPanel.Controls.Add(this.GridOverBoughtOverSell);
                this.CustomPanel.Controls.Add(this.TitleIchemoko);
                this.CustomPanel.Controls.Add(this.GridIchemoko);

                this.Controls.Add(this.CustomPanel);

                this.ResumeLayout(true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        /// <summary>
        /// Sets controls direction to RightToLeft if Arabic language is selected.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                    this.RightToLeft = RightToLeft.Yes;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        private void SetControlsText()
        {
            try
            {
                this.Text = TcTextTranslation.ArabizingFormText("Technical Strategy Reports", 0);
				this.TitleAll.Text = TcTextTranslation.ArabizingFormText("Technical Reports", 8);
				this.TitleMovingAverages.Text = TcTextTranslation.ArabizingFormText("Moving Averages", 9);
				this.TitleIchemoko.Text = TcTextTranslation.ArabizingFormText("IchimokuCloud", 10);
				this.TitleIndicatorsSignals.Text = TcTextTranslation.ArabizingFormText("Indicators Signals", 11);
				this.TitleOverBoughtOverSell.Text = TcTextTranslation.ArabizingFormText("Over Bought/Over Sell", 12);
				this.TitleIndicatorsStatus.Text = TcTextTranslation.ArabizingFormText("Indicators Status", 13);
			}
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        /// <summary>
        /// Sets layout needed by report screen.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                // The panel is anchored on all four sides and also docked at the bottom.
                // OnClientSizeChanged still sets its size explicitly once the screen is loaded.
                this.CustomPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;

                // This runs once from the constructor and again on every loaded client-size
                // change. Each time it runs after OnClientSizeChanged has recomputed the
                // horizontal positions.
                if (GlobalFlags.IsArabic)
                    ControlMirroringUtils.MirrorControls(new Control[] { GridAllReports, GridMovingAverages, GridIchemoko, GridIndicatorsSignals, GridOverBoughtOverSell, GridIndicatorsStatus, TitleAll, TitleMovingAverages, TitleIchemoko, TitleIndicatorsSignals, TitleOverBoughtOverSell, TitleIndicatorsStatus }, true, true);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The dictionary is cleared first because every grid builder adds its keys again. Each
        /// builder has its own catch, so a failure in one grid is logged and the builders after it
        /// still run.
        /// </summary>
        private void InitGrids()
        {
            try
            {
                dic_CellsByStrategyId.Clear();

                InitGridAllReports();
                InitGridIchemoko();
                InitGridMovingAverages();
                InitGridIndicatorStatus();
                InitGridOverBoughtOverSell();
                InitGridTechnicalSignals();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Builds the summary grid with fixed rows, keyed by TechnicalReportType names in the order
        /// MA, Ichemoko, TechnicalSignals, OverBought_OverSell, IndicatorStatus, followed by a row
        /// keyed "Abrand". Grids_OnMouseDoubleClick relies on row indexes 0 to 4 keeping this
        /// order. Only the caption column is filled here.
        /// </summary>
        private void InitGridAllReports()
        {
            try
            {
                GridAllReports.Cols.Clear();
                GridAllReports.Rows.Clear();

                // The starting widths 500 + 150 + 150 make 800. GridAllReportsOnResize keeps these
                // same proportions of 0.625, 0.1875 and the remainder.
                AddGridColumn(GridAllReports, "column_caption", TcTextTranslation.ArabizingFormText("Report Columns", 16), 500, false, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridAllReports, "column_type1", TcTextTranslation.ArabizingFormText("Moving Averages", 2), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridAllReports, "column_type2", TcTextTranslation.ArabizingFormText("Over Bought/Over Sell", 3), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);

                var row = GridAllReports.Rows.Add();
                TechnicalReportType type = TechnicalReportType.MA;
                row.Key = type.ToString();
                row.Cells["column_caption"].Value = TcTextTranslation.ArabizingFormText("Moving Averages", 1);

                var row_IchemokoCloud = GridAllReports.Rows.Add();
                type = TechnicalReportType.Ichemoko;
                row_IchemokoCloud.Key = type.ToString();
                row_IchemokoCloud.Cells["column_caption"].Value = TcTextTranslation.ArabizingFormText("IchimokuCloud", 5);

                var row_IndicatorsSignals = GridAllReports.Rows.Add();
                type = TechnicalReportType.TechnicalSignals;
                row_IndicatorsSignals.Key = type.ToString();
                row_IndicatorsSignals.Cells["column_caption"].Value = TcTextTranslation.ArabizingFormText("Indicators Signals", 3);

                var row_OverBoughtOverSell = GridAllReports.Rows.Add();
                type = TechnicalReportType.OverBought_OverSell;
                row_OverBoughtOverSell.Key = type.ToString();
                row_OverBoughtOverSell.Cells["column_caption"].Value = TcTextTranslation.ArabizingFormText("Over Bought/Over Sell", 4);

                var row_IndicatorStatus = GridAllReports.Rows.Add();
                type = TechnicalReportType.IndicatorStatus;
                row_IndicatorStatus.Key = type.ToString();
                row_IndicatorStatus.Cells["column_caption"].Value = TcTextTranslation.ArabizingFormText("Indicators Status", 2);

                var row_PipIndicator = GridAllReports.Rows.Add();
                // Its key is not a TechnicalReportType name, and the double-click handler has no
                // case for its index 5, so double-clicking it does nothing.
                row_PipIndicator.Key = "Abrand";
                row_PipIndicator.Cells["column_caption"].Value = TcTextTranslation.ArabizingFormText("ABrand", 23);

                SetGridProperties(GridAllReports);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Builds the moving-averages grid in two passes. The simple pass adds one row per simple
        /// column and fills the left caption and value pair. The exponential pass reuses those rows
        /// by position and fills the right pair. The summation row is added last, because the
        /// formatting and double-click handlers treat the grid's last row as the summation row.
        /// </summary>
        private void InitGridMovingAverages()
        {
            try
            {
                this.GridMovingAverages.Cols.Clear();
                this.GridMovingAverages.Rows.Clear();
                
                this.GridMovingAverages.Tag = TechnicalReportType.MA;

                // The widths 250 + 150 + 250 + 150 make 800. GridReportOnResize keeps the ratios
                // 0.3125, 0.1875, 0.3125 and the remainder.
                AddGridColumn(GridMovingAverages, "column_caption1", TcTextTranslation.ArabizingFormText("Simple", 18), 250, false, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridMovingAverages, "column_Value1", TcTextTranslation.ArabizingFormText("Value", 7), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridMovingAverages, "column_caption2", TcTextTranslation.ArabizingFormText("Exponential", 19), 250, false, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridMovingAverages, "column_Value2", TcTextTranslation.ArabizingFormText("Value", 7), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);

                // The simple pass must run first. The exponential pass reads grid.Rows[index] and
                // creates no rows, so it can only fill rows the simple pass has already added.
                AddRowsAccordingToReportType(GridMovingAverages, TechnicalReportType.MA, TechnicalReport_MA_TYPE.Simple);
                AddRowsAccordingToReportType(GridMovingAverages, TechnicalReportType.MA, TechnicalReport_MA_TYPE.Exponential);

                AddSummationRow(GridMovingAverages);

                SetGridProperties(this.GridMovingAverages);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// One pass fills this grid. AddRowsAccordingToReportType puts the first two Ichemoko keys
        /// on new rows at the left and the keys after them on the right of those rows.
        /// </summary>
        private void InitGridIchemoko()
        {
            try
            {
                this.GridIchemoko.Cols.Clear();
                this.GridIchemoko.Rows.Clear();
                
                this.GridIchemoko.Tag = TechnicalReportType.Ichemoko;
                
                AddGridColumn(GridIchemoko, "column_caption", TcTextTranslation.ArabizingFormText("Equilibrium Line", 21), 250, false, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridIchemoko, "column_Value", TcTextTranslation.ArabizingFormText("Value", 7), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridIchemoko, "column_caption2", TcTextTranslation.ArabizingFormText("Last Period Line", 21), 250, false, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridIchemoko, "column_Value2", TcTextTranslation.ArabizingFormText("Value", 7), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);

                // For the Ichemoko type the maType argument plays no part, because only the MA
                // case reads it.
                AddRowsAccordingToReportType(GridIchemoko, TechnicalReportType.Ichemoko, TechnicalReport_MA_TYPE.Simple);

                AddSummationRow(GridIchemoko);

                SetGridProperties(this.GridIchemoko);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Each of the first seven signal keys gets its own row, and keys from index 7 onward fill
        /// the right-hand pair of rows 0, 1, 2 and so on.
        /// </summary>
        private void InitGridTechnicalSignals()
        {
            try
            {
                this.GridIndicatorsSignals.Cols.Clear();
                this.GridIndicatorsSignals.Rows.Clear();

                this.GridIndicatorsSignals.Tag = TechnicalReportType.TechnicalSignals;
                
                AddGridColumn(GridIndicatorsSignals, "column_caption", TcTextTranslation.ArabizingFormText("Indicator", 21), 250, false, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridIndicatorsSignals, "column_Signal", TcTextTranslation.ArabizingFormText("Signal", 7), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridIndicatorsSignals, "column_caption2", TcTextTranslation.ArabizingFormText("Indicator", 21), 250, false, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridIndicatorsSignals, "column_Signal2", TcTextTranslation.ArabizingFormText("Signal", 7), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);

                AddRowsAccordingToReportType(GridIndicatorsSignals, TechnicalReportType.TechnicalSignals, TechnicalReport_MA_TYPE.Simple);

                AddSummationRow(GridIndicatorsSignals);
                
                SetGridProperties(this.GridIndicatorsSignals);
            }             
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The split point for this report is four keys. Key 4 goes to the right of row 0, and key
        /// 5 to the right of row 1.
        /// </summary>
        private void InitGridOverBoughtOverSell()
        {
            try
            {
                this.GridOverBoughtOverSell.Cols.Clear();
                this.GridOverBoughtOverSell.Rows.Clear();

                this.GridOverBoughtOverSell.Tag = TechnicalReportType.OverBought_OverSell;
                
                AddGridColumn(GridOverBoughtOverSell, "column_caption", TcTextTranslation.ArabizingFormText("Oscillators", 20), 250, false, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridOverBoughtOverSell, "column_Value", TcTextTranslation.ArabizingFormText("Value", 7), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridOverBoughtOverSell, "column_caption2", TcTextTranslation.ArabizingFormText("Oscillators", 20), 250, false, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridOverBoughtOverSell, "column_Value2", TcTextTranslation.ArabizingFormText("Value", 7), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);

                AddRowsAccordingToReportType(GridOverBoughtOverSell, TechnicalReportType.OverBought_OverSell, TechnicalReport_MA_TYPE.Simple);

                AddSummationRow(GridOverBoughtOverSell);

                SetGridProperties(this.GridOverBoughtOverSell);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The split point for this report is six keys. Key 6 goes to the right of row 0.
        /// </summary>
        private void InitGridIndicatorStatus()
        {
            try
            {
                this.GridIndicatorsStatus.Cols.Clear();
                this.GridIndicatorsStatus.Rows.Clear();

                this.GridIndicatorsStatus.Tag = TechnicalReportType.IndicatorStatus;
                
                AddGridColumn(GridIndicatorsStatus, "column_caption", TcTextTranslation.ArabizingFormText("Indicator", 20), 250, false, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridIndicatorsStatus, "column_Status", TcTextTranslation.ArabizingFormText("Status", 7), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridIndicatorsStatus, "column_caption2", TcTextTranslation.ArabizingFormText("Indicator", 20), 250, false, cellSelectionMode: IGCellSelectionMode.Disable);
                AddGridColumn(GridIndicatorsStatus, "column_Status2", TcTextTranslation.ArabizingFormText("Status", 7), 150, true, cellSelectionMode: IGCellSelectionMode.Disable);

                AddRowsAccordingToReportType(GridIndicatorsStatus, TechnicalReportType.IndicatorStatus, TechnicalReport_MA_TYPE.Simple);

                AddSummationRow(GridIndicatorsStatus);

                SetGridProperties(GridIndicatorsStatus);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Both scrollbars are turned off, so each grid must be tall enough to show all its rows,
        /// which GetGridHeight provides. Gridline and selection settings come from the
        /// application's grid colors. The single 1-pixel border replaces the Fixed3D style set in
        /// InitDesigner, and the resize methods subtract twice this BorderWidth before splitting
        /// the columns.
        /// </summary>
        private void SetGridProperties(CustomGridControl.CustomGrid grid)
        {
            try
            {
                grid.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Off;
                grid.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Off;
                grid.Header.AllowPress = false;
                grid.ShowVerticalGridlines = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
                grid.VerticalGridlinesColor = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
                grid.ShowHorizontalGridlines = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
                grid.HorizontalGridlinesColor = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

                grid.UseSelectionCustomSettings = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
                grid.Grid_Selection_BackColor = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
                grid.Grid_Selection_ForeColor = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
                grid.Grid_Selection_BorderColor = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

                grid.BorderStyle = iGBorderStyle.Single;
                grid.BorderWidth = 1;
                grid.BorderColor = ObtaRia.Main.CurrentTheme.Grid_ShareHolder_BorderColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// There is no try block here, so an exception reaches the calling builder's catch, and
        /// that builder then skips SetGridProperties. The row key "bottom" marks the row, but the
        /// handlers find it by being the last row.
        /// </summary>
        private void AddSummationRow(CustomGridControl.CustomGrid grid)
        {
            var row_bottom = grid.Rows.Add();
            row_bottom.Key = "bottom";
            // The caption and counter go in the first two cells by position, as the cells below are
            // found: the moving averages' grid names its columns column_caption1, column_Value1 ...
            row_bottom.Cells[0].Value = TcTextTranslation.ArabizingFormText("Strategy", 14);
            row_bottom.Cells[1].Value = TcTextTranslation.ArabizingFormText("Counter", 15);

            // The keys are the grid's Name followed by two underscores, because "_" is joined to
            // "_valueCell". For example "GridMovingAverages__valueCell" points at cell 1 and
            // "GridMovingAverages__summeryCell" at cell 3. Cells[3] needs four columns, which
            // every grid passed here has.
            dic_CellsByStrategyId.Add(grid.Name + "_" + "_valueCell", row_bottom.Cells[1]);
            dic_CellsByStrategyId.Add(grid.Name + "_" + "_summeryCell", row_bottom.Cells[3]);
        }

        /// <summary>
        /// Walks the keys the service returns for this report in order and places each one on the
        /// left or right half of the grid by its position in that list. For the MA report only
        /// maType Simple creates rows. Any other maType, including the default Simple_MA, fills the
        /// right-hand pair of rows that already exist. Each value cell's AuxValue2 receives the
        /// column key, and the caption comes from the service's column info.
        /// </summary>
        private void AddRowsAccordingToReportType(CustomGridControl.CustomGrid grid, TechnicalReportType reportType, TechnicalReport_MA_TYPE maType = TechnicalReport_MA_TYPE.Simple_MA)
        {
            try
            {
                List<String> columns = TechnicalStrategyReportsService.Instance.GetReportColumns(reportType, maType);
                int index = 0;

                foreach (string columnKey in columns)
                {
                    iGCell cell = null;
                    var colInfo = TechnicalStrategyReportsService.Instance.GetColumnInfo(columnKey);
                    iGRow row = null;
                    switch (reportType)
                    {
                        case TechnicalReportType.MA:
                            if (maType == TechnicalReport_MA_TYPE.Simple)
                            {
                                row = grid.Rows.Add();
                                row.Key = columnKey;
                                // Column 1 is the left value cell. This cell, not the caption
                                // cell, is the one stored in the dictionary under the key.
                                cell = grid.Cells[row.Index, 1];
                                row.Cells["column_caption1"].Value = colInfo.Caption;
                                row.Cells["column_Value1"].AuxValue2 = columnKey;
                            }
                            else
                            {
                                // The moving-averages grid has no rows before the simple ones, so
                                // position index in the exponential list maps straight to row
                                // index. This needs the exponential list to be no longer than the
                                // simple one.
                                row = grid.Rows[index];
                                cell = grid.Cells[row.Index, 3];
                                row.Cells["column_caption2"].Value = colInfo.Caption;
                                row.Cells["column_Value2"].AuxValue2 = columnKey;
                            }

                            break;
                        
                        case TechnicalReportType.Ichemoko:
                            // Keys 0 and 1 each get a new row. Key 2 then goes to the right of row
                            // 0 and key 3 to the right of row 1.
                            if (index < 2)
                            {
                                row = grid.Rows.Add();
                                row.Key = columnKey;
                                cell = grid.Cells[row.Index, 1];
                                row.Cells["column_caption"].Value = colInfo.Caption;
                                row.Cells["column_Value"].AuxValue2 = columnKey;
                            }
                            else
                            {
                                row = grid.Rows[index - 2];
                                cell = grid.Cells[row.Index, 3];
                                row.Cells["column_caption2"].Value = colInfo.Caption;
                                row.Cells["column_Value2"].AuxValue2 = columnKey;
                            }

                            break;
                        
                        case TechnicalReportType.TechnicalSignals:
                            // With twelve keys, keys 0 to 6 make rows 0 to 6, keys 7 to 11 fill
                            // the right side of rows 0 to 4, and rows 5 and 6 keep an empty right
                            // side.
                            if (index < 7)
                            {
                                row = grid.Rows.Add();
                                row.Key = columnKey;
                                cell = grid.Cells[row.Index, 1];
                                row.Cells["column_caption"].Value = colInfo.Caption;
                                row.Cells["column_Signal"].AuxValue2 = columnKey;
                            }
                            else
                            {
                                row = grid.Rows[index - 7];
                                cell = grid.Cells[row.Index, 3];
                                row.Cells["column_caption2"].Value = colInfo.Caption;
                                row.Cells["column_Signal2"].AuxValue2 = columnKey;
                            }

                            break;
                        
                        case TechnicalReportType.OverBought_OverSell:
                            // Keys 0 to 3 each create a row. Key 4 lands on row 0, column 3.
                            if (index < 4)
                            {
                                row = grid.Rows.Add();
                                row.Key = columnKey;
                                cell = grid.Cells[row.Index, 1];
                                row.Cells["column_caption"].Value = colInfo.Caption;
                                row.Cells["column_Value"].AuxValue2 = columnKey;
                            }
                            else
                            {
                                row = grid.Rows[index - 4];
                                cell = grid.Cells[row.Index, 3];
                                row.Cells["column_caption2"].Value = colInfo.Caption;
                                row.Cells["column_Value2"].AuxValue2 = columnKey;
                            }

                            break;
                        
                        case TechnicalReportType.IndicatorStatus:
                            // Keys 0 to 5 each create a row. Keys 6 and later land on rows index -
                            // 6.
                            if (index < 6)
                            {
                                row = grid.Rows.Add();
                                row.Key = columnKey;
                                cell = grid.Cells[row.Index, 1];
                                row.Cells["column_caption"].Value = colInfo.Caption;
                                row.Cells["column_Status"].AuxValue2 = columnKey;
                            }
                            else
                            {
                                row = grid.Rows[index - 6];
                                cell = grid.Cells[row.Index, 3];
                                row.Cells["column_caption2"].Value = colInfo.Caption;
                                row.Cells["column_Status2"].AuxValue2 = columnKey;
                            }

                            // The switch has no default. A report type outside these five leaves
                            // both row and cell null, and that null is still stored under the key.
                            break;
                    }

                    //Save pointer to grid cell by column key.
                    dic_CellsByStrategyId.Add(columnKey, cell);
                    // The index counts every key, including the ones placed on the right, so the
                    // side a key lands on depends only on its position in the service's list.
                    index++;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Columns cannot be selected, moved or resized by the user, which leaves their widths to
        /// the resize methods. Numeric columns centre both header and cell text, and all other
        /// columns align left.
        /// </summary>
        private void AddGridColumn(CustomGridControl.CustomGrid grid, string key, string caption, int colWidth, bool isNumeric, IGCellSelectionMode cellSelectionMode = IGCellSelectionMode.Disable, bool sortByAuxValue = false, bool customDrawing = false)
        {
            try
            {
                var col = grid.AddDefaultColumn(key, caption, colWidth, isNumeric, true, false);
                col.CellStyle.Type = iGCellType.TextBox;
                // Every caller in this file passes only cellSelectionMode, so sortByAuxValue and
                // customDrawing stay false and these two options have no effect here.
                col.SortType = sortByAuxValue ? iGSortType.ByAuxValue : iGSortType.Default;
                col.CellStyle.Selectable = iGBool.False;
                col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
                col.CellStyle.TextTrimming = iGStringTrimming.None;
                col.AllowMoving = false;
                col.AllowSizing = false;
                col.CellStyle.CellSelectionMode = cellSelectionMode;
                if (isNumeric)
                {
                    col.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
                    col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                }

                if (customDrawing)
                    col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.FillBackground;

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Toolbar Items Presentation
        /// </summary>
        private void InitFlatToolbar()
        {
            // Items are added in this order: interval menu, separator, symbol box. The interval
            // item starts with empty text, and RefreshAutoHide_TechnicalReportIntervalText sets it
            // on each load.
            try
            {
                if (GlobalFlags.IsArabic)
                    CustomAutoHideToolbar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;

                TTM_AutoHideToolbarItem = new FlatAutoHideToolbarItem();
                this.TTM_AutoHideToolbarItem.ItemText = "";
                this.TTM_AutoHideToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                TTM_AutoHideToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
                TTM_AutoHideToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.TechnicalStrategyReports_Interval;

                if (GlobalFlags.IsArabic)
                    TTM_AutoHideToolbarItem.RightToLeft = System.Windows.Forms.RightToLeft.Yes;

                CustomAutoHideToolbar.Controls.Add(TTM_AutoHideToolbarItem);

                AutoHideToolbarSeprator = new FlatAutoHideToolbarSeprator();
                this.CustomAutoHideToolbar.Controls.Add(AutoHideToolbarSeprator);

                TBI_AutoCompleteTextBox = new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl(FenvoVo.CustomControls.AutoCompleteTextBox.ExcludedCompanies.NotAllowed);
                if (GlobalFlags.IsArabic)
                    TBI_AutoCompleteTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.TBI_AutoCompleteTextBox.Width = 290;
                this.TBI_AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText("Enter Symbol/Name", 46);
                // A company picked in the box goes through TBI_AutoCompleteTextBox_ItemSelected
                // into UpdateChartData.
                this.TBI_AutoCompleteTextBox.ItemSelected += new FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(TBI_AutoCompleteTextBox_ItemSelected);
                this.CustomAutoHideToolbar.Controls.Add(this.TBI_AutoCompleteTextBox);


                // Each entry passes the interval's Name. The handler reads the clicked sub-item's
                // Tag and compares it with these same Names.
                TTM_AutoHideToolbarItem.AddSubItem(TcTextTranslation.ArabizingFormText("1 Minute", 10), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneMinute.Name, TBI_Interval_SelectedValueChanged, null);
                TTM_AutoHideToolbarItem.AddSubItem(TcTextTranslation.ArabizingFormText("5 Minutes", 35), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FiveMinute.Name, TBI_Interval_SelectedValueChanged, null);
                TTM_AutoHideToolbarItem.AddSubItem(TcTextTranslation.ArabizingFormText("15 Minutes", 11), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FifteenMinutes.Name, TBI_Interval_SelectedValueChanged, null);
                TTM_AutoHideToolbarItem.AddSubItem(TcTextTranslation.ArabizingFormText("30 Minutes", 12), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.ThirtyMinutes.Name, TBI_Interval_SelectedValueChanged, null);
                TTM_AutoHideToolbarItem.AddSubItem(TcTextTranslation.ArabizingFormText("60 Minutes", 13), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.SixtyMinutes.Name, TBI_Interval_SelectedValueChanged, null);
                TTM_AutoHideToolbarItem.AddSubItem(TcTextTranslation.ArabizingFormText("4 Hours", 61), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FourHours.Name, TBI_Interval_SelectedValueChanged, null);
                // The separator splits the intraday intervals from the daily, weekly and monthly
                // ones.
                TTM_AutoHideToolbarItem.AddSeparator();
                TTM_AutoHideToolbarItem.AddSubItem(TcTextTranslation.ArabizingFormText("1 Day", 14), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneDay.Name, TBI_Interval_SelectedValueChanged, null);
                TTM_AutoHideToolbarItem.AddSubItem(TcTextTranslation.ArabizingFormText("1 Week", 36), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneWeek.Name, TBI_Interval_SelectedValueChanged, null);
                TTM_AutoHideToolbarItem.AddSubItem(TcTextTranslation.ArabizingFormText("1 Month", 37), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneMonth.Name, TBI_Interval_SelectedValueChanged, null);

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        // A company picked in the symbol box becomes the screen's company.
        private void TBI_AutoCompleteTextBox_ItemSelected(CompanyRowInfo companyInfo)
        {
            UpdateChartData(companyInfo.Symbol);
        }

        /// <summary>
        /// Logs a distinct action for each known interval and then stores the tag and reloads. A
        /// tag that matches no interval logs nothing but is still stored and used.
        /// </summary>
        private void TBI_Interval_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                string tag = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);

                if (tag == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneMinute.Name)
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingChart_TSR_OneMinute);
                else if (tag == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FiveMinute.Name)
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingChart_TSR_FiveMinutes);
                else if (tag == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FifteenMinutes.Name)
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingChart_TSR_FifteenMinutes);
                else if (tag == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.ThirtyMinutes.Name)
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingChart_TSR_ThirtyMinutes);
                else if (tag == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.SixtyMinutes.Name)
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingChart_TSR_SixtyMinutes);
                else if (tag == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FourHours.Name)
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingChart_TSR_FourHours);
                else if (tag == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneDay.Name)
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingChart_TSR_OneDay);
                else if (tag == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneWeek.Name)
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingChart_TSR_OneWeek);
                else if (tag == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneMonth.Name)
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ChangingChart_TSR_OneMonth);

                // The interval is stored before LoadReport, so the rebuild, the caption and the
                // subscription refresh all see the new value.
                TechnicalReportInterval = tag;
                LoadReport();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        /// <summary>
        /// Reads the interval from lProperties, the same place the menu handler writes it. A value
        /// that matches none of the intervals leaves the caption as it was.
        /// </summary>
        private void RefreshAutoHide_TechnicalReportIntervalText()
        {
            try
            {
                string interval = lProperties.TechnicalReportInterval;

                if (interval == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneMinute.Name)
                    this.TTM_AutoHideToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("1 Minute", 10);
                else if (interval == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FiveMinute.Name)
                    this.TTM_AutoHideToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("5 Minutes", 35);
                else if (interval == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FifteenMinutes.Name)
                    this.TTM_AutoHideToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("15 Minutes", 11);
                else if (interval == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.ThirtyMinutes.Name)
                    this.TTM_AutoHideToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("30 Minutes", 12);
                else if (interval == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.SixtyMinutes.Name)
                    this.TTM_AutoHideToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("60 Minutes", 13);
                else if (interval == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FourHours.Name)
                    this.TTM_AutoHideToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("4 Hours", 61);
                else if (interval == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneDay.Name)
                    this.TTM_AutoHideToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("1 Day", 14);
                else if (interval == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneWeek.Name)
                    this.TTM_AutoHideToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("1 Week", 36);
                else if (interval == TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneMonth.Name)
                    this.TTM_AutoHideToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("1 Month", 37);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region TickerChartLib.INumericalReportSubscriber

        /// <summary>
        /// Returns an empty set when the market service does not know the symbol, which includes
        /// the empty symbol before any is set. Otherwise the set holds only the current symbol.
        /// </summary>
        public HashSet<string> NumericalReportSymbols()
        {
            HashSet<string> symbolsList = new HashSet<string>();

            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(this.CompanySymbol);
            if (companyInfo == null)
                return symbolsList;
            symbolsList.Add(this.CompanySymbol);
            return symbolsList;
        }

        public string NumericalReportInterval()
        {
            return lProperties.TechnicalReportInterval;
        }

        /// <summary>
        /// Messages that arrive before the window handle exists or after disposal are dropped, not
        /// queued.
        /// </summary>
        public void PushNumericalReportUpdates(NumericalReportMessage message)
        {
            if (this.IsDisposed || !this.IsHandleCreated)
                return;

            CompanyStrategyReportsScreenRealTime.PushRealTimeData(message);
        }

        #endregion

        #region TickerChartLib.CompanyStrategyReports.CompanyStrategyReportsScreen

        /// <summary>
        /// Holds the result of the market authorization check for the current symbol and is set by
        /// UpdateChartData and Reset. LoadReport asks the topic service to refresh only when this
        /// is true. When it is false, the subscription is left as it was.
        /// </summary>
        bool isSubscribed;
        /// <summary>
        /// Loads report with currently selected parameters.
        /// </summary>
        private void LoadReport()
        {
            // A return inside the try still runs the finally block. The !IsLoading check there
            // keeps the subscription refresh from running before OnLoad.
            try
            {
                if (IsLoading)
                    return;

                // The rebuild resets every column to its fixed starting width. The size-change
                // call two lines below then refits the columns and positions to the current width.
                InitGrids();
                RefreshAutoHide_TechnicalReportIntervalText();
                this.OnClientSizeChanged(null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                if (!IsLoading)
                {
                    if(isSubscribed)
                        UpdateSubscribedTopics();
                }
            }
        }

        
        
        /// <summary>
        /// Null or empty symbols are ignored, but the finally block still updates the window title.
        /// There is no catch block, so an exception from LoadReport's own finally or from the
        /// authorization call reaches the caller after the title update.
        /// </summary>
        public void UpdateChartData(string newSymbol)
        {
            try
            {
                if (string.IsNullOrEmpty(newSymbol))
                    return;

                this._CompanySymbol = newSymbol;
                // Authorization is checked for the market abbreviation taken from the symbol,
                // which is separate from the feature-wide check in
                // IsScreenSpecificFeaturesAreAuthorized.
                this.isSubscribed = AuthorizationService.Instance.IsAuthorized(FeatureType.CompanyTechnicalStrategyReport, StringSearchUtil.GetMarketAbrvFromSymbol(_CompanySymbol));
                LoadReport();
            }
            finally
            {
                UpdateWindowTitle();
            }
        }

        /// <summary>
        /// A double-click on the summary grid scrolls to a section. A double-click on any other
        /// grid opens a chart, except on its last row, which is the summation row.
        /// </summary>
        private void Grids_OnMouseDoubleClick(object sender, MouseEventArgs mouseEventArgs)
        {
            try
            {
                CustomGridControl.CustomGrid iGrid = (CustomGridControl.CustomGrid)sender;
                var cell = iGrid.Cells.FromPoint(mouseEventArgs.X, mouseEventArgs.Y);

                if (cell == null)
                    return;

                if (iGrid == GridAllReports)
                {
                    // Row indexes follow the row order in InitGridAllReports. The "Abrand" row at
                    // index 5 has no case, so nothing happens.
                    switch (cell.RowIndex)
                    {
                        case 0:
                            // Scrolling to the section label's Y puts that label at the top of the
                            // panel.
                            CustomPanel.VerticalScroll.Value = TitleMovingAverages.Location.Y;
                            break;
                        case 1:
                            CustomPanel.VerticalScroll.Value = TitleIchemoko.Location.Y;
                            break;
                        case 2:
                            CustomPanel.VerticalScroll.Value = TitleIndicatorsSignals.Location.Y;
                            break;
                        case 3:
                            CustomPanel.VerticalScroll.Value = TitleOverBoughtOverSell.Location.Y;
                            break;
                        case 4:
                            CustomPanel.VerticalScroll.Value = TitleIndicatorsStatus.Location.Y;
                            break;
                    }
                }
                else
                {
                    if (cell.RowIndex == iGrid.Rows.Count - 1)
                        return;

                    ServerLogger.Instance.LogAction(ServerLogMessageType.ClickingOnReportField_TSR);
                    // The moving-averages grid opens one chart with every simple moving-average
                    // column, whichever cell was clicked.
                    if (iGrid == GridMovingAverages)
                    {
                        var chart_info = new ChartScreenParamsWithIndicators(this._CompanySymbol);
                        chart_info.DockState = DockState.Document;
                        chart_info.Source = IndicatorsSource.TechnicalStrategyReport;
                        chart_info.Columns = TechnicalStrategyReportsService.Instance.GetReportColumns(TechnicalReportType.MA, TechnicalReport_MA_TYPE.Simple);
                        chart_info.Interval = TechnicalReportInterval;
                        DockableScreensService.Instance.OpenDockableWindow(chart_info);
                    }
                    else
                    {
                        int colIndex = (cell.ColKey == "column_caption" || cell.ColKey == "column_caption2") ? cell.ColIndex - 1 : cell.ColIndex;
                        if (colIndex < 0)
                            return;

                        var reportCell = iGrid.Cells[cell.RowIndex, colIndex];
                        if (reportCell == null)
                            return;

                        string columnKey = ConversionUtils.ToString(reportCell.AuxValue2);
                        // The handler goes on only when the row's key is a report column known to
                        // the service.
                        if (!TechnicalStrategyReportsService.Instance.IsReportColumn(cell.RowKey))
                            return;
                        
                        var chart_info = new ChartScreenParamsWithIndicators(this._CompanySymbol);
                        chart_info.DockState = DockState.Document;
                        chart_info.Source = IndicatorsSource.SpecificColumn;
                        chart_info.Columns = new List<string>() { columnKey };
                        chart_info.Interval = TechnicalReportInterval;
                        // Only the single-column chart gets this screen as ParentForm.
                        chart_info.ParentForm = this;
                        DockableScreensService.Instance.OpenDockableWindow(chart_info);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        
        /// <summary>
        /// Every cell starts with alternating row colors: odd rows take DefaultColumnColor2 and
        /// even rows DefaultColumnColor1. The rules after that can override them by column key, by
        /// the last row, or by the report column's dynamic rules.
        /// </summary>
        private void Grids_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                CustomGridControl.CustomGrid iGrid = (CustomGridControl.CustomGrid)sender;
                var cell = iGrid.Cells[e.RowIndex, e.ColIndex];

                e.BackColor = (e.RowIndex % 2 != 0 ? ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1);
                e.ForeColor = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
                clsMarketWatchColumnColor colorInfo = null;
                // Holds the cell to the left. It is null only for column 0, and column 0 returns
                // before this value is read.
                var sameColumnCell = e.ColIndex > 0 ? iGrid.Cells[e.RowIndex, e.ColIndex - 1] : null;

                // column_Value1 gets the up color and column_Value2 the down color, and no further
                // rules apply. The Ichemoko and Over Bought grids also name their right value
                // column column_Value2, so those cells take the down color too.
                if (cell.ColKey == "column_Value1")
                {
                    e.ForeColor = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                }
                else if (cell.ColKey == "column_Value2")
                {
                    e.ForeColor = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                }
                else if (e.ColIndex == 0 || e.ColIndex == 2)
                {
                    return;
                }
                else
                {
                    // On the summation row the report-column rules below are skipped. Only the two
                    // key checks on the cell to its left can change its font color.
                    if (e.RowIndex == iGrid.Rows.Count - 1)
                    {
                        if (sameColumnCell.ColKey == "column_Signal2")
                            e.ForeColor = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;

                        if (sameColumnCell.ColKey == "column_Status2")
                            e.ForeColor = ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;

                        return;
                    }

                    // For row keys that are not report columns, the back color comes from the
                    // column's ThemeColor in AvailableColumnsService, with odd rows using
                    // Odd_BackColor. An unknown column or an unlisted ThemeColor keeps the base
                    // colors.
                    if (TechnicalStrategyReportsService.Instance.IsReportColumn(cell.RowKey) == false)
                    {
                        AvailableColumns.AvailableColumnInfo columnInfo = AvailableColumns.AvailableColumnsService.Instance.GetColumnInfo(cell.RowKey, true);
                        if (columnInfo == null)
                            return;
                        switch (columnInfo.ThemeColor)
                        {
                            case AvailableColumns.ColumnColor.DefaultColor:
                                colorInfo = new clsMarketWatchColumnColor(ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                                break;
                            case AvailableColumns.ColumnColor.UpColor:
                                colorInfo = new clsMarketWatchColumnColor(ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                                break;
                            case AvailableColumns.ColumnColor.DownColor:
                                colorInfo = new clsMarketWatchColumnColor(ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                                break;
                            case AvailableColumns.ColumnColor.PriceColor:
                                colorInfo = new clsMarketWatchColumnColor(ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                                break;
                        }

                        if (colorInfo == null)
                            return;
                        e.BackColor = e.RowIndex % 2 != 0 ? colorInfo.Odd_BackColor : colorInfo.Even_BackColor;
                    }
                    else
                    {
                        // Report cells are coloured only when they have a value, column info and a
                        // FormatResult in AuxValue2. The builders store the plain column-key
                        // string there, so a cell keeps the base colors until AuxValue2 holds a
                        // FormatResult.
                        if (cell.Value == null)
                            return;

                        clsReportColumnInfo columnInfo = TechnicalStrategyReportsService.Instance.GetColumnInfo(cell.RowKey);
                        if (columnInfo == null)
                            return;

                        object aux = cell.AuxValue2;
                        if (aux == null || aux.GetType() != (typeof(FormatResult)))
                            return;

                        FormatResult result = (FormatResult)aux;
                        TickerChartLive.Services.DynamicReport.DynamicCellInfo dynamicCellInfo = columnInfo.DynamicReportInfo.GetDynamicCellInfo(result, false);
                        if (dynamicCellInfo == null)
                            return;

                        // Only the BackGroundColor and Text apply ways change colors here. Any
                        // other way, such as Image, keeps the base colors.
                        if (dynamicCellInfo.ApplyWay != TickerChartLive.Services.ConditionalFormatting.FormattingTypeEnum.BackGroundColor && dynamicCellInfo.ApplyWay != TickerChartLive.Services.ConditionalFormatting.FormattingTypeEnum.Text)
                            return;

                        // Moving-average reports use a heat-map back color computed from the
                        // helper's CloseValue and the cell's moving-average value. An invalid
                        // value or a NaN close returns before the font-color rule below.
                        if (columnInfo.DynamicReportInfo.GetType() == typeof(Services.DynamicReport.cls_MovingAverage_DynamicReportInfo))
                        {
                            if (TickerChartLive.Services.DynamicReport.DynamicReportInfo.IsValidValue(ConversionUtils.ToString(cell.Value)) == false)
                                return;
                            var CloseValue = this.CompanyStrategyReportsScreenRealTime.CloseValue;
                            if (double.IsNaN(CloseValue))
                                return;
                            var moving_Average_Value = TickerChartLive.Services.ConditionalFormatting.ConditionalFormattingService.PrepareValue(ConversionUtils.ToString(cell.Value));
                            var heatMapval = Services.TechnicalStrategyReports.TechnicalStrategyReportsService.GetHeatMapColorValue(CloseValue, moving_Average_Value);
                            e.BackColor = Services.TechnicalStrategyReports.TechnicalStrategyReportsService.GetHeatMapColor(heatMapval);

                        }
                        else
                        {
                            // The rule's back color is applied only when its ARGB differs from the
                            // theme's default color-picker back color, so a rule left at that
                            // default keeps the alternating color.
                            if (dynamicCellInfo.BackColorValue.ToArgb() != ObtaRia.Main.CurrentTheme.ColorPicker_default_BackColor.ToArgb())
                                e.BackColor = dynamicCellInfo.BackColorValue;
                        }

                        // The same ARGB comparison applies to the font color, against the default
                        // color-picker fore color.
                        if (dynamicCellInfo.ForeColorValue.ToArgb() != ObtaRia.Main.CurrentTheme.ColorPicker_default_ForeColor.ToArgb())
                            e.ForeColor = dynamicCellInfo.ForeColorValue;
                    }



                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Runs for the five report grids only. The column info is found through the cell's row
        /// key, and like the formatting handler it does nothing until AuxValue2 holds a
        /// FormatResult. A Text rule replaces the shown text. An Image rule blanks the text and
        /// sets the image index to the rule's index plus three. Any other apply way leaves the cell
        /// as it is.
        /// </summary>
        public void Grids_CellDynamicContents(object sender, iGCellDynamicContentsEventArgs e)
        {
            try
            {
                var cell = ((CustomGridControl.CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];

                if (cell.Value == null)
                    return;

                var columnInfo = TechnicalStrategyReportsService.Instance.GetColumnInfo(cell.RowKey);
                if (columnInfo == null)
                    return;

                object aux = cell.AuxValue2;
                if (aux == null || aux.GetType() != (typeof(FormatResult)))
                    return;

                FormatResult result = (FormatResult)aux;
                var cellInfo = columnInfo.DynamicReportInfo.GetDynamicCellInfo(result, false);
                if (cellInfo == null)
                    return;

                switch (cellInfo.ApplyWay)
                {
                    case TickerChartLive.Services.ConditionalFormatting.FormattingTypeEnum.Text:
                        e.Text = cellInfo.TextValue;
                        break;
                    case TickerChartLive.Services.ConditionalFormatting.FormattingTypeEnum.Image:
                        e.Text = "";
                        e.ImageIndex = cellInfo.ImageIndex + 3;
                        break;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// With a grid 802 pixels wide and a 1-pixel border, the usable width is 800, which splits
        /// into floor(800 × 0.625) = 500, floor(800 × 0.1875) = 150 and a remainder of 150. Giving
        /// the last column the remainder makes the three widths add up exactly to the usable width.
        /// A zero width is skipped.
        /// </summary>
        private void GridAllReportsOnResize()
        {
            try
            {
                var width = GridAllReports.Width - GridAllReports.BorderWidth * 2;
                if (width == 0)
                    return;

                this.GridAllReports.Cols[0].Width = (int)Math.Floor(width * 0.625f);
                this.GridAllReports.Cols[1].Width = (int)Math.Floor(width * 0.1875);
                this.GridAllReports.Cols[2].Width = width - this.GridAllReports.Cols[0].Width - this.GridAllReports.Cols[1].Width;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// With 800 usable pixels the widths are 250, 150 and 250, and the last column takes the
        /// remaining 150. Rounding down and giving the rest to column 3 keeps the total exact. For
        /// 801 pixels the widths are 250, 150, 250 and 151.
        /// </summary>
        private void GridReportOnResize(CustomGridControl.CustomGrid grid)
        {
            try
            {
                var width = grid.Width - grid.BorderWidth * 2;
                if (width == 0)
                    return;

                grid.Cols[0].Width = (int)Math.Floor(width * 0.3125);
                grid.Cols[1].Width = (int)Math.Floor(width * 0.1875);
                grid.Cols[2].Width = (int)Math.Floor(width * 0.3125);
                grid.Cols[3].Width = width - grid.Cols[0].Width - grid.Cols[1].Width - grid.Cols[2].Width;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Wired to the Disposed event in InitializeComponent, this undoes the registration made in
        /// the constructor.
        /// </summary>
        public void MDI_Child_CompanyStrategyReport_Disposed(object sender, EventArgs e)
        {
            try
            {
                NumericalReportTopicService.Instance.UnRegisterSubscriber(this);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Asks the topic service to read this screen's symbols and interval again.
        /// </summary>
        private void UpdateSubscribedTopics()
        {
            NumericalReportTopicService.Instance.SubscribedTopicsUpdated(this);
        }

        /// <summary>
        /// The base call comes first, so the event is raised even while loading. Layout work waits
        /// until the form has loaded and every grid exists.
        /// </summary>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            try
            {
                base.OnClientSizeChanged(e);

                if (IsLoading)
                    return;

                if (GridAllReports == null || GridMovingAverages == null || GridIchemoko == null || GridIndicatorsStatus == null || GridOverBoughtOverSell == null || GridIndicatorsSignals == null)
                    return;

                // For a form 794 pixels wide every grid becomes 753 pixels wide. Each grid is then
                // centred in the panel width less the vertical scroll width, and with a scroll
                // width of 17 that gives X = (794 - 17 - 753) / 2 = 12.
                int gridsWidth = Width - 41;
                this.CustomPanel.Size = new Size(this.Width, this.Height - 40);

                this.GridAllReports.Width = gridsWidth;
                this.GridIchemoko.Width = gridsWidth;
                this.GridMovingAverages.Width = gridsWidth;
                this.GridIndicatorsStatus.Width = gridsWidth;
                this.GridOverBoughtOverSell.Width = gridsWidth;
                this.GridIndicatorsSignals.Width = gridsWidth;

                this.GridAllReports.Location = new Point((this.CustomPanel.Width - this.CustomPanel.VerticalScroll.Width - this.GridAllReports.Width) / 2, this.GridAllReports.Location.Y);
                this.GridMovingAverages.Location = new Point((this.CustomPanel.Width - this.CustomPanel.VerticalScroll.Width - this.GridMovingAverages.Width) / 2, this.GridMovingAverages.Location.Y);
                this.GridIchemoko.Location = new Point((this.CustomPanel.Width - this.CustomPanel.VerticalScroll.Width - this.GridIchemoko.Width) / 2, this.GridIchemoko.Location.Y);
                this.GridIndicatorsStatus.Location = new Point((this.CustomPanel.Width - this.CustomPanel.VerticalScroll.Width - this.GridIndicatorsStatus.Width) / 2, this.GridIndicatorsStatus.Location.Y);
                this.GridOverBoughtOverSell.Location = new Point((this.CustomPanel.Width - this.CustomPanel.VerticalScroll.Width - this.GridOverBoughtOverSell.Width) / 2, this.GridOverBoughtOverSell.Location.Y);
                this.GridIndicatorsSignals.Location = new Point((this.CustomPanel.Width - this.CustomPanel.VerticalScroll.Width - this.GridIndicatorsSignals.Width) / 2, this.GridIndicatorsSignals.Location.Y);
                // Each label is aligned to the left edge of its grid, and its Y is kept.
                this.TitleAll.Location = new Point(this.GridAllReports.Location.X, this.TitleAll.Location.Y);
                this.TitleMovingAverages.Location = new Point(this.GridMovingAverages.Location.X, this.TitleMovingAverages.Location.Y);
                this.TitleIchemoko.Location = new Point(this.GridIchemoko.Location.X, this.TitleIchemoko.Location.Y);
                this.TitleIndicatorsStatus.Location = new Point(this.GridIndicatorsStatus.Location.X, this.TitleIndicatorsStatus.Location.Y);
                this.TitleOverBoughtOverSell.Location = new Point(this.GridOverBoughtOverSell.Location.X, this.TitleOverBoughtOverSell.Location.Y);
                this.TitleIndicatorsSignals.Location = new Point(this.GridIndicatorsSignals.Location.X, this.TitleIndicatorsSignals.Location.Y);

                UpdateLayout();

                // The columns are refitted last, after the grid widths have been set above.
                GridAllReportsOnResize();
                GridReportOnResize(this.GridMovingAverages);
                GridReportOnResize(this.GridIchemoko);
                GridReportOnResize(this.GridIndicatorsSignals);
                GridReportOnResize(this.GridOverBoughtOverSell);
                GridReportOnResize(this.GridIndicatorsStatus);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// IsLoading must be cleared before LoadReport, otherwise that call returns at once. This
        /// is the first full build, using whatever symbol and interval were stored earlier.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            IsLoading = false;
            this.LoadReport();
        }

        /// <summary>
        /// Fits one grid's height to its rows, restacks every section below it, and then reruns the
        /// width and centring layout.
        /// </summary>
        public void UpdateGridHeight(CustomGridControl.CustomGrid grid)
        {
            grid.Height = GetGridHeight(grid);
            UpdateControlsLocations();
            OnClientSizeChanged(null);
        }
        
        /// <summary>
        /// The height is the header plus every row plus 2 pixels. For example a 20-pixel header
        /// with six 20-pixel rows gives 20 + 120 + 2 = 142. An empty grid still gets room for one
        /// row.
        /// </summary>
        private int GetGridHeight(CustomGridControl.CustomGrid grid)
        {
            try
            {
                int HeaderHeight = grid.Header.Height;

                int RowHeight = grid.DefaultRow.Height;

                if (grid.Rows.Count == 0)
                    return HeaderHeight + RowHeight;
                else
                    return HeaderHeight + (grid.Rows.Count * RowHeight) + 2;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // This fallback height of 40 is used only when reading the heights throws.
            return 40;
        }

        /// <summary>
        /// Restacks the sections in the same order as InitDesigner, keeping each X. Each line reads
        /// the Location just set for the control above it, so the statements must stay in this
        /// order.
        /// </summary>
        private void UpdateControlsLocations()
        {
            try
            {
                this.TitleAll.Location = new Point(this.TitleAll.Location.X, this.TitleAll.Location.Y);

                this.GridAllReports.Location = new Point(this.GridAllReports.Location.X, this.GridAllReports.Location.Y);

                this.TitleMovingAverages.Location = new Point(this.TitleMovingAverages.Location.X, this.GridAllReports.Location.Y + this.GridAllReports.Height + 22);
                this.GridMovingAverages.Location = new Point(this.GridMovingAverages.Location.X, this.TitleMovingAverages.Location.Y + this.TitleMovingAverages.Height + 7);

                this.TitleIndicatorsStatus.Location = new Point(this.TitleIndicatorsStatus.Location.X, this.GridMovingAverages.Location.Y + this.GridMovingAverages.Height + 22);
                this.GridIndicatorsStatus.Location = new Point(this.GridIndicatorsStatus.Location.X, this.TitleIndicatorsStatus.Location.Y + this.TitleIndicatorsStatus.Height + 7);

                this.TitleIndicatorsSignals.Location = new Point(this.TitleIndicatorsSignals.Location.X, this.GridIndicatorsStatus.Location.Y + this.GridIndicatorsStatus.Height + 22);
                this.GridIndicatorsSignals.Location = new Point(this.GridIndicatorsSignals.Location.X, this.TitleIndicatorsSignals.Location.Y + this.TitleIndicatorsSignals.Height + 7);

                this.TitleOverBoughtOverSell.Location = new Point(this.TitleOverBoughtOverSell.Location.X, this.GridIndicatorsSignals.Location.Y + this.GridIndicatorsSignals.Height + 22);
                this.GridOverBoughtOverSell.Location = new Point(this.GridOverBoughtOverSell.Location.X, this.TitleOverBoughtOverSell.Location.Y + this.TitleOverBoughtOverSell.Height + 7);

                this.TitleIchemoko.Location = new Point(this.TitleIchemoko.Location.X, this.GridOverBoughtOverSell.Location.Y + this.GridOverBoughtOverSell.Height + 22);
                this.GridIchemoko.Location = new Point(this.GridIchemoko.Location.X, this.TitleIchemoko.Location.Y + this.TitleIchemoko.Height + 7);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// All heights are set first, and then the stack is rebuilt once.
        /// </summary>
        private void UpdateAllGridsHeight()
        {
            this.GridAllReports.Height = GetGridHeight(GridAllReports);
            this.GridMovingAverages.Height = GetGridHeight(GridMovingAverages);
            this.GridIndicatorsSignals.Height = GetGridHeight(GridIndicatorsSignals);
            this.GridIndicatorsStatus.Height = GetGridHeight(GridIndicatorsStatus);
            this.GridOverBoughtOverSell.Height = GetGridHeight(GridOverBoughtOverSell);
            this.GridIchemoko.Height = GetGridHeight(GridIchemoko);

            UpdateControlsLocations();
        }

        /// <summary>
        /// Grid heights are fitted to their rows only here and in UpdateGridHeight.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            UpdateAllGridsHeight();
        }

        #endregion

        #region TickerChartLive.Services.Screens.IScreen

        public void PrintScreen()
        {
        }

        public void PrintPreviewScreen()
        {
        }

        /// <summary>
        /// Going through the property also updates the symbol box.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
            this.CompanySymbol = symbol;
        }

        /// <summary>
        /// Rechecks market authorization for the current symbol before reloading, so the reload's
        /// subscription refresh follows the new result.
        /// </summary>
        public void Reset()
        {
            isSubscribed = AuthorizationService.Instance.IsAuthorized(FeatureType.CompanyTechnicalStrategyReport, StringSearchUtil.GetMarketAbrvFromSymbol(_CompanySymbol));
            LoadReport();
        }

        /// <summary>
        /// Reloads only when the current company belongs to the market that opened. An empty or
        /// unknown symbol is ignored.
        /// </summary>
        public void OnMarketOpenReset(string marketAbrv)
        {
            if (string.IsNullOrEmpty(CompanySymbol))
                return;

            var company = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
            if (company == null)
                return;

            if (company.Market.Abrv == marketAbrv)
                LoadReport();
        }

        public void NotesUpdated(string symbol)
        {
        }

        public string GetActiveSymbol()
        {
            return CompanySymbol;
        }

        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// Clone the active screen
        /// Create new screen of the same type of the current active screen 
        /// Set the properties of the new created screen to be the same of the current screen
        /// Open the new created screen
        /// </summary>
        public override void CloneScreen()
        {
            // The clone respects the same open-screen limit as any new screen of this type.
            if (!DockableScreensService.Instance.IsAllowToOpenScreen(ScreenType.CompanyNumericalReport))
                return;

            TickerChartLive_Properties.clsCompanyStrategyReportProperties properties = (TickerChartLive_Properties.clsCompanyStrategyReportProperties)TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(this.Properties);

            CompanyStrategyReportsScreen screen = new CompanyStrategyReportsScreen();
            // The copy opens with no auto-link set.
            properties.AutoLink = AutoLinkColor.None;
            // This runs SetProperties on the new screen before it loads, so it only records the
            // symbol and interval, and its first build happens in its own OnLoad.
            screen.Properties = properties;

            OpenDockableWindow(screen, DockState.Document);
        }
        
        #endregion

        #region Protected Methods

        /// <summary>
        /// Only the components container is disposed here. Unsubscribing from the topic service is
        /// handled by the Disposed event handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets the 794 by 387 client size that InitDesigner's first panel size is based on, and
        /// wires the Disposed event to the unsubscribe handler. The form text set here is later
        /// replaced by SetControlsText.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 387);
            this.Text = "CompanyStrategyReport";
            this.ShowInTaskbar = false;
            this.Disposed += new System.EventHandler(this.MDI_Child_CompanyStrategyReport_Disposed);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
