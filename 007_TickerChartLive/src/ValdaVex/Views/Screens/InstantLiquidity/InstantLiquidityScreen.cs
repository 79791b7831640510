/*
 * A dockable screen that shows instant liquidity for one company: a grid of in and out volume,
 * value and trade counts per key, with a derived Diff and an in-share bar, plus a bar chart of
 * Diff. Choosing a symbol runs UpdateChartData, which clears the grid, switches the time-and-sale
 * subscription and queues LoadHistoricalData on the async worker; the result comes back to the UI
 * thread in PublishHistoricalData. Live trades arrive through PushTimeAndSaleUpdates and wait in
 * pendingRecords until history is published. They are then fed to AddRecord, which skips any
 * record whose Id is not above the last historical Id. Changing the In/Out Trades type or the
 * interval goes through LoadReport, which rebuilds columns, sorting and the chart series and then
 * reloads data; all settings live in one clsInstantLiquidityProperties object that is saved,
 * restored and cloned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using TickerChartLive.Services.InstantLiquidity;
namespace TickerChartLive.Views.Screens.InstantLiquidity
{
    public partial class InstantLiquidityScreen : TickerChartLive.Views.Screens.TickerChartDockContent.TCDockContent, TickerChartLive.Services.Screens.IScreen, TickerChartLive.Views.Controls.ContextMenu.IContextMenuInfo, TickerChartLive.Services.TimeAndSale.ITimeAndSaleSubscriber
    {

        /// <summary>
        /// Tab key handed to the properties dialog. When it matches,
        /// OpenInstantLiquidityPropertiesScreen also passes the clicked columns-summary row and
        /// column so the dialog can open on that cell.
        /// </summary>
        private const string ColumnsSummaryTabName = "ColumnsSummary";

        /// <summary>
        /// The order matters. The collections and the sentinel Id are set before any handler can
        /// run, and the default properties are read before SetControlsProperties reads
        /// ShowCompanySummaryBar. InitFlatToolbar must create the toolbar items and the symbol box
        /// before anything calls LoadReport or the CompanySymbol setter, because both use them.
        /// Within the constructor no columns or data are loaded; that waits for Properties to be
        /// assigned, a type or interval to be picked, or a symbol to be set.
        /// </summary>
        public InstantLiquidityScreen()
        {
            this.companySymbol = "";
            this.typeSeparator = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator();
            this.SepratorAutoComplete = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator();
            this.pendingRecords = new List<InstantLiquidityRecordInfo>();
            // With -1, every record with a non-negative Id passes AddRecord's live-record check
            // until published history raises the value.
            this.lastHistoricalRecordId = -1;
            this.printManager = new EvteRio.Windows.iGridLib.Printing.iGPrintManager();
            this.InitializeComponent();
            this.InitDesigner();
            // Starts from the saved default settings. SetProperties later replaces this object
            // outright when a stored layout or a clone is applied.
            this.screenProperties = (TickerChartLive_Properties.clsInstantLiquidityProperties)TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChartLive_Properties.clsInstantLiquidityProperties));
            this.SetControlsDirection();
            this.SetControlsText();
            this.SetControlsProperties();
            this.InitFlatToolbar();
            base.Toolbar = this.autoHideToolbar;
            // The sorter wraps the container's main grid. LoadReport replaces its sort keys, and
            // AddRecord tells it when a key cell is filled so new rows take their sorted place.
            this.gridSorter = new TickerChartLive.Services.Grid.iGridSorter(this.CustomIGrid1);
            this.BuildContextMenuSymbol();
            // From here on the topic service can push trades to this screen. The Disposed handler
            // wired in InitializeComponent unregisters, so the two calls must stay paired.
            TickerChartLive.Services.TimeAndSale.TimeAndSaleTopicService.Instance.RegisterSubscriber(this);
        }

        /// <summary>
        /// Sets form-level settings only. Besides size and name it hooks Disposed, which is where
        /// the constructor's time-and-sale registration is undone.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(564, 506);
            this.Name = "ale_Liquidity";
            this.ShowInTaskbar = false;
            this.Disposed += MDI_Child_InstantLiquidity_Disposed;
            this.ResumeLayout(false);
        }

        private void InitDesigner()
        {
            // Uses the failure style. UpdateChartData shows this control with the Not Found Symbol
            // text both for unknown symbols and for indices or funds, instead of loading data.
            this.warningMessage = new WarningMessageControl(WarningMessageType.WarningMessageType_Failure);
            this.barChart = new TickerChartLive.Views.Controls.ChartControl.BarChart.BarChartControl();
            this.splitContainerHorizontal = new System.Windows.Forms.SplitContainer();
            this.autoHideToolbar = new FenvoVo.AutoHideToolbar.CustomAutoHideToolbar();
            this.loadingLabel = new FenvoVo.CustomControls.CustomLabel();
            // The grid container must exist before CustomIGrid1 is touched below, because that
            // property simply returns the container's MainGrid.
            this.gridContainer = new TickerChartLive.Views.Controls.CustomGridContainer.CustomGridContainerControl();
            this.companySummaryBar = new TickerChartLive.Views.Controls.CompanySummary.CompanySummaryBarControl(base.Width);
            ((System.ComponentModel.ISupportInitialize)(this.barChart)).BeginInit();
            this.splitContainerHorizontal.Panel1.SuspendLayout();
            this.splitContainerHorizontal.Panel2.SuspendLayout();
            this.splitContainerHorizontal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // CustomAutoHideToolbar1
            // 
            this.autoHideToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.autoHideToolbar.Location = new System.Drawing.Point(0, 0);
            this.autoHideToolbar.Name = "CustomAutoHideToolbar1";
            this.autoHideToolbar.Padding = new System.Windows.Forms.Padding(5);
            this.autoHideToolbar.Size = new System.Drawing.Size(564, 30);
            this.autoHideToolbar.TabIndex = 25;
            this.autoHideToolbar.TabStop = true;
            // 
            // CustomGridContainer
            // 
            this.gridContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            // Clicking a summary cell's settings opens the properties dialog on the
            // columns-summary tab. The visibility event keeps the context menu's check mark in
            // step with the container.
            this.gridContainer.ColumnsSummary.SummaryCellSettingsOnClick += ColumnsSummaryCellSettings_Click;
            this.gridContainer.ColumnsSummaryVisibilityChanged += CustomGridContainerColumnsSummaryVisibilityChanged;
            // 
            // CustomIGrid1
            // 
            this.CustomIGrid1.ColDividerDoubleClick += CustomIGrid1_ColDividerDoubleClick;
            this.CustomIGrid1.ColWidthChanging += CustomIGrid1_ColWidthChanging;
            this.CustomIGrid1.Resize += CustomIGrid1_Resize;
            this.CustomIGrid1.CellDynamicFormatting += CustomIGrid1_CellDynamicFormatting;
            // Only columns flagged with CustomDrawFlags.Background raise this event, and InitGrid
            // sets that flag on the LiquidityBar column alone.
            this.CustomIGrid1.CustomDrawCellBackground += CustomIGrid1_CustomDrawCellBackground;
            this.CustomIGrid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Standard;
            this.CustomIGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomIGrid1.Grid_Selection_ForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.Header.Height = 25;
            this.CustomIGrid1.HotTracking = false;
            this.CustomIGrid1.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.ReverseColumns | EvteRio.Windows.iGridLib.iGLayoutFlags.SetColumnText;
            this.CustomIGrid1.Location = new System.Drawing.Point(0, 0);
            this.CustomIGrid1.Name = "CustomIGrid1";
            this.CustomIGrid1.PageCapacity = 300;
            this.CustomIGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
            this.CustomIGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            this.CustomIGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            this.CustomIGrid1.ShowHorizontalGridlines = true;
            this.CustomIGrid1.ShowVerticalGridlines = true;
            this.CustomIGrid1.SingleClickEdit = true;
            this.CustomIGrid1.Size = new System.Drawing.Size(564, 226);
            this.CustomIGrid1.TabIndex = 20;
            // 
            // CustomWarningMessage
            // 
            this.warningMessage.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            this.warningMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.warningMessage.Message = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Not Found Symbol", 22);
            // 
            // CustomBarChart1
            // 
            this.barChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.barChart.Location = new System.Drawing.Point(0, 0);
            this.barChart.Name = "CustomBarChart1";
            this.barChart.Size = new System.Drawing.Size(564, 228);
            this.barChart.TabIndex = 0;
            this.barChart.Text = "Bar Chart";
            // 
            // SplitContainerHorizontal
            // 
            this.splitContainerHorizontal.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainerHorizontal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerHorizontal.Location = new System.Drawing.Point(0, 30);
            this.splitContainerHorizontal.Name = "SplitContainerHorizontal";
            this.splitContainerHorizontal.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitContainerHorizontal.Panel1
            // 
            this.splitContainerHorizontal.Panel1.Controls.Add(this.gridContainer);
            // 
            // SplitContainerHorizontal.Panel2
            // 
            this.splitContainerHorizontal.Panel2.Controls.Add(this.barChart);
            this.splitContainerHorizontal.Size = new System.Drawing.Size(564, 458);
            // The grid in Panel1 takes the top 226 pixels and the bar chart in Panel2 takes the
            // rest below it.
            this.splitContainerHorizontal.SplitterDistance = 226;
            this.splitContainerHorizontal.TabIndex = 26;
            // 
            // CustomLabel1
            // 
            this.loadingLabel.BackColor = System.Drawing.Color.Transparent;
            this.loadingLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.loadingLabel.Location = new System.Drawing.Point(0, 488);
            this.loadingLabel.Name = "CustomLabel1";
            this.loadingLabel.Size = new System.Drawing.Size(564, 18);
            this.loadingLabel.TabIndex = 24;
            // This placeholder is replaced by the translated text in SetControlsText.
            this.loadingLabel.Text = "Loading Data ...";
            this.loadingLabel.NonResizableFont = true;
            // 
            // CompanySummaryBar
            // 
            this.companySummaryBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.companySummaryBar.Location = new System.Drawing.Point(0, 0);
            this.companySummaryBar.Name = "CompanySummaryBar";
            // The width comes from the grid's width at this moment; because the bar is docked Top,
            // layout stretches it across the form anyway.
            this.companySummaryBar.Size = new System.Drawing.Size(CustomIGrid1.Width, 30);
            this.companySummaryBar.TabStop = true;
            // 
            // Controls
            // 
            this.Controls.Add(this.warningMessage);
            this.Controls.Add(this.splitContainerHorizontal);
            this.Controls.Add(this.companySummaryBar);
            this.Controls.Add(this.autoHideToolbar);
            this.Controls.Add(this.loadingLabel);
            ((System.ComponentModel.ISupportInitialize)(this.barChart)).EndInit();
            this.splitContainerHorizontal.Panel1.ResumeLayout(false);
            this.splitContainerHorizontal.Panel2.ResumeLayout(false);
            this.splitContainerHorizontal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CustomIGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #region " Operations"
        /// <summary>
        /// CloneScreen and the open-screen limit check both pass this value to the screens service.
        /// </summary>
        public override TickerChartLive.Services.Screens.ScreenType Type
        {
            get { return TickerChartLive.Services.Screens.ScreenType.InstantLiquidity; }
        }

        public override Size DefaultSize
        {
            get { return new Size(760, 500); }
        }

        public override string GetWatchlistID()
        {
            return null;
        }

        #endregion

        #region " Properties"

        /// <summary>
        /// Both conditions must hold: the InstantLiquidity feature must be authorized, and the
        /// count of open screens of this Type must not exceed the service's limit. If either fails,
        /// the result is false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if ((!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.InstantLiquidity)))
                {
                    return false;
                }

                if ((TickerChartLive.Services.Screens.DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(this.Type)))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// The getter returns the field, but the setter does not write it. UpdateChartData updates
        /// companySymbol only when the symbol is known. An unknown symbol therefore shows the
        /// warning and keeps the previous symbol, while the search box is still set to the new
        /// value.
        /// </summary>
        public string CompanySymbol
        {
            get { return this.companySymbol; }
            set
            {
                this.UpdateChartData(value);
                this.AutoCompleteTextBox.SetSelectedItem(value);
            }
        }

        /// <summary>
        /// Each setter writes into screenProperties and passes that same object to LoadReport.
        /// LoadReport rebuilds columns, sorting, chart and toolbar captions, then reloads history
        /// for the current symbol through ResetScreen.
        /// </summary>
        public TickerChartLive_Properties.InstantLiquidity_Interval InstantLiquidityInterval
        {
            get { return this.screenProperties.InstantLiquidityInterval; }
            set
            {
                this.screenProperties.InstantLiquidityInterval = value;
                this.LoadReport(screenProperties);
            }
        }

        public TickerChartLive_Properties.InstantLiquidity_Type InstantLiquidityType
        {
            get { return this.screenProperties.InstantLiquidityType; }
            set
            {
                this.screenProperties.InstantLiquidityType = value;
                this.LoadReport(screenProperties);
            }
        }

        protected override string GetPersistString()
        {
            // Produces the full type name, a comma, then this window's WindowGUID.
            return GetType().ToString() + "," + WindowGUID;
        }

        /// <summary>
        /// A user-set CustomTitle wins. Only when it is null or empty does the title carry the
        /// company info and a suffix such as '- Show - Instant Liquidity: In Trades', taken from
        /// the type item's current text.
        /// </summary>
        public override TickerChartDocking.Docking.IWindowTitleInfo GetWindowTitleInfo()
        {
            TickerChartLive.Views.Screens.TickerChartDockContent.CompanyWindowTitleInfo windowTitleInfo = new TickerChartLive.Views.Screens.TickerChartDockContent.CompanyWindowTitleInfo();
            windowTitleInfo.Title = new TickerChartDocking.Docking.WindowTitleTextItem(base.CustomTitle);

            if (string.IsNullOrEmpty(windowTitleInfo.Title.Text))
            {
                windowTitleInfo.CompanyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
                windowTitleInfo.TitleEndExtraParams.Add(new TickerChartDocking.Docking.WindowTitleTextItem(string.Format("- {0} - {1}: {2}", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Show", 1), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Instant Liquidity", 11), typeToolbarItem.ItemText)));
            }

            return windowTitleInfo;
        }

        public TickerChartLive_Properties.clsProperties Properties
        {
            get { return this.GetProperties(); }
            set { this.SetProperties((TickerChartLive_Properties.clsInstantLiquidityProperties)value); }
        }

        /// <summary>
        /// Copies live state into screenProperties and returns that same object, not a copy.
        /// Callers that must not share it, such as CloneScreen, clone the result.
        /// </summary>
        private TickerChartLive_Properties.clsInstantLiquidityProperties GetProperties()
        {
            this.screenProperties.WindowGUID = WindowGUID;
            this.screenProperties.Title = CustomTitle;

            this.GetTabProperties(this.screenProperties);

            this.screenProperties.IGridLayout = this.CustomIGrid1.LayoutObject.Text;
            this.screenProperties.Symbol = this.CompanySymbol;
            this.screenProperties.AutoLink = this.AutoLink;

            // The menu check mark is what records whether the columns summary is shown.
            this.screenProperties.ShowColumnsSummary = columnsSummaryMenuItem.Checked;
            columnsSummaryMenuItem.Checked = this.screenProperties.ShowColumnsSummary;
            this.screenProperties.ColumnsSummaryProperties = this.gridContainer.ColumnsSummary.Properties;

            return this.screenProperties;
        }

        /// <summary>
        /// Order matters. companySymbol is set directly before LoadReport so that LoadReport's
        /// ResetScreen reloads data for the stored symbol. The saved grid layout is applied only
        /// after InitGrid, inside LoadReport, has rebuilt the columns the layout refers to.
        /// </summary>
        private void SetProperties(TickerChartLive_Properties.clsInstantLiquidityProperties properties)
        {
            this.screenProperties = properties;

            CustomTitle = this.screenProperties.Title;
            SetTabProperties(this.screenProperties);

            AutoLink = this.screenProperties.AutoLink;

            this.companySymbol = this.screenProperties.Symbol;

            this.AutoCompleteTextBox.SetSelectedItem(this.screenProperties.Symbol);
            this.LoadReport(screenProperties);
            this.CustomIGrid1.LayoutObject.Text = this.screenProperties.IGridLayout;

            // The container is changed only when the stored flag is on. Its visibility event then
            // flips the menu check to match.
            if (this.screenProperties.ShowColumnsSummary)
            {
                this.gridContainer.ChangeColumnsSummaryVisibility();
            }
        }

        #endregion

        #region " Objects and Variables"

        private System.ComponentModel.Container components;
        /// <summary>
        /// Starts as an empty string. Only UpdateChartData, for a known symbol, and SetProperties
        /// write it.
        /// </summary>
        private string companySymbol;
        private TickerChartLive_Properties.clsInstantLiquidityProperties screenProperties;
        private TickerChartLive.Services.Grid.RealtimeSorter gridSorter;

        private WarningMessageControl warningMessage;
        private TickerChartLive.Views.Controls.ChartControl.BarChart.BarChartControl barChart;
        private System.Windows.Forms.SplitContainer splitContainerHorizontal;
        private FenvoVo.AutoHideToolbar.CustomAutoHideToolbar autoHideToolbar;
        private TickerChartLive.Views.Controls.CustomGridContainer.CustomGridContainerControl gridContainer;
        private FenvoVo.CustomControls.CustomLabel loadingLabel;
        private TickerChartLive.Views.Controls.CompanySummary.CompanySummaryBarControl companySummaryBar;
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem typeToolbarItem;
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator typeSeparator;
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem intervalToolbarItem;

        public FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator SepratorAutoComplete;
        public FenvoVo.CustomControls.AutoCompleteTextBox.CustomAutoCompleteTextBoxControl AutoCompleteTextBox;

        private Common.AsyncWorker.clsRequestInfo requestInfo;
        /// <summary>
        /// Request for the current history load. Its id is WindowGUID plus 'DataRequested', so the
        /// id is fixed per window.
        /// </summary>
        private Common.AsyncWorker.clsRequestInfo dataRequestInfo;
        /// <summary>
        /// False from UpdateChartData until PublishHistoricalData's finally block runs. While
        /// false, PushTimeAndSaleUpdates buffers records in pendingRecords instead of adding them
        /// to the grid.
        /// </summary>
        private bool isHistoricalDataLoaded;

        /// <summary>
        /// Holds live records received before history is published. PublishHistoricalData replays
        /// them in arrival order and then clears them; they are also cleared on a symbol change and
        /// when the company's market reopens.
        /// </summary>
        private List<InstantLiquidityRecordInfo> pendingRecords;
        /// <summary>
        /// Highest Id among published historical records. A live record whose Id is at or below it
        /// counts as already included and is skipped, so a trade is not added twice.
        /// </summary>
        private int lastHistoricalRecordId;
        /// <summary>
        /// Prints the grid for the IScreen print and print-preview commands.
        /// </summary>
        private EvteRio.Windows.iGridLib.Printing.iGPrintManager printManager;

        private TickerChartLive.Views.Controls.ContextMenu.ContextMenuSymbolControl contextMenuSymbol;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem printPreviewMenuItem;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem printMenuItem;

        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem columnsAutoFillMenuItem;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem companySummaryBarMenuItem;

        /// <summary>
        /// Checked mirrors whether the columns summary is shown; GetProperties saves it as
        /// ShowColumnsSummary.
        /// </summary>
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem columnsSummaryMenuItem;
        private FenvoVo.Menu.ContextMenu.FlatContextMenuSubItem propertiesMenuItem;

        protected override void Dispose(bool disposing)
        {
            if ((disposing && this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region " controls"

        /// <summary>
        /// Returns the container's main grid, not a stored field. It can be used only once
        /// gridContainer exists (see InitDesigner).
        /// </summary>
        private FenvoVo.CustomControls.CustomGridControl.CustomGrid CustomIGrid1
        {
            get { return this.gridContainer.MainGrid; }
        }

        /// <summary>
        /// Arabic mode mirrors the whole screen; otherwise the inherited direction is left
        /// untouched.
        /// </summary>
        private void SetControlsDirection()
        {
            if ((!Common.GlobalFlags.IsArabic))
            {
                return;
            }
            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Instant Liquidity", 11);
            this.loadingLabel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Loading Data ...", 7);
        }

        /// <summary>
        /// Hides the loading label until a history request starts and applies the stored
        /// summary-bar flag. It needs screenProperties, so it runs after the defaults are read.
        /// </summary>
        protected void SetControlsProperties()
        {
            this.splitContainerHorizontal.BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_Spliter_BackColor;
            this.loadingLabel.BackColor = ObtaRia.Main.CurrentTheme.Others_LoadingData_BackColor;
            this.loadingLabel.LabelForeColor = ObtaRia.Main.CurrentTheme.Others_LoadingData_TextColor;
            this.loadingLabel.Visible = false;
            this.companySummaryBar.Visible = this.screenProperties.ShowCompanySummaryBar;
        }

        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            this.OpenInstantLiquidityPropertiesScreen(ColumnsSummaryTabName, rowIndex, colKey);
        }

        /// <summary>
        /// Flips the check instead of reading the container's state, so it depends on one event per
        /// visibility change.
        /// </summary>
        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            this.columnsSummaryMenuItem.Checked = !this.columnsSummaryMenuItem.Checked;
        }

        /// <summary>
        /// Builds the toolbar in order, mirrored in Arabic: type picker, separator, interval
        /// picker, separator, symbol search box. The enum value passed to each AddSubItem is read
        /// back from the clicked item's Tag by the selection handlers. Captions start empty;
        /// LoadReport fills them from the current settings.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                this.autoHideToolbar.RightToLeft = RightToLeft.Yes;
            }

            // out trades / in trades

            this.typeToolbarItem = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
            this.typeToolbarItem.ItemText = "";
            this.typeToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.typeToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.typeToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_OpenTradesSummaryImage;

            if (Common.GlobalFlags.IsArabic) { this.typeToolbarItem.RightToLeft = RightToLeft.Yes; }

            this.autoHideToolbar.Controls.Add(this.typeToolbarItem);

            this.typeToolbarItem.AddSubItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("In Trades", 12), TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_InTrades, this.InstantLiquidityType_MBI_SelectedValueChanged, null);
            this.typeToolbarItem.AddSubItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Out Trades", 13), TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_OutTrades, this.InstantLiquidityType_MBI_SelectedValueChanged, null);

            this.autoHideToolbar.Controls.Add(this.typeSeparator);

            // Interval

            this.intervalToolbarItem = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
            this.intervalToolbarItem.ItemText = "";
            this.intervalToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.intervalToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.intervalToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Chart_Interval;

            if (Common.GlobalFlags.IsArabic) { this.intervalToolbarItem.RightToLeft = RightToLeft.Yes; }

            this.autoHideToolbar.Controls.Add(this.intervalToolbarItem);

            this.intervalToolbarItem.AddSubItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("1 Minute", 14), TickerChartLive_Properties.InstantLiquidity_Interval.OneMinute, this.InstantLiquidityInterval_MBI_SelectedValueChanged, null);
            this.intervalToolbarItem.AddSubItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("3 Minutes", 15), TickerChartLive_Properties.InstantLiquidity_Interval.ThreeMinutes, this.InstantLiquidityInterval_MBI_SelectedValueChanged, null);
            this.intervalToolbarItem.AddSubItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("5 Minutes", 16), TickerChartLive_Properties.InstantLiquidity_Interval.FiveMinutes, this.InstantLiquidityInterval_MBI_SelectedValueChanged, null);
            this.intervalToolbarItem.AddSubItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("10 Minutes", 17), TickerChartLive_Properties.InstantLiquidity_Interval.TenMinutes, this.InstantLiquidityInterval_MBI_SelectedValueChanged, null);
            this.intervalToolbarItem.AddSubItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("15 Minutes", 18), TickerChartLive_Properties.InstantLiquidity_Interval.FifteenMinutes, this.InstantLiquidityInterval_MBI_SelectedValueChanged, null);
            this.intervalToolbarItem.AddSubItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("30 Minutes", 19), TickerChartLive_Properties.InstantLiquidity_Interval.ThirtyMinutes, this.InstantLiquidityInterval_MBI_SelectedValueChanged, null);
            this.intervalToolbarItem.AddSubItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("One Hour", 20), TickerChartLive_Properties.InstantLiquidity_Interval.OneHour, this.InstantLiquidityInterval_MBI_SelectedValueChanged, null);

            this.autoHideToolbar.Controls.Add(this.SepratorAutoComplete);

            this.AutoCompleteTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.Markets);
            this.AutoCompleteTextBox.IsStreched = true;

            if (Common.GlobalFlags.IsArabic) { this.AutoCompleteTextBox.RightToLeft = RightToLeft.Yes; }

            this.AutoCompleteTextBox.Width = 290;
            this.AutoCompleteTextBox.DefaultText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Symbol", 46);
            // Picking a company from the list goes through the CompanySymbol setter, like any
            // other symbol change.
            this.AutoCompleteTextBox.ItemSelected += TBI_Item_selected;

            this.autoHideToolbar.Controls.Add(this.AutoCompleteTextBox);
        }

        /// <summary>
        /// Reads the chosen enum from the clicked item's Tag and logs which type was picked by
        /// comparing the enum's name. It then assigns the property, whose setter reloads the
        /// report.
        /// </summary>
        private void InstantLiquidityType_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            TickerChartLive_Properties.InstantLiquidity_Type selectedVal = (TickerChartLive_Properties.InstantLiquidity_Type)((FenvoVo.Menu.Toolbar.FlatToolbarSubItem)sender).Tag;
            if (selectedVal.ToString() == "InstantLiquidity_InTrades")
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Screen_InstantLiquidity_Type_InTrades_Selected, "", "");
            else if (selectedVal.ToString() == "InstantLiquidity_OutTrades")
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Screen_InstantLiquidity_Type_OutTrades_Selected, "", "");

            InstantLiquidityType = selectedVal;
        }

        /// <summary>
        /// Logs the interval's enum name as the action detail, then assigns the property; the
        /// setter rebuilds the report and reloads history.
        /// </summary>
        private void InstantLiquidityInterval_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            TickerChartLive_Properties.InstantLiquidity_Interval selectedVal = (TickerChartLive_Properties.InstantLiquidity_Interval)((FenvoVo.Menu.Toolbar.FlatToolbarSubItem)sender).Tag;
            Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Screen_InstantLiquidity_Interval_Selected, selectedVal.ToString(), "");
            InstantLiquidityInterval = selectedVal;
        }

        private void CustomIGrid1_ColDividerDoubleClick(object sender, EvteRio.Windows.iGridLib.iGColDividerDoubleClickEventArgs e)
        {
            this.screenProperties.ColumnsAutoFill = false;
        }

        private void CustomIGrid1_ColWidthChanging(object sender, EvteRio.Windows.iGridLib.iGColWidthEventArgs e)
        {
            this.screenProperties.ColumnsAutoFill = false;
        }

        #endregion

        #region " Methods"

        /// <summary>
        /// Undoes the constructor's RegisterSubscriber so the topic service stops pushing trades to
        /// a disposed screen.
        /// </summary>
        public void MDI_Child_InstantLiquidity_Disposed(object sender, EventArgs e)
        {
            TickerChartLive.Services.TimeAndSale.TimeAndSaleTopicService.Instance.UnRegisterSubscriber(this);
        }

        /// <summary>
        /// Resolves colours for each cell as it paints. Cells marked 'Skip Formatting' keep the
        /// highlight colours written by OnFadeCell. Other cells start from the default grid
        /// colours, then take the user's column colours or, when none exist, the theme colours for
        /// the column's colour class, alternating by row parity. Diff finally gets an up or down
        /// font colour by sign.
        /// </summary>
        private void CustomIGrid1_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell cell = this.CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

            // OnFadeCell sets this marker while a highlight is active, and OnFinishFadeCell clears
            // it.
            if ((cell.AuxValue != null) && (cell.AuxValue is string) && (Common.ConversionUtils.ToString(cell.AuxValue) == "Skip Formatting"))
            {
                return;
            }

            int RowIndex = e.RowIndex;
            e.BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

            //in case user removed a column in columns summary & this colum has entry in grid
            TickerChartLive_Properties.clsMarketWatchColumnColor userSelectedColor = this.screenProperties.ColumnsSettings.ColumnDefaults(cell.ColKey);
            // A null result means the user has no colour entry for this column, for example after
            // removing it in the columns summary, so the theme's colour class decides.
            if ((userSelectedColor == null))
            {
                TickerChartLive.Services.AvailableColumns.ColumnColor themeColor = TickerChartLive.Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true).ThemeColor;
                // Any ColumnColor outside these four cases leaves userSelectedColor null, and the
                // cell keeps the default colours set above.
                switch (themeColor)
                {
                    case TickerChartLive.Services.AvailableColumns.ColumnColor.DefaultColor:
                        {
                            userSelectedColor = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                            break;
                        }
                    case TickerChartLive.Services.AvailableColumns.ColumnColor.UpColor:
                        {
                            userSelectedColor = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                            break;
                        }
                    case TickerChartLive.Services.AvailableColumns.ColumnColor.DownColor:
                        {
                            userSelectedColor = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                            break;
                        }
                    case TickerChartLive.Services.AvailableColumns.ColumnColor.PriceColor:
                        {
                            userSelectedColor = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                            break;
                        }
                }
            }

            if (userSelectedColor == null)
            {
                return;
            }

            // Odd row indexes use the Odd pair: row 3 takes Odd_ForeColor and Odd_BackColor, and
            // row 4 takes the Even pair.
            e.ForeColor = RowIndex % 2 != 0 ? userSelectedColor.Odd_ForeColor : userSelectedColor.Even_ForeColor;
            e.BackColor = RowIndex % 2 != 0 ? userSelectedColor.Odd_BackColor : userSelectedColor.Even_BackColor;


            // Diff is coloured by sign on top of the column colours: 250 turns PriceUpColor, -40
            // turns PriceDownColor, and 0 keeps the column colour.
            if (cell.ColKey == "Diff")
            {
                double num = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(Common.ConversionUtils.ToString(cell.Value));

                if ((num > 0))
                {
                    e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                }
                else if ((num < 0))
                {
                    e.ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                }
            }
        }

        /// <summary>
        /// Paints the LiquidityBar cell as two bands: the in-share percentage, read from the cell
        /// text with '%' removed, in the up colour and the remainder in the down colour. For a
        /// 200-pixel cell showing 75%, leftLen is 150 and rightLen is 50. Left-to-right draws the
        /// up band from X to X+150 and the down band from X+150 to X+200. Arabic draws the up band
        /// from X+50 for 150 pixels and the down band from X for 50, so the in-share starts at the
        /// right edge.
        /// </summary>
        private void CustomIGrid1_CustomDrawCellBackground(object sender, EvteRio.Windows.iGridLib.iGCustomDrawCellEventArgs e)
        {
            double percent = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(Microsoft.VisualBasic.Strings.Replace(Common.ConversionUtils.ToString(this.CustomIGrid1.Cols["LiquidityBar"].Cells[e.RowIndex].Value), "%", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary));
            int x = e.Bounds.X;
            int y = e.Bounds.Y;
            // The cast truncates: 33.3% of 100 pixels gives 33, and rightLen takes the remaining
            // 67, so the two bands together span the full width.
            int leftLen = (int)(e.Bounds.Width * percent / 100.0);
            int rightLen = e.Bounds.Width - leftLen;
            int height = e.Bounds.Height;
            int leftx = 0;
            int rightx = 0;
            if (Common.GlobalFlags.IsArabic)
            {
                leftx = rightLen;
                rightx = 0;
            }
            else
            {
                leftx = 0;
                rightx = leftLen;
            }

            // Each brush is created for this paint and disposed in finally, so it is released even
            // if FillRectangle throws.
            SolidBrush greenBrush = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_LiquidityBar_BackColor_UpColor);
            try
            {
                e.Graphics.FillRectangle(greenBrush, x + leftx, y, leftLen, height);
            }
            finally
            {
                if (greenBrush != null)
                    greenBrush.Dispose();
            }
            SolidBrush redbrush = new SolidBrush(ObtaRia.Main.CurrentTheme.Grid_LiquidityBar_BackColor_DownColor);
            try
            {
                e.Graphics.FillRectangle(redbrush, x + rightx, y, rightLen, height);
            }
            finally
            {
                if (redbrush != null)
                    redbrush.Dispose();
            }
        }

        private void CustomIGrid1_Resize(object sender, EventArgs e)
        {
            this.DoResize();
        }

        /// <summary>
        /// Makes the grid's columns match the visible-column list for the current type. It adds
        /// missing columns from the column catalogue, removes any not in the list and moves the
        /// rest into list order. It then reapplies gridline and selection colours from the
        /// application settings. Rows are cleared first, so the ResetScreen that follows in
        /// LoadReport refills an empty grid.
        /// </summary>
        private void InitGrid()
        {
            this.CustomIGrid1.Rows.Clear();
            this.CustomIGrid1.RowHeader.Visible = false;

            string[] visibleColumnsNames = InstantLiquidityVisibleColumns.Instance.GetVisibleColumns(this.screenProperties.InstantLiquidityType);

            for (int i = 0; i <= visibleColumnsNames.Length - 1; i++)
            {
                string columnName = visibleColumnsNames[i];
                var colInfo = TickerChartLive.Services.AvailableColumns.AvailableColumnsService.Instance.GetColumnInfo(columnName, true);
                if (!this.CustomIGrid1.Cols.KeyExists(colInfo.Name))
                {
                    EvteRio.Windows.iGridLib.Collections.iGCol col = this.CustomIGrid1.AddDefaultColumn(columnName, colInfo.Caption, colInfo.Width, colInfo.NeedNumbersFont, false, false);
                    // Only the LiquidityBar column is owner-drawn;
                    // CustomIGrid1_CustomDrawCellBackground paints its two-colour bar.
                    if (columnName == "LiquidityBar")
                    {
                        col.CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Background;
                    }
                }
            }

            //remove all columns that are not visible either due to 
            // user deselected them, or the different screen mode and
            // columns visibility ( In/Out Trade filers)
            List<string> colsToRemove = new List<string>();
            for (int i = 0; i <= this.CustomIGrid1.Cols.Count - 1; i++)
            {
                string colName = this.CustomIGrid1.Cols[i].Key;

                if (Array.IndexOf(visibleColumnsNames, colName) == -1)
                {
                    colsToRemove.Add(colName);
                }
            }

            foreach (string colToRemove in colsToRemove)
            {
                this.CustomIGrid1.Cols.RemoveAt(colToRemove);
            }


            //Reorder the columns acording to the visible columns order
            for (int i = 0; i <= visibleColumnsNames.Length - 1; i++)
            {
                string colName = visibleColumnsNames[i];
                if (i != this.CustomIGrid1.Cols.Count)
                {
                    // Move(i) puts each listed column at position i, so after the loop the grid
                    // order equals the list order.
                    this.CustomIGrid1.Cols[colName].Move(i);
                }
            }

            // Gridline and selection colours come from the application-wide settings, overriding
            // the designer values, so they follow any change made since the last rebuild.
            this.CustomIGrid1.ShowVerticalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            this.CustomIGrid1.VerticalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

            this.CustomIGrid1.ShowHorizontalGridlines = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            this.CustomIGrid1.HorizontalGridlinesColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            this.CustomIGrid1.UseSelectionCustomSettings = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;

            this.CustomIGrid1.Grid_Selection_BackColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.CustomIGrid1.Grid_Selection_ForeColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.CustomIGrid1.Grid_Selection_BorderColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Spreads the screen width across the columns when ColumnsAutoFill is on. It returns early
        /// if settings are not read yet, autofill is off, or there are no columns. The width, less
        /// the vertical scrollbar when shown, is divided by nine. With 904 pixels, defaultColWidth
        /// is 100, every column gets 100, and the last gets 100 + 904 - 900 = 104, absorbing the
        /// rounding remainder.
        /// </summary>
        private void DoResize()
        {
            // Resize is hooked in InitDesigner, which runs before the constructor reads
            // screenProperties, so this guard covers that gap.
            if (this.screenProperties == null)
            {
                return;
            }
            if (!this.screenProperties.ColumnsAutoFill)
            {
                return;
            }
            if (this.CustomIGrid1.Cols.Count == 0)
            {
                return;
            }

            int colsWidth = this.Width;

            if (this.CustomIGrid1.VScrollBar.Visible)
            {
                colsWidth = colsWidth - this.CustomIGrid1.VScrollBar.Width;
            }

            int defaultColWidth = (int)(colsWidth / 9.0);

            int remainedWidths = defaultColWidth + colsWidth - defaultColWidth * 9;


            foreach (EvteRio.Windows.iGridLib.Collections.iGCol col in this.CustomIGrid1.Cols)
            {
                col.Width = defaultColWidth;
            }

            this.CustomIGrid1.Cols[this.CustomIGrid1.Cols.Count - 1].Width = remainedWidths;
        }

        /// <summary>
        /// Gives the caption for the interval toolbar item, which the In Trades series title also
        /// reads. An interval outside the seven listed falls through to an empty string.
        /// </summary>
        private string GetIntervalCaption()
        {

            switch (this.screenProperties.InstantLiquidityInterval)
            {
                case TickerChartLive_Properties.InstantLiquidity_Interval.OneMinute:
                    {
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("One Minute", 14);
                    }

                case TickerChartLive_Properties.InstantLiquidity_Interval.ThreeMinutes:
                    {
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Three Minutes", 15);
                    }

                case TickerChartLive_Properties.InstantLiquidity_Interval.FiveMinutes:
                    {
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Five Minutes", 16);
                    }

                case TickerChartLive_Properties.InstantLiquidity_Interval.TenMinutes:
                    {
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Ten Minutes", 17);
                    }

                case TickerChartLive_Properties.InstantLiquidity_Interval.FifteenMinutes:
                    {
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Fifteen Minutes", 18);
                    }

                case TickerChartLive_Properties.InstantLiquidity_Interval.ThirtyMinutes:
                    {
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Thirty Minutes", 19);
                    }

                case TickerChartLive_Properties.InstantLiquidity_Interval.OneHour:
                    {
                        return TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("One Hour", 20);
                    }
            }

            return "";
        }

        /// <summary>
        /// Switches the screen to newSymbol and starts a fresh history load. An unknown symbol only
        /// shows the warning and returns, leaving the grid, buffer and companySymbol unchanged. A
        /// known symbol clears the grid, chart and buffer, records the symbol, marks history as not
        /// loaded and tells the topic service. Indices and the IND and Funds markets then show the
        /// warning with no data; any other symbol queues LoadHistoricalData on the async worker.
        /// The finally block refreshes the window title on every path.
        /// </summary>
        private void UpdateChartData(string newSymbol)
        {
            try
            {
                this.warningMessage.Visible = false;

                Common.Market.CompanyRowInfo curCompRoW = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(newSymbol);

                if (curCompRoW == null)
                {
                    this.warningMessage.Visible = true;
                    this.warningMessage.Message = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Not Found Symbol", 22);
                    return;
                }

                this.companySummaryBar.CompanySymbol = newSymbol;

                this.CustomIGrid1.Rows.Clear();
                this.barChart.ClearData();
                this.pendingRecords.Clear();

                this.companySymbol = newSymbol;
                this.isHistoricalDataLoaded = false;
                // This call comes after companySymbol is set, so TimeAndSaleSymbols already
                // returns the new symbol when the service is told the topics changed.
                TickerChartLive.Services.TimeAndSale.TimeAndSaleTopicService.Instance.SubscribedTopicsUpdated(this);

                // By this point the grid is already cleared and the subscription switched, so an
                // index or fund leaves an empty screen behind the warning.
                if (TickerChartLive.Services.Markets.MarketsInfoService.Instance.IsIndex(newSymbol) || curCompRoW.Market.Abrv == "IND" || curCompRoW.Market.Abrv == "Funds")
                {
                    this.warningMessage.Visible = true;
                    this.warningMessage.Message = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Not Found Symbol", 22);
                    return;
                }
                else
                {
                    string reqID = WindowGUID + "DataRequested";
                    this.dataRequestInfo = new Common.AsyncWorker.clsRequestInfo(reqID);
                    this.dataRequestInfo.MethodName = LoadHistoricalData;
                    // LoadHistoricalData reads the symbol from index 1; index 0 carries the screen
                    // itself.
                    this.dataRequestInfo.Parameters = new object[] { this, newSymbol };
                    Common.AsyncWorker.AsyncWorker.GetInstance.AddRequest(reqID, this.dataRequestInfo);

                    this.loadingLabel.Visible = true;

                    this.gridContainer.ColumnsSummary.Properties = this.screenProperties.ColumnsSummaryProperties;
                }
            }
            finally
            {
                base.UpdateWindowTitle();
            }
        }

        /// <summary>
        /// Applies display settings and rebuilds the screen for the current type. From properties
        /// it takes only the column settings, the summary-bar flag and the columns-summary
        /// settings; type and interval are read from screenProperties. In Trades sorts by Date
        /// descending, uses a time axis and puts the interval in the series title. Out Trades sorts
        /// by Key descending, uses a numeric axis and hides the interval picker and its separator.
        /// ResetScreen then reloads data for the current symbol.
        /// </summary>
        private void LoadReport(TickerChartLive_Properties.clsInstantLiquidityProperties properties)
        {
            this.screenProperties.ColumnsSettings = properties.ColumnsSettings;
            this.screenProperties.ShowCompanySummaryBar = properties.ShowCompanySummaryBar;

            this.InitGrid();
            // Set before the switch, because the In Trades series title reads this caption back.
            this.intervalToolbarItem.ItemText = this.GetIntervalCaption();

            string seriesTitle = "";

            // The sort keys are cleared and re-added, so only the descending key for the chosen
            // type applies.
            this.gridSorter.SortGrid.SortObject.Clear();

            this.companySummaryBar.Visible = properties.ShowCompanySummaryBar;

            switch (this.screenProperties.InstantLiquidityType)
            {
                case TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_InTrades:
                    {
                        this.gridSorter.SortGrid.SortObject.Add("Date");
                        this.gridSorter.SortGrid.SortObject[0].SortOrder = EvteRio.Windows.iGridLib.iGSortOrder.Descending;

                        this.barChart.InitChart(TickerChartLive_Properties.X_AxisValueType.X_AxisValueType_Time, LegendStyle.Row, Docking.Top);
                        this.typeToolbarItem.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("In Trades", 12);
                        this.intervalToolbarItem.Visible = true;
                        this.typeSeparator.Visible = true;
                        seriesTitle = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Instant Liquidity", 8) + " - " + this.intervalToolbarItem.ItemText;
                        // The series key 'Diff' is the name AddRecord passes to AddPointToChart,
                        // so the two must stay equal.
                        this.barChart.AddSeries("Diff", seriesTitle, Color.Transparent, TickerChartLive_Properties.X_AxisValueType.X_AxisValueType_Time);
                        break;
                    }

                case TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_OutTrades:
                    {
                        this.gridSorter.SortGrid.SortObject.Add("Key");
                        this.gridSorter.SortGrid.SortObject[0].SortOrder = EvteRio.Windows.iGridLib.iGSortOrder.Descending;

                        this.barChart.InitChart(TickerChartLive_Properties.X_AxisValueType.X_AxisValueType_Number, LegendStyle.Row, Docking.Top);
                        this.typeToolbarItem.ItemText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Out Trades", 13);
                        this.intervalToolbarItem.Visible = false;
                        this.typeSeparator.Visible = false;
                        seriesTitle = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Instant Liquidity", 8) + " - " + this.typeToolbarItem.ItemText;
                        this.barChart.AddSeries("Diff", seriesTitle, Color.Transparent, TickerChartLive_Properties.X_AxisValueType.X_AxisValueType_Number);
                        break;
                    }
            }

            this.ResetScreen();
            base.UpdateWindowTitle();
            // UpdateChartData, called inside ResetScreen, assigns the summary settings that
            // screenProperties held until now to the container. The new settings are therefore
            // stored and applied here, after it, so they are the ones that remain.
            this.screenProperties.ShowColumnsSummary = properties.ShowColumnsSummary;
            this.screenProperties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            this.gridContainer.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Edits a clone, so cancelling leaves screenProperties unchanged. On OK the dialog's
        /// properties go through LoadReport. If the user chose to apply them as the default, they
        /// are also written as the defaults that new screens read in their constructor.
        /// </summary>
        private void OpenInstantLiquidityPropertiesScreen(string currentTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            TickerChartLive.Views.Dailogs.InstantLiquidity.InstantLiquidityPropertiesDialog PropertiesForm = null;

            PropertiesForm = (new TickerChartLive.Views.Dailogs.InstantLiquidity.InstantLiquidityPropertiesDialog((TickerChartLive_Properties.clsInstantLiquidityProperties)TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(this.screenProperties)));

            if ((currentTab != null))
            {
                PropertiesForm.CurrentTab = currentTab;

                if (currentTab == ColumnsSummaryTabName)
                {
                    PropertiesForm.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                    PropertiesForm.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
                }
            }
            if ((PropertiesForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK))
            {
                TickerChartLive_Properties.clsInstantLiquidityProperties w_Properties = PropertiesForm.Properties;
                this.LoadReport(w_Properties);
                if ((PropertiesForm.ApplyProperties == TickerChartLive_Properties.ApplyPropertiesTo.ApplyPropertiesTo_Default))
                {
                    TickerChartLive_Properties.clsProperties defaultProperties = w_Properties;
                    TickerChartLive_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref defaultProperties);
                }
            }            
        }

        #endregion

        #region " ITimeAndSaleSubscriber "

        /// <summary>
        /// Returns a single topic, the current symbol. Before any symbol is chosen, that is the
        /// empty string the constructor set.
        /// </summary>
        public HashSet<string> TimeAndSaleSymbols()
        {
            HashSet<string> topics = new HashSet<string>();

            topics.Add(this.CompanySymbol);

            return topics;
        }

        public TickerChartLive.Services.TimeAndSale.TimeAndSaleFilterInfo TimeAndSaleAppliedFilterDetails()
        {
            return null;
        }

        /// <summary>
        /// Turns each streamed trade into a record for the current type and interval. Updates for
        /// another symbol or with no company are logged locally and skipped. Before history is
        /// published, records wait in pendingRecords; afterwards they go straight to AddRecord as
        /// live records, where the Id check drops any already covered by history.
        /// </summary>
        public void PushTimeAndSaleUpdates(List<TickerChartLive.Services.TimeAndSale.TimeAndSaleStreamerMessageInfo> updates)
        {
            // AddRecord touches the grid, so updates arriving after close or before the window
            // handle exists are ignored.
            if ((this.IsDisposed || !this.IsHandleCreated))
            {
                return;
            }

            foreach (var TimeAndSale in updates)
            {
                if (TimeAndSale.Topic.TopicWithoutMode != this.CompanySymbol)
                {
                    //this should never happen since we will unsubscribe ealier 
                    string note = String.Format("- Dispositioning Bug - Screen {0} - InstaComp Symbol {1} UpTrade {2} ", Name, CompanySymbol, TimeAndSale.Topic.FullTopic);
                    Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(note);
                    continue;
                }

                if (TimeAndSale.Company == null)
                {
                    string note = String.Format(" Screen {0} - InstaComp No Company For Topic {1} ", Name, TimeAndSale.Topic.FullTopic);
                    Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(note);
                    continue;
                }

                InstantLiquidityRecordInfo recordInfo = new InstantLiquidityRecordInfo(this.screenProperties.InstantLiquidityType, this.screenProperties.InstantLiquidityInterval, TimeAndSale);

                if (this.isHistoricalDataLoaded)
                {
                    this.AddRecord(recordInfo, true);
                }
                else
                {
                    this.pendingRecords.Add(recordInfo);
                }
            }
        }

        #endregion

        #region "General"

        /// <summary>
        /// Checks that a record's key fits the mode. In Trades keys must parse as HH:mm ('10:35'
        /// passes), and Out Trades keys must not ('10:35' is rejected, '12.5' passes).
        /// PublishHistoricalData calls it for historical records only.
        /// </summary>
        private bool IsRecordInCorrectFormat(InstantLiquidityRecordInfo record)
        {
            System.DateTime dt = new System.DateTime();

            bool recordIsTimeFormat = Common.ConversionUtils.TryParseExactDateTime(record.Key, "HH:mm", out dt);

            if (!recordIsTimeFormat && this.screenProperties.InstantLiquidityType == TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_InTrades)
            {
                return false;
            }
            if (recordIsTimeFormat && this.screenProperties.InstantLiquidityType == TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_OutTrades)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region " Loading and Updating grid"

        /// <summary>
        /// Runs as the async worker's request. It looks up the company for the symbol in parms[1],
        /// asks InstantLiquidityService for history using the type and interval current at that
        /// moment, and passes the list to PublishHistoricalData on the UI thread through
        /// BeginInvoke. A failed response publishes an empty list, which still ends loading and
        /// replays buffered live records. An empty symbol or an unknown company returns without
        /// publishing, so the loading label stays up and live records keep buffering.
        /// </summary>
        private void LoadHistoricalData(object[] parms)
        {
            //Load Historical data
            List<InstantLiquidityRecordInfo> historicalRecords = new List<InstantLiquidityRecordInfo>();

            var symbol = Common.ConversionUtils.ToString(parms[1]);
            if (String.IsNullOrEmpty(symbol))
            {
                return;
            }

            var companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                return;
            }

            var request = new InstantLiquidityRequestInfo();
            request.CompanyInfo = companyInfo;
            request.Type = this.screenProperties.InstantLiquidityType;
            request.Interval = this.screenProperties.InstantLiquidityInterval;

            var response = InstantLiquidityService.Instance.GetHistoricalInstantLiquidityData(request);

            if (response.IsSuccess)
            {
                historicalRecords = response.Data;
            }

            // BeginInvoke needs a created, live window handle; without one the result is dropped.
            if (this.IsHandleCreated && !this.IsDisposed)
            {
                this.BeginInvoke(new PublishHistoricalDataHandler(PublishHistoricalData), new object[] { historicalRecords });
            }
        }

        /// <summary>
        /// Signature matching PublishHistoricalData, used for the BeginInvoke call in
        /// LoadHistoricalData.
        /// </summary>
        private delegate void PublishHistoricalDataHandler(List<InstantLiquidityRecordInfo> historicalRecords);

        /// <summary>
        /// Applies history, then the buffered live records, on the UI thread.
        /// lastHistoricalRecordId is reset here and raised by each historical AddRecord, so
        /// replayed live records at or below the newest historical Id are skipped. The first
        /// historical record whose key fails IsRecordInCorrectFormat ends the method and drops the
        /// later history and all buffered records. The finally block still clears the buffer, marks
        /// history as loaded and hides the loading label, as it also does after a logged exception.
        /// </summary>
        private void PublishHistoricalData(List<InstantLiquidityRecordInfo> historicalRecords)
        {
            try
            {
                if ((this.IsDisposed || !this.IsHandleCreated))
                {
                    return;
                }

                this.lastHistoricalRecordId = -1;
                //Add all information 
                foreach (InstantLiquidityRecordInfo historyRecord in historicalRecords)
                {
                    if (!this.IsRecordInCorrectFormat(historyRecord))
                    {
                        return;
                    }

                    this.AddRecord(historyRecord, false);
                }

                //Add real time information
                foreach (InstantLiquidityRecordInfo recordInfo in new List<InstantLiquidityRecordInfo>(this.pendingRecords))
                {
                    this.AddRecord(recordInfo, true);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                this.pendingRecords.Clear();
                this.isHistoricalDataLoaded = true;

                this.loadingLabel.Visible = false;
            }
        }

        /// <summary>
        /// Merges one record into the row for its Key, creating the row if needed, then recomputes
        /// Diff and the liquidity bar and plots Diff. Historical records raise
        /// lastHistoricalRecordId; a live record with an Id at or below it returns at once. With
        /// history up to Id 120, live record 118 is ignored and 121 is added.
        /// </summary>
        private void AddRecord(InstantLiquidityRecordInfo recordInfo, bool isRealTime)
        {
            int recID = recordInfo.Id;
            if (!isRealTime)
            {
                this.lastHistoricalRecordId = Math.Max(this.lastHistoricalRecordId, recID);
            }
            else
            {
                //previuosly recieved data or realtime
                if (this.lastHistoricalRecordId >= recID)
                {
                    return;
                }
            }
            if ((!this.CustomIGrid1.Rows.KeyExists(recordInfo.Key)))
            {
                // A new row starts with '-' in every cell. It then gets its key in Date (In
                // Trades) or Key (Out Trades), and the sorter is notified so the row lands in
                // sorted position.
                EvteRio.Windows.iGridLib.iGRow row = this.CustomIGrid1.Rows.Add();
                row.Key = recordInfo.Key;
                foreach (EvteRio.Windows.iGridLib.Collections.iGCell cell in row.Cells)
                {
                    cell.Value = "-";
                }
                if ((this.screenProperties.InstantLiquidityType == TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_InTrades))
                {
                    row.Cells["Date"].Value = recordInfo.Key;
                    this.gridSorter.CellValueChanged(row.Cells["Date"], null);
                }
                if ((this.screenProperties.InstantLiquidityType == TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_OutTrades))
                {
                    row.Cells["Key"].Value = recordInfo.Key;
                    this.gridSorter.CellValueChanged(row.Cells["Key"], null);
                }
            }
            // The In and Out values are added to the existing totals through UpdateValue. The In
            // columns are marked up and the Out columns down, but isRealTime is false, so these
            // six cells never flash.
            this.UpdateValue(recordInfo.Key, "InVolume", Common.ConversionUtils.ToString(recordInfo.InVolume), true, false);
            this.UpdateValue(recordInfo.Key, "InValue", Common.ConversionUtils.ToString(recordInfo.InValue), true, false);
            this.UpdateValue(recordInfo.Key, "InTrades", Common.ConversionUtils.ToString(recordInfo.InTrades), true, false);
            this.UpdateValue(recordInfo.Key, "OutVolume", Common.ConversionUtils.ToString(recordInfo.OutVolume), false, false);
            this.UpdateValue(recordInfo.Key, "OutValue", Common.ConversionUtils.ToString(recordInfo.OutValue), false, false);
            this.UpdateValue(recordInfo.Key, "OutTrades", Common.ConversionUtils.ToString(recordInfo.OutTrades), false, false);

            // Totals are read back from the grid text; a cell still showing '-' fails IsNumeric
            // and counts as 0.
            double inValue = 0;
            if ((Common.ConversionUtils.IsNumeric(Common.ConversionUtils.ToString(this.CustomIGrid1.Rows[recordInfo.Key].Cells["InValue"].Value))))
            {
                inValue = Common.ConversionUtils.ToDouble(Common.ConversionUtils.ToString(this.CustomIGrid1.Rows[recordInfo.Key].Cells["InValue"].Value));
            }

            double outValue = 0;
            if ((Common.ConversionUtils.IsNumeric(Common.ConversionUtils.ToString(this.CustomIGrid1.Rows[recordInfo.Key].Cells["OutValue"].Value))))
            {
                outValue = outValue + Common.ConversionUtils.ToDouble(Common.ConversionUtils.ToString(this.CustomIGrid1.Rows[recordInfo.Key].Cells["OutValue"].Value));
            }

            // Worked example: an In value of 300 and an Out value of 100 give a Diff of 200 and a
            // total of 400, so the bar shows 75. When both are zero the total is 0, and the
            // percentage stays 0 instead of dividing by zero.
            double total = inValue + outValue;

            double diff = inValue - outValue;
            // Diff and LiquidityBar are set with isRealTime true, so when highlighting is enabled
            // these two cells flash on every record, historical or live.
            this.SetValue(recordInfo.Key, "Diff", Common.FormattingValuesUtilsForLive.Instance.FormatField("Diff", Common.ConversionUtils.ToString(diff), this.companySymbol), true, true);

            double percent = 0;
            if (total != 0)
            {
                percent = inValue / total * 100;
            }
            this.SetValue(recordInfo.Key, "LiquidityBar", Common.FormattingValuesUtilsForLive.Instance.FormatField("LiquidityBar", Common.ConversionUtils.ToString(percent), this.companySymbol), true, true);

            // The chart receives the formatted Diff text from the grid, so the plotted value
            // matches what the cell shows.
            this.AddPointToChart("Diff", recordInfo.Key, Common.ConversionUtils.ToString(this.CustomIGrid1.Rows[recordInfo.Key].Cells["Diff"].Value));
        }

        /// <summary>
        /// Keeps the raw running total in AuxValue2 and shows its formatted form in Value. A cell
        /// holding 500 that receives 250 stores 750 and displays FormatField's rendering of 750. A
        /// null AuxValue2 counts as 0, so the first record sets the value outright.
        /// </summary>
        private void UpdateValue(string rowKey, string colKey, string newValue, bool isUpTrade, bool isRealTime)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell cell = this.CustomIGrid1.Cells[rowKey, colKey];

            double cellValue = cell.AuxValue2 != null ? Common.ConversionUtils.ToDouble(Common.ConversionUtils.ToString(cell.AuxValue2)) : 0;

            cell.AuxValue2 = cellValue + Common.ConversionUtils.ToDouble(newValue);
            cell.Value = Common.FormattingValuesUtilsForLive.Instance.FormatField(colKey, Common.ConversionUtils.ToString(cell.AuxValue2), this.companySymbol);

            if (isRealTime)
            {
                this.UpdatePriceHighlightColor(rowKey, colKey, isUpTrade);
            }
        }

        /// <summary>
        /// Replaces the cell value instead of adding to it, which suits values derived from the
        /// totals. The cell flashes only when isRealTime is set.
        /// </summary>
        private void SetValue(string rowKey, string colKey, string newValue, bool isUpTrade, bool isRealTime)
        {
            EvteRio.Windows.iGridLib.iGRow row = this.CustomIGrid1.Rows[rowKey];
            row.Cells[colKey].Value = newValue;

            if (!isRealTime)
            {
                return;
            }

            this.UpdatePriceHighlightColor(row.Key, colKey, isUpTrade);
        }

        /// <summary>
        /// When highlighting is on and the column exists, paints the cell in the up or down
        /// highlight colours. It then asks the highlight service to fade it, keyed by the grid's
        /// hash code; the service reports back through OnFinishFadeCell.
        /// </summary>
        private void UpdatePriceHighlightColor(string rowKey, string colKey, bool isUpTrade)
        {
            if (!TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.IsHighlightEnabled)
            {
                return;
            }

            // The column may be absent from the current type's visible columns, in which case
            // there is no cell to colour.
            if (!this.CustomIGrid1.Cols.KeyExists(colKey))
            {
                return;
            }


            var bkColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_BackColor;
            var fontColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightUp_FontColor;
            if (!isUpTrade)
            {
                bkColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_BackColor;
                fontColor = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.HighlightDown_FontColor;
            }

            this.OnFadeCell(rowKey, colKey, bkColor, fontColor);
            TickerChartLive.Services.Highlight.HighlightService.GetInstance.Highlight(Common.ConversionUtils.ToString(this.CustomIGrid1.GetHashCode()), rowKey, colKey, this.OnFinishFadeCell);
        }

        /// <summary>
        /// The 'Skip Formatting' marker makes CustomIGrid1_CellDynamicFormatting leave these
        /// colours alone. Both keys are checked first, since a symbol change clears the rows.
        /// </summary>
        private void OnFadeCell(string rowKey, string colKey, Color backColor, Color foreColor)
        {
            if (this.CustomIGrid1.Rows.KeyExists(rowKey) && this.CustomIGrid1.Cols.KeyExists(colKey))
            {
                EvteRio.Windows.iGridLib.Collections.iGCell cell = this.CustomIGrid1.Cells[rowKey, colKey];
                cell.AuxValue = "Skip Formatting";

                cell.BackColor = backColor;
                cell.ForeColor = foreColor;
            }
        }

        /// <summary>
        /// Clearing the marker hands the cell back to dynamic formatting on its next paint.
        /// Highlights whose row or column no longer exists are skipped.
        /// </summary>
        public void OnFinishFadeCell(List<TickerChartLive.Services.Highlight.HighlightInfo> highlights)
        {
            foreach (var highlight in highlights)
            {
                if (this.CustomIGrid1.Rows.KeyExists(highlight.RowKey) && this.CustomIGrid1.Cols.KeyExists(highlight.ColKey))
                {
                    this.CustomIGrid1.Cells[highlight.RowKey, highlight.ColKey].AuxValue = null;
                }
            }
        }

        /// <summary>
        /// For In Trades, the HH:mm key becomes an OLE Automation date number so it sits on the
        /// time axis; for Out Trades, the key itself is parsed as the x number. Bars use the up
        /// colour when Diff is 0 or above and the down colour below zero. A zero Diff therefore
        /// appears in the up colour here, while the grid leaves zero uncoloured.
        /// </summary>
        private void AddPointToChart(string colKey, string xValue, string yValue)
        {
            double x_Val;
            double y_Val = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(yValue);
            DataPoint point;
            if (this.screenProperties.InstantLiquidityType != TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_InTrades)
            {
                x_Val = Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(xValue);
            }
            else
            {
                System.DateTime dt = Common.ConversionUtils.ParseExactToDateTime(xValue, "HH:mm");
                x_Val = dt.ToOADate();
            }
            point = this.barChart.AddPoint(colKey, x_Val, y_Val, true, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Delta", 21));

            point.Color = y_Val >= 0 ? TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor : TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;

            var series = this.barChart.Series[colKey];
            // Points on a time axis show the x value formatted back to HH:mm; numeric points show
            // the raw x number. Both tooltips end with the series legend and the Diff text.
            if (series.XValueType == ChartValueType.DateTime)
            {
                point.ToolTip = string.Format("{0} {1} {2}:{3}", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Delta", 21),
                                              Common.ConversionUtils.ToString(Common.ConversionUtils.ParseOADate(x_Val), "HH:mm"),
                                              series.LegendText, yValue);
            }
            else
            {
                point.ToolTip = string.Format("{0} {1} {2}:{3}", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Time", 1),
                                               x_Val, series.LegendText, yValue);
            }
        }

        #endregion

        #region " Printing Operations"

        /// <summary>
        /// The explicit IScreen members forward to the public overrides, so both paths print the
        /// grid, while the context menu's print items print the bar chart.
        /// </summary>
        void TickerChartLive.Services.Screens.IScreen.PrintPreviewScreen()
        {
            this.PrintPreviewWindow();
        }

        public override void PrintPreviewWindow()
        {
            this.printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.Advanced;
            this.printManager.PrintPreview(this.CustomIGrid1);
        }

        void TickerChartLive.Services.Screens.IScreen.PrintScreen()
        {
            this.PrintWindow();
        }

        public override void PrintWindow()
        {
            this.printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.Advanced;
            this.printManager.Print(this.CustomIGrid1);
        }

        /// <summary>
        /// Resets the grid container, then reloads all data for the current symbol.
        /// </summary>
        void TickerChartLive.Services.Screens.IScreen.Reset()
        {
            this.gridContainer.Reset();
            this.ResetScreen();
        }

        /// <summary>
        /// Clears rows, chart and buffer only when the shown company belongs to the market that
        /// opened. It does not request history again and leaves isHistoricalDataLoaded and
        /// lastHistoricalRecordId as they were, so live records that pass the Id check keep filling
        /// the emptied grid.
        /// </summary>
        void TickerChartLive.Services.Screens.IScreen.OnMarketOpenReset(string marketAbrv)
        {
            if (String.IsNullOrEmpty(CompanySymbol))
            {
                return;
            }

            var companyInfo = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
            if (companyInfo == null)
            {
                return;
            }

            if (companyInfo.Market.Abrv == marketAbrv)
            {
                CustomIGrid1.Rows.Clear();
                this.barChart.ClearData();
                this.pendingRecords.Clear();
            }
        }

        public void NotesUpdated(string symbol)
        {
        }

        /// <summary>
        /// Reruns UpdateChartData for the current symbol, which clears everything and sends a new
        /// history request.
        /// </summary>
        public void ResetScreen()
        {
            this.UpdateChartData(this.CompanySymbol);
        }

        #endregion

        #region "MDI Interface"

        public string GetActiveSymbol()
        {
            return this.GetCompanySymbol();
        }

        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            return new System.Collections.Generic.List<string> { GetCompanySymbol() };
        }

        public string GetCompanySymbol()
        {
            return this.companySymbol;
        }

        public TickerChartDocking.Docking.AutoLinkColor GetAutoLinkColor()
        {
            return AutoLink;
        }

        /// <summary>
        /// Returns the Key cell of the current row, which exists only when Key is among the grid's
        /// columns. Returns null when the grid is empty or has no Key column.
        /// </summary>
        public string GetCompanyPrice()
        {
            if (CustomIGrid1.Rows.Count < 1)
            {
                return null;
            }

            if (CustomIGrid1.Cols.KeyExists("Key"))
            {
                return Common.ConversionUtils.ToString(CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Cells["Key"].Value);
            }

            return null;
        }

        public string GetWatchListID()
        {
            return null;
        }

        public FenvoVo.CustomControls.CustomGridControl.CustomGrid GetGrid()
        {
            return this.CustomIGrid1;
        }

        public void SelectWatchlist(string watchlistID)
        {
            //Nothing
        }

        // A company chosen in the search box becomes the screen's company.
        private void TBI_Item_selected(Common.Market.CompanyRowInfo company)
        {
            CompanySymbol = company.Symbol;
        }

        /// <summary>
        /// Linked screens push their symbol here. It goes through the same setter, so an unknown
        /// symbol keeps the current one.
        /// </summary>
        public void UpdateAutoLinkScreen(string symbol)
        {
            CompanySymbol = symbol;
        }

        #endregion

        #region " Context Menu Symbol"

        /// <summary>
        /// Attaches the menu to the grid. The fields keep the items whose image or check state
        /// changes later; the print items here print the bar chart, not the grid.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            this.contextMenuSymbol = new TickerChartLive.Views.Controls.ContextMenu.ContextMenuSymbolControl(175, this);
            this.contextMenuSymbol.Opening += ContextMenuSymbol_Opening;
            this.CustomIGrid1.ContextMenuStrip = this.contextMenuSymbol;
            this.contextMenuSymbol.AddItem_CompanyNameItem();
            this.contextMenuSymbol.AddItem_OpenInScreenItem();

            this.contextMenuSymbol.AddItem_BrokerBuyAndSellItem();

            this.printPreviewMenuItem = this.contextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Print Preview", 22), ObtaRia.Main.CurrentTheme.DockPanel_OptionsMenu_PrintPreviewWindow, null, this.ContextMenuSymbol_BarChart_PrintPreview_Click);
            this.printMenuItem = this.contextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Print", 23), ObtaRia.Main.CurrentTheme.DockPanel_OptionsMenu_PrintWindow, null, this.ContextMenuSymbol_BarChart_Print_Click);

            this.contextMenuSymbol.AddSeparator();

            this.contextMenuSymbol.AddItem_ExportTo(false, true);

            this.companySummaryBarMenuItem = this.contextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Company Summary Bar", 69), ObtaRia.Main.CurrentTheme.ColumnAutoFill, null, this.ContextMenuSymbol_CompanySummaryBar_Click);

            this.contextMenuSymbol.AddSeparator();

            this.columnsSummaryMenuItem = this.contextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Columns Summary", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, this.ContextMenuSymbol_ColumnsSummary_Click);

            this.contextMenuSymbol.AddSeparator();

            this.columnsAutoFillMenuItem = this.contextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Columns Autofill", 67), ObtaRia.Main.CurrentTheme.ColumnAutoFill, null, this.ContextMenuSymbol_ColumnsAutoFill_Click);

            this.contextMenuSymbol.AddSeparator();

            this.propertiesMenuItem = this.contextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Properties", 12), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, this.ContextMenuSymbol_Properties_Click);
        }

        /// <summary>
        /// The summary-bar item has no check box, so its image serves as the 'on' indicator and is
        /// refreshed each time the menu opens.
        /// </summary>
        private void ContextMenuSymbol_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (screenProperties.ShowCompanySummaryBar)
            {
                companySummaryBarMenuItem.ItemImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                companySummaryBarMenuItem.ItemHoverImage = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
            }
            else
            {
                companySummaryBarMenuItem.ItemImage = null;
                companySummaryBarMenuItem.ItemHoverImage = null;
            }
        }

        /// <summary>
        /// Turns autofill back on after a manual resize disabled it and applies the widths at once.
        /// </summary>
        private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)
        {
            this.screenProperties.ColumnsAutoFill = true;
            this.DoResize();
        }

        /// <summary>
        /// Toggles and stores the summary-bar flag and logs ON or OFF. It then reruns
        /// UpdateChartData, which clears the grid and requests history again.
        /// </summary>
        private void ContextMenuSymbol_CompanySummaryBar_Click(object sender, EventArgs e)
        {
            screenProperties.ShowCompanySummaryBar = !screenProperties.ShowCompanySummaryBar;

            companySummaryBar.Visible = screenProperties.ShowCompanySummaryBar;
            if (companySummaryBar.Visible)
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Screen_InstantLiquidity_CompanySummaryBar_ON, "ON", "");
            else
                Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Screen_InstantLiquidity_CompanySummaryBar_OFF, "OFF", "");

            UpdateChartData(companySymbol);
        }

        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            this.gridContainer.ChangeColumnsSummaryVisibility();
        }

        private void ContextMenuSymbol_BarChart_PrintPreview_Click(object sender, EventArgs e)
        {
            barChart.Printing.PrintPreview();
        }

        private void ContextMenuSymbol_BarChart_Print_Click(object sender, EventArgs e)
        {
            barChart.Printing.Print(true);
        }

        private void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
        {
            this.OpenInstantLiquidityPropertiesScreen();
        }

        #endregion

        #region " ScreenCloning"

        public override bool ShowCloneScreenOption()
        {
            return true;
        }

        /// <summary>
        /// Checks authorization, showing the reason when refused, and the open-screen limit. It
        /// then gives a new screen a copy of this screen's current properties and opens it
        /// floating. The copy is needed because Properties returns the live settings object, which
        /// would otherwise be shared.
        /// </summary>
        public override void CloneScreen()
        {
            Common.UnAuthorizedFeatureReason reason = default(Common.UnAuthorizedFeatureReason);
            if ((!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.InstantLiquidity, out reason)))
            {
                TickerChartLive.Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(Common.FeatureType.InstantLiquidity, this, reason);
                return;
            }

            if ((!TickerChartLive.Services.Screens.DockableScreensService.Instance.IsAllowToOpenScreen(this.Type)))
            {
                return;
            }

            TickerChartLive_Properties.clsInstantLiquidityProperties clonedProperties = (TickerChartLive_Properties.clsInstantLiquidityProperties)TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(this.Properties);

            var clonedWindow = new InstantLiquidityScreen();
            clonedWindow.AutoLink = TickerChartDocking.Docking.AutoLinkColor.NoColor;

            clonedWindow.Properties = clonedProperties;
            OpenDockableWindow(clonedWindow, TickerChartDocking.Docking.DockState.Float);
        }

        #endregion
    }
}
