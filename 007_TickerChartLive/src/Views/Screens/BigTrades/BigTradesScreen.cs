/*
 * Shows a dockable grid of big trades for the companies in one selected watchlist, combining a
 * history load with live pushed updates. SetWatchList is the hub: it rebuilds the symbol and
 * market lists, tells the big-trades topic service that subscriptions changed, and queues a
 * history request whose callback fills the grid on the window's thread, while PushBigTradesUpdates
 * inserts streamed trades at the top. Every record passes through AddRecordToGrid, which applies
 * watchlist membership and the optional value filter from IsPassedCondition and skips keys already
 * present. The shared _Properties object holds columns, filter, watchlist and layout settings; the
 * constructor loads it from defaults, SetProperties or the properties dialog replace it, and
 * closing writes it back as the new default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.AsyncWorker;
using Common.Market;
using Common.ServerLogger;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.Printing;
using EvteRio.Windows.iGridLib.ScrollBar;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartDocking.Docking;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.BigTrades;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Dailogs.BigTrades;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChart_Properties = TickerChartLive_Properties;
using MarketConstants = TickerChartLive.Services.HistoricalLiquidity.MarketConstants;

namespace TickerChartLive.Views.Screens.BigTrades
{
    /// <summary>
    /// Implements the watchlist, screen, context-menu and big-trades subscriber contracts, so the
    /// watchlist picker, the topic service and the shared symbol context menu can all call back
    /// into this one screen.
    /// </summary>
    public class BigTradesScreen : TCDockContent, IWatchlistSubscriber, IScreen, IContextMenuInfo, IBigTradesSubscriber
    {
        // Name of the columns summary item of the big trades properties dialog.
        private const string tabID_COLUMNS_SUMMARY = "SummaryRow";

        #region Init

        /// <summary>
        /// Signature used with BeginInvoke in OnFillCompanyHistoricalBigTradesData so that
        /// FillHistoricalData runs on the thread that owns the window handle.
        /// </summary>
        private delegate void DelegateFillHistoricalBigTradesData();

        private Container components = null;

        /// <summary>
        /// Live settings of this screen: visible columns, color settings, filter condition and
        /// bounds, watchlist ID, auto-fill and summary options. Filtering, formatting and resizing
        /// read it on every call, so a change takes effect on the next record or repaint.
        /// </summary>
        private TickerChart_Properties.clsBigTradesProperties _Properties;

        /// <summary>
        /// Symbols of the current watchlist. IsPassedCondition rejects any record whose company
        /// symbol is not listed here, so this list must be refilled before history or live records
        /// for a new watchlist are added.
        /// </summary>
        private List<string> _lstSymbols = new List<string>();

        /// <summary>
        /// Market abbreviations of the current watchlist. They feed both the history request and
        /// BigTradesMarkets, and decide whether OnMarketOpenReset clears the grid.
        /// </summary>
        private List<string> _lstMarketAbreviation = new List<string>();
        /// <summary>
        /// Serializes AddRecordToGrid so that the duplicate-key check and the row insert that
        /// follows it are not interleaved by another caller.
        /// </summary>
        private readonly object _lLockObject = new object();
        /// <summary>
        /// Filter panel and its controls float over the grid just below the toolbar; Filter_Click
        /// shows and hides the panel.
        /// </summary>
        private Panel PnlFilter;
        private CustomButton btnClsoeFilter;
        private CustomButton btnCancelFilter;
        private CustomButton btnApplyFilter;
        private CustomNumericUpDown numFrom;
        private CustomNumericUpDown numTo;
        private CustomComboBox cmboValueCondition;
        private CustomLabel lblValue;
        /// <summary>
        /// Shown from the moment a history request is queued until FillHistoricalData has added the
        /// returned batch.
        /// </summary>
        private CustomLabel lblLoadingData;
        private CustomAutoHideToolbar PnlAutoHideToolbar;
        /// <summary>
        /// Request info for the latest history load; its ID is the window GUID plus the history
        /// key, so each screen instance has its own request key.
        /// </summary>
        private clsRequestInfo _HistoryReqInfo;
        /// <summary>
        /// Latest history batch handed over by the service callback and read afterwards by
        /// FillHistoricalData on the window's thread.
        /// </summary>
        private List<BigTradeRecordInfo> _Records;
        private readonly iGPrintManager _PrintManager = new iGPrintManager();
        #endregion

        #region Grid
        private CustomGridContainerControl customGridContainerControl;
        /// <summary>
        /// Resolved through the container on every access, so it is valid only after InitDesigner
        /// has created customGridContainerControl.
        /// </summary>
        private CustomGrid CustomIGrid1 => customGridContainerControl.MainGrid;
        #endregion        

        #region Properties
        /// <summary>
        /// Exposed as the base properties type; the setter casts, so only a clsBigTradesProperties
        /// instance can be assigned.
        /// </summary>
        public TickerChart_Properties.clsProperties Properties
        {
            get => GetProperties();
            set => SetProperties((TickerChart_Properties.clsBigTradesProperties) value);
        }

        /// <summary>
        /// Refreshes _Properties from the current UI state and returns that same instance, not a
        /// copy. Callers such as OnClosing therefore persist the live title, floating size, grid
        /// layout text, visible column order, auto-link color and summary settings.
        /// </summary>
        private TickerChart_Properties.clsBigTradesProperties GetProperties()
        {
            _Properties.WindowGUID = WindowGUID;
            _Properties.Title = CustomTitle;
            // Only a floating window records its size, taken from Parent.Parent, two levels up in
            // the control tree.
            if (IsFloat)
                _Properties.ScreenSize = Parent.Parent.Size;
            GetTabProperties(_Properties);
            _Properties.IGridLayout = CustomIGrid1.LayoutObject.Text;
            _Properties.AutoLink = AutoLink;
            // Array sized to every column and filled with all keys in collection order; the next
            // statement replaces it with only the visible keys in display order.
            _Properties.VisibleColumns = new string[CustomIGrid1.Cols.Count - 1 + 1];

            for (var i = 0; i < CustomIGrid1.Cols.Count; i++)
            {
                _Properties.VisibleColumns[i] = CustomIGrid1.Cols[i].Key;
            }

            _Properties.VisibleColumns = GetPropertiesVisibleColumns();
            // The summary flag is read from the context menu check mark, which
            // CustomGridContainerColumnsSummaryVisibilityChanged keeps aligned with what the
            // container shows.
            _Properties.ShowColumnsSummary = contextMenuColumnsSummary.Checked;
            contextMenuColumnsSummary.Checked = _Properties.ShowColumnsSummary;
            _Properties.ColumnsSummaryProperties = customGridContainerControl.ColumnsSummary.Properties;

            return _Properties;
        }

        /// <summary>
        /// Returns the keys of visible columns in on-screen order. A first pass counts visible
        /// columns to size the array; a second pass walks display positions with FromOrder.
        /// Example: with only Time, Volume and Value visible and Value dragged to the left of Time,
        /// the result is {Value, Time, Volume}.
        /// </summary>
        private string[] GetPropertiesVisibleColumns()
        {
            var tmpColSummaryCounter = 0;

            for (var i = 0; i < CustomIGrid1.Cols.Count; i++)
            {
                if (CustomIGrid1.Cols[i].Visible)
                {
                    tmpColSummaryCounter++;
                }
            }

            // Length tmpColSummaryCounter - 1 + 1 is simply the count; with no visible column the
            // array is empty.
            var tmpCol = new string[tmpColSummaryCounter - 1 + 1];
            var tmpVisibleIndex = 0;

            for (var i = 0; i < CustomIGrid1.Cols.Count; i++)
            {
                // FromOrder maps a display position to its column, so the result follows what the
                // user sees rather than the order InitGrid added columns.
                var tmpCol2 = CustomIGrid1.Cols.FromOrder(i);

                if (tmpCol2.Visible)
                    tmpCol[tmpVisibleIndex++] = tmpCol2.Key;
            }

            return tmpCol;
        }

        /// <summary>
        /// Adopts a new properties object and pushes it into the UI. Order matters: _Properties is
        /// replaced first because LoadDefault and SetControlsProperties read it; columns are made
        /// visible before the saved grid layout text is applied; the watchlist is loaded before
        /// summaries are shown.
        /// </summary>
        private void SetProperties(TickerChart_Properties.clsBigTradesProperties properties)
        {
            _Properties = properties;

            CustomTitle = _Properties.Title;
            if (IsFloat)
                Parent.Parent.Size = _Properties.ScreenSize;
            SetTabProperties(_Properties);

            AutoLink = _Properties.AutoLink;
            
            // Called with _Properties itself as the argument, so the field copies change nothing
            // here; the effective work is UpdateVisibleColumns and handing the summary properties
            // to the container.
            LoadDefault(_Properties);
            // Reloads the condition combo, bound values and panel visibility from the new
            // ValueCondition, ValueValue and ToValueValue.
            SetControlsProperties();
            
            // The filter toolbar icon and text color show whether a filter is active, not whether
            // the panel is open.
            if (_Properties.UseFilters)
            {
                _flatToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
                _flatToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
            }
            else
            {
                _flatToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                _flatToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            }

            // Clears rows and starts a fresh history load for the saved watchlist ID.
            SetWatchList(_Properties.WatchlistID);
            // Layout text is applied after SetWatchList so it lands on the column set already
            // arranged by LoadDefault.
            CustomIGrid1.LayoutObject.Text = _Properties.IGridLayout;

            // The same container call is what the summary context menu item uses to flip
            // visibility, so it runs only when the saved setting asks for summaries.
            if (_Properties.ShowColumnsSummary)
            {
                customGridContainerControl.ChangeColumnsSummaryVisibility();
            }
        }

        /// <summary>
        /// Copies the column-related settings from properties into _Properties and reapplies them:
        /// visible keys and order, per-column colors, the last-price background option and summary
        /// settings. SetProperties and the OK path of the properties dialog use it; filter and
        /// watchlist settings are left as they are.
        /// </summary>
        public void LoadDefault(TickerChart_Properties.clsBigTradesProperties properties)
        {
            _Properties.VisibleColumns = properties.VisibleColumns;
            _Properties.ColumnsSettings = properties.ColumnsSettings;
            _Properties.PriceBackgroundColor = properties.PriceBackgroundColor;
            // Needs only VisibleColumns: it hides every column, then shows the listed keys in list
            // order.
            UpdateVisibleColumns();
            _Properties.ShowColumnsSummary = properties.ShowColumnsSummary;
            _Properties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            customGridContainerControl.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }
        #endregion

        #region Contructor

        /// <summary>
        /// Order matters: InitDesigner must run before anything touches CustomIGrid1; default
        /// properties are read before SetControlsProperties and UpdateVisibleColumns, which read
        /// _Properties; InitGrid must create columns before UpdateVisibleColumns shows them;
        /// InitFlatToolbar must create the watchlist control before LoadFlatToolbarDefaults calls
        /// SetWatchList.
        /// </summary>
        public BigTradesScreen()
        {
            this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

            InitializeComponent();
            InitDesigner();

            // initial properties
            _Properties = (TickerChart_Properties.clsBigTradesProperties) TickerChart_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(TickerChart_Properties.clsBigTradesProperties));
            // Both registrations are undone in MDI_Child_BigTrades_Disposed, which
            // InitializeComponent hooks to the Disposed event.
            WatchlistsService.Instance.RegisterSubscriber(this);

            // BigTradesMarkets returns an empty set from here until LoadFlatToolbarDefaults loads
            // a watchlist.
            BigTradesTopicService.Instance.RegisterSubscriber(this);

            // set controls direction
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();

            InitFlatToolbar();
            // The auto-hide toolbar panel is handed to the base dock content as this screen's
            // toolbar.
            Toolbar = PnlAutoHideToolbar;

            InitGrid();
            UpdateVisibleColumns();
            BuildContextMenuSymbol();
            // Must come before any row is created, because AddRecordToGrid looks up trade-state
            // display text in this table.
            InitTradeState();
            // The arrow images must exist before rows set ImageIndex on the direction column.
            FillIGridImageList();
            // Selects the saved watchlist, or the default one when the saved ID no longer exists,
            // which queues the first history load.
            LoadFlatToolbarDefaults();
        }

        #region "Init Designer components"

        /// <summary>
        /// base.Dispose sits in finally so the form is disposed even if disposing the container
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Sets form-level sizes and hooks lifecycle events: Disposed unregisters from both
        /// services, Deactivate closes an open filter panel through PnlFilter_Leave, and
        /// FormClosing saves properties as defaults.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 13f);
            Disposed += MDI_Child_BigTrades_Disposed;
            Deactivate += PnlFilter_Leave;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(544, 481);
            Font = new Font(DefaultFont.FontFamily, 8f);
            Name = nameof(BigTradesScreen);
            ShowInTaskbar = false;
            Text = nameof(BigTradesScreen);
            FormClosing += OnClosing;
            ResumeLayout(false);
        }

        /// <summary>
        /// Builds the filter panel, grid container, toolbar and loading label and wires their
        /// events. The grid's BeginInit/EndInit bracket and the SuspendLayout/ResumeLayout pairs
        /// hold back layout until all properties are set.
        /// </summary>
        private void InitDesigner()
        {
            PnlFilter = new Panel();
            PnlFilter.Leave += PnlFilter_Leave;
            btnClsoeFilter = new CustomButton();
            btnClsoeFilter.Click += BtnCloseFilter_Click;
            btnCancelFilter = new CustomButton();
            btnCancelFilter.Click += BtnCancelFilter_Click;
            btnApplyFilter = new CustomButton();
            btnApplyFilter.Click += BtnApplyFilter_Click;
            numFrom = new CustomNumericUpDown();
            numTo = new CustomNumericUpDown();
            cmboValueCondition = new CustomComboBox(null);
            lblValue = new CustomLabel();
            lblLoadingData = new CustomLabel();
            customGridContainerControl = new CustomGridContainerControl();
            PnlAutoHideToolbar = new CustomAutoHideToolbar();
            PnlFilter.SuspendLayout();
            ((ISupportInitialize) CustomIGrid1).BeginInit();
            SuspendLayout();
            PnlFilter.Controls.Add(btnClsoeFilter);
            PnlFilter.Controls.Add(btnCancelFilter);
            PnlFilter.Controls.Add(btnApplyFilter);
            PnlFilter.Controls.Add(numFrom);
            PnlFilter.Controls.Add(numTo);
            PnlFilter.Controls.Add(cmboValueCondition);
            PnlFilter.Controls.Add(lblValue);
            PnlFilter.Location = new Point(0, 30);
            PnlFilter.Name = "PnlFilter";
            PnlFilter.Size = new Size(544, 93);
            PnlFilter.TabIndex = 25;
            btnClsoeFilter.Location = new Point(285, 59);
            btnClsoeFilter.Name = "btnClsoeFilter";
            btnClsoeFilter.Size = new Size(90, 22);
            btnClsoeFilter.TabIndex = 11;
            btnClsoeFilter.NonResizableFont = true;
            btnCancelFilter.Location = new Point(181, 59);
            btnCancelFilter.Name = "btnCancelFilter";
            btnCancelFilter.Size = new Size(90, 22);
            btnCancelFilter.TabIndex = 10;
            btnCancelFilter.NonResizableFont = true;
            btnApplyFilter.Location = new Point(78, 59);
            btnApplyFilter.Name = "btnApplyFilter";
            btnApplyFilter.Size = new Size(90, 22);
            btnApplyFilter.TabIndex = 9;
            btnApplyFilter.NonResizableFont = true;
            numFrom.BackColor = Color.Transparent;
            numFrom.Location = new Point(282, 8);
            // decimal(int[]) takes low, middle, high and flags words, so {100,0,0,0} is 100 and
            // {1,0,0,0} is 1; SetControlsProperties later widens both spin boxes to
            // 0..int.MaxValue.
            numFrom.MaxValue = new decimal(new[] {100, 0, 0, 0});
            numFrom.MinValue = new decimal(new[] {1, 0, 0, 0});
            numFrom.Name = "numFrom";
            numFrom.NumValue = new decimal(new[] {1, 0, 0, 0});
            numFrom.Size = new Size(99, 23);
            numFrom.TabIndex = 8;
            numFrom.Text = "CustomNumericUpDown1";
            // Three decimal places allow fractional bounds; IsPassedCondition compares in
            // millions, so 0.5 stands for a trade value of 500,000.
            numFrom.DecimalPlaces = 3;
            numTo.BackColor = Color.Transparent;
            numTo.Location = new Point(392, 8);
            numTo.MaxValue = new decimal(new[] {100, 0, 0, 0});
            numTo.MinValue = new decimal(new[] {1, 0, 0, 0});
            numTo.Name = "numTo";
            numTo.NumValue = new decimal(new[] {1, 0, 0, 0});
            numTo.Size = new Size(99, 23);
            numTo.TabIndex = 8;
            numTo.Text = "CustomNumericUpDown2";
            numTo.DecimalPlaces = 3;
            // The upper bound stays hidden until the INCLUDED condition is chosen; see
            // FromToNumVisibility.
            numTo.Visible = false;
            cmboValueCondition.BackColor = Color.Transparent;
            cmboValueCondition.Location = new Point(116, 8);
            cmboValueCondition.Name = "cmboValueCondition";
            cmboValueCondition.SelectedIndex = -1;
            cmboValueCondition.SelectedItem = null;
            cmboValueCondition.Size = new Size(153, 23);
            cmboValueCondition.TabIndex = 7;
            cmboValueCondition.Text = "CustomComboBox1";
            cmboValueCondition.NonResizableFont = true;
            cmboValueCondition.ComboBox_SelectedIndexChanged += CmboValueConditionSelectedIndexChanged;
            lblValue.AutoSize = true;
            lblValue.BackColor = Color.Transparent;
            lblValue.Location = new Point(20, 10);
            lblValue.Name = "lblValue";
            lblValue.Size = new Size(43, 18);
            lblValue.TabIndex = 6;
            lblValue.Text = "CustomLabel1";
            lblValue.NonResizableFont = true;
            customGridContainerControl.Dock = DockStyle.Fill;
            customGridContainerControl.ColumnsSummary.SummaryCellSettingsOnClick += ColumnsSummaryCellSettings_Click;
            customGridContainerControl.ColumnsSummaryVisibilityChanged += CustomGridContainerColumnsSummaryVisibilityChanged;
            // Both width events mark columns as manually sized, which stops DoResize from
            // overriding widths.
            CustomIGrid1.ColDividerDoubleClick += CustomIGrid1_ColDividerDoubleClick;
            CustomIGrid1.ColWidthChanging += CustomIGrid1_ColWidthChanging;
            CustomIGrid1.Resize += CustomIGrid1_Resize;
            CustomIGrid1.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
            CustomIGrid1.KeyUp += IGrid1_KeyUp;
            CustomIGrid1.MouseDown += IGrid1_MouseDown;
            CustomIGrid1.BorderStyle = iGBorderStyle.Style3D;
            CustomIGrid1.Dock = DockStyle.Fill;
            CustomIGrid1.Grid_Selection_ForeColor = Color.Empty;
            CustomIGrid1.Header.Height = 25;
            CustomIGrid1.HotTracking = false;
            // Saved layout text covers columns and their names, and duplicate column keys are
            // allowed while a layout is applied.
            CustomIGrid1.LayoutObject.Flags = iGLayoutFlags.AllowDuplicateColKeys | iGLayoutFlags.LayoutCols |
                                              iGLayoutFlags.LayoutColNames;
            CustomIGrid1.Location = new Point(0, 30);
            CustomIGrid1.Name = "CustomIGrid1";
            CustomIGrid1.PageCapacity = 300;
            CustomIGrid1.SelCellsForeColor = Color.Empty;
            CustomIGrid1.SelCellsForeColorNoFocus = Color.Empty;
            CustomIGrid1.SelectionMode = iGSelectionMode.MultiRectangle;
            CustomIGrid1.ShowHorizontalGridlines = true;
            CustomIGrid1.ShowVerticalGridlines = true;
            CustomIGrid1.SingleClickEdit = true;
            CustomIGrid1.Size = new Size(544, 433);
            CustomIGrid1.TabIndex = 23;
            CustomIGrid1.VerticalGridlinesColor = SystemColors.ControlDark;
            PnlAutoHideToolbar.Dock = DockStyle.Top;
            PnlAutoHideToolbar.Location = new Point(0, 0);
            PnlAutoHideToolbar.Name = "PnlAutoHideToolbar";
            PnlAutoHideToolbar.Padding = new Padding(5);
            PnlAutoHideToolbar.Size = new Size(544, 30);
            PnlAutoHideToolbar.TabIndex = 24;
            PnlAutoHideToolbar.TabStop = true;
            lblLoadingData.BackColor = Color.Transparent;
            lblLoadingData.Dock = DockStyle.Bottom;
            lblLoadingData.Location = new Point(0, 463);
            lblLoadingData.Name = "lblLoadingData";
            lblLoadingData.Size = new Size(544, 18);
            lblLoadingData.TabIndex = 22;
            lblLoadingData.Text = "CustomLabel1";
            lblLoadingData.NonResizableFont = true;
            // Add order sets docking priority: the control added last is docked first, so the
            // loading label takes the bottom and the toolbar the top before the fill container
            // takes the rest.
            Controls.Add(PnlFilter);
            Controls.Add(customGridContainerControl);
            Controls.Add(PnlAutoHideToolbar);
            Controls.Add(lblLoadingData);
            PnlFilter.ResumeLayout(false);
            PnlFilter.PerformLayout();
            ((ISupportInitialize) CustomIGrid1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #endregion

        #region Grid
        /// <summary>
        /// Opens the properties dialog on the summary page, passing which summary row and column
        /// cell was clicked.
        /// </summary>
        private void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenBigTradesPropertiesScreen(tabID_COLUMNS_SUMMARY, rowIndex, colKey);
        }

        /// <summary>
        /// Flips the menu check mark on each visibility change the container reports; GetProperties
        /// reads that mark to save ShowColumnsSummary.
        /// </summary>
        private void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            contextMenuColumnsSummary.Checked = !contextMenuColumnsSummary.Checked;
        }

        /// <summary>
        /// Maps the uppercased one-letter trade-state code to translated display text. Cells store
        /// the translated text, and IGrid1_CellDynamicFormatting compares cell text with the "B"
        /// entry to pick buy or sell colors.
        /// </summary>
        private Hashtable _HashTableTradeState;

        private void InitTradeState()
        {
            _HashTableTradeState = new Hashtable();
            _HashTableTradeState.Add("B", TcTextTranslation.ArabizingFormText(MiveDexResources.CompanyTrades_Buy, 9));
            _HashTableTradeState.Add("S", TcTextTranslation.ArabizingFormText(MiveDexResources.CompanyTrades_Sell, 10));
        }

        /// <summary>
        /// Image order fixes the indexes AddRecordToGrid uses: 0 down arrow, 1 equal sign, 2 up
        /// arrow.
        /// </summary>
        private void FillIGridImageList()
        {
            CustomIGrid1.ImageList = new ImageList();
            CustomIGrid1.ImageList.Images.Clear();
            CustomIGrid1.ImageList.ImageSize = new Size(12, 12);
            CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Down);
            CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Equal);
            CustomIGrid1.ImageList.Images.Add(ObtaRia.Main.CurrentTheme.Grid_DirectionArrowImage_Up);
        }
        #endregion

        private void SetControlsDirection()
        {
            // Right-to-left only for Arabic; UpdateLayout and SetControlsProperties adjust the
            // filter controls separately.
            if (GlobalFlags.IsArabic)
                RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // Every visible string goes through the translation helper, including the loading
            // label shown during history loads.
            Text = TcTextTranslation.ArabizingFormText(MiveDexResources.CompanyTrades_Title, 1);

            lblValue.Text = TcTextTranslation.ArabizingFormText(MiveDexResources.Basic_Value, 3);
            btnApplyFilter.Text = TcTextTranslation.ArabizingFormText(MiveDexResources.Button_Apply, 4);
            btnCancelFilter.Text = TcTextTranslation.ArabizingFormText(MiveDexResources.Button_Cancel, 5);
            btnClsoeFilter.Text = TcTextTranslation.ArabizingFormText(MiveDexResources.Basic_Value, 6);

            lblLoadingData.Text = TcTextTranslation.ArabizingFormText(MiveDexResources.Fundamentals_LoadingData, 7);
        }

        #region Internal Methods

        /// <summary>
        /// Applies theme colors, hides the filter panel and loading label, refills the condition
        /// choices and copies the saved filter into the controls. It reads _Properties, so it must
        /// run after properties are assigned.
        /// </summary>
        protected void SetControlsProperties()
        {
            PnlFilter.BackColor = ObtaRia.Main.CurrentTheme.Others_Filter_BackColor;

            lblLoadingData.BackColor = ObtaRia.Main.CurrentTheme.Others_LoadingData_BackColor;
            lblLoadingData.LabelForeColor = ObtaRia.Main.CurrentTheme.Others_LoadingData_TextColor;

            // The panel starts closed whatever the filter state; the toolbar item shows whether a
            // filter is active.
            PnlFilter.Visible = false;
            PnlFilter.Location = new Point(1, 31);
            PnlFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            lblLoadingData.Visible = false;

            // Items are rebuilt on every call, which drops the previous selection; the loop below
            // restores it from ValueCondition.
            FillAvailableOperations(cmboValueCondition);

            // Bounds are widened to 0..int.MaxValue, replacing the 1..100 range set in
            // InitDesigner.
            numFrom.MinValue = 0;
            numFrom.MaxValue = int.MaxValue;

            numTo.MinValue = 0;
            numTo.MaxValue = int.MaxValue;

            // Matches the saved condition string against item values. SelectedItemWithoutEvents
            // keeps CmboValueConditionSelectedIndexChanged from firing, which is why
            // FromToNumVisibility is called explicitly at the end. A condition with no matching
            // item, such as "EQUAL", selects nothing.
            foreach (ExtendedComboBoxItem item in cmboValueCondition.Items)
            {
                if (item.ItemValue == _Properties.ValueCondition)
                {
                    cmboValueCondition.SelectedItemWithoutEvents = item;
                    break;
                }
            }

            // Bounds are stored as doubles in millions and shown as decimals.
            numFrom.NumValue = (decimal) _Properties.ValueValue;
            numTo.NumValue = (decimal) _Properties.ToValueValue;

            // In right-to-left mode the filter controls anchor to the right edge so they keep
            // their distance from it when the panel widens.
            if (GlobalFlags.IsArabic)
            {
                lblValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                cmboValueCondition.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                numFrom.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                numTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                btnApplyFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                btnCancelFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                btnClsoeFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }

            FromToNumVisibility();
        }

        /// <summary>
        /// Mirrors each filter control horizontally for right-to-left mode using newX = panel width
        /// - control width - oldX. Example: cmboValueCondition at X 116, 153 wide, in the 544-wide
        /// panel moves to 544 - 153 - 116 = 275, so its right margin equals its former left margin.
        /// Applying it twice would restore the original positions; the constructor calls it once.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            lblValue.Location =
                new Point(PnlFilter.Width - lblValue.Size.Width - lblValue.Location.X, lblValue.Location.Y);
            cmboValueCondition.Location = new Point(
                PnlFilter.Width - cmboValueCondition.Size.Width - cmboValueCondition.Location.X,
                cmboValueCondition.Location.Y);
            numFrom.Location = new Point(PnlFilter.Width - numFrom.Size.Width - numFrom.Location.X,
                numFrom.Location.Y);
            numTo.Location = new Point(PnlFilter.Width - numTo.Size.Width - numTo.Location.X, numTo.Location.Y);
            btnApplyFilter.Location = new Point(PnlFilter.Width - btnApplyFilter.Size.Width -
                                                btnApplyFilter.Location.X, btnApplyFilter.Location.Y);
            btnCancelFilter.Location = new Point(PnlFilter.Width - btnCancelFilter.Size.Width -
                                                 btnCancelFilter.Location.X, btnCancelFilter.Location.Y);
            btnClsoeFilter.Location = new Point(PnlFilter.Width - btnClsoeFilter.Size.Width -
                                           btnClsoeFilter.Location.X, btnClsoeFilter.Location.Y);
        }

        #region "Init Grid"
        /// <summary>
        /// Adds nine trade columns by key with captions and widths from the available-columns
        /// service. The symbol and trade-state columns are created hidden because their cells hold
        /// data read elsewhere: the full symbol in AuxValue and the side used for coloring.
        /// UpdateVisibleColumns later sets visibility from properties.
        /// </summary>
        private void InitGrid()
        {
            CustomIGrid1.RowHeader.Visible = false;
            var colInfo = AvailableColumnsService.Instance.GetColumnInfo(KeysAQ.CompanyTrades_Time, true);
            CustomIGrid1.AddDefaultColumn(KeysAQ.CompanyTrades_Time, colInfo.Caption, colInfo.Width,
                colInfo.NeedNumbersFont, false, false);

            colInfo = AvailableColumnsService.Instance.GetColumnInfo(KeysAQ.CompanyTrades_CompanyName, true);
            CustomIGrid1.AddColumnWithIcons(KeysAQ.CompanyTrades_CompanyName, colInfo.Caption, colInfo.Width,
                colInfo.NeedNumbersFont,
                new List<ColumIconDetails>
                {
                    new ColumIconDetails(GridIconType.MarketIcons, 2)
                }, false, false);

            colInfo = AvailableColumnsService.Instance.GetColumnInfo(KeysAQ.CompanyTrades_Volume, true);
            CustomIGrid1.AddDefaultColumn(KeysAQ.CompanyTrades_Volume, colInfo.Caption, colInfo.Width,
                colInfo.NeedNumbersFont, false, false);

            colInfo = AvailableColumnsService.Instance.GetColumnInfo(KeysAQ.CompanyTrades_Last, true);
            CustomIGrid1.AddDefaultColumn(KeysAQ.CompanyTrades_Last, colInfo.Caption, colInfo.Width,
                colInfo.NeedNumbersFont, false, false);

            colInfo = AvailableColumnsService.Instance.GetColumnInfo(KeysAQ.CompanyTrades_Value, true);
            CustomIGrid1.AddDefaultColumn(KeysAQ.CompanyTrades_Value, colInfo.Caption, colInfo.Width,
                colInfo.NeedNumbersFont, false, false);

            colInfo = AvailableColumnsService.Instance.GetColumnInfo(KeysAQ.Stockholm_Split, true);
            CustomIGrid1.AddDefaultColumn(KeysAQ.Stockholm_Split, colInfo.Caption, colInfo.Width,
                colInfo.NeedNumbersFont, false, false);

            colInfo = AvailableColumnsService.Instance.GetColumnInfo(KeysAQ.CompanyTrades_GainPercent, true);
            var tmpTradeColumn = CustomIGrid1.AddDefaultColumn(KeysAQ.CompanyTrades_GainPercent, colInfo.Caption,
                colInfo.Width, colInfo.NeedNumbersFont, false, false);
            // The direction column shows both text and image; AddRecordToGrid sets a value of -1,
            // 0 or 1 and an ImageIndex into the arrows loaded by FillIGridImageList.
            tmpTradeColumn.CellStyle.Flags = iGCellFlags.DisplayText | iGCellFlags.DisplayImage;
            tmpTradeColumn.CellStyle.ImageAlign = iGContentAlignment.MiddleCenter;

            colInfo = AvailableColumnsService.Instance.GetColumnInfo(KeysAQ.CompanyTrades_CompanySymbol, true);
            CustomIGrid1.AddColumnWithIcons(KeysAQ.CompanyTrades_CompanySymbol, colInfo.Caption, colInfo.Width,
                colInfo.NeedNumbersFont,
                new List<ColumIconDetails>
                {
                    new ColumIconDetails(GridIconType.MarketIcons, 1)
                }, false, false).Visible = false;

            colInfo = AvailableColumnsService.Instance.GetColumnInfo(KeysAQ.CompanyTrades_TradeState, true);
            CustomIGrid1.AddDefaultColumn(KeysAQ.CompanyTrades_TradeState, colInfo.Caption, colInfo.Width,
                colInfo.NeedNumbersFont, false, false).Visible = false;

            // Gridline and selection colors follow the application-wide grid color settings,
            // overriding the values set in InitDesigner.
            CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }
        #endregion

        #region Flattoolbar

        private WatchlistsFlatAutoHideToolbarItemControl _watchlistsFlatAutoHideToolbarItemControl;
        private FlatAutoHideToolbarItem _flatToolbarItem;

        /// <summary>
        /// Builds the toolbar: the watchlist picker, a separator and the filter item. The filter
        /// item's Checked state tracks whether the panel is open.
        /// </summary>
        private void InitFlatToolbar()
        {
            if (GlobalFlags.IsArabic)
                PnlAutoHideToolbar.RightToLeft = RightToLeft.Yes;

            // The picker raises WatchlistSelected, which HandleWatchlistSelected forwards to
            // SetWatchList.
            _watchlistsFlatAutoHideToolbarItemControl = new WatchlistsFlatAutoHideToolbarItemControl(this);
            _watchlistsFlatAutoHideToolbarItemControl.WatchlistSelected += HandleWatchlistSelected;
            PnlAutoHideToolbar.Controls.Add(_watchlistsFlatAutoHideToolbarItemControl);
            PnlAutoHideToolbar.Controls.Add(new FlatAutoHideToolbarSeprator());
            _flatToolbarItem = new FlatAutoHideToolbarItem();
            _flatToolbarItem.ItemText = TcTextTranslation.ArabizingFormText(KeysAQ.MarketWatch_Filter_ToolbarItemName, 8);
            _flatToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            _flatToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            _flatToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
            _flatToolbarItem.Click += Filter_Click;
            if (GlobalFlags.IsArabic)
                _flatToolbarItem.RightToLeft = RightToLeft.Yes;
            PnlAutoHideToolbar.Controls.Add(_flatToolbarItem);
        }

        /// <summary>
        /// When the picker has menu items, loads the saved watchlist, or the default ID when the
        /// saved one no longer exists; with no items, no watchlist is loaded and no history request
        /// is made. Then sets the filter icon from UseFilters.
        /// </summary>
        private void LoadFlatToolbarDefaults()
        {
            if (_watchlistsFlatAutoHideToolbarItemControl.MenuItems.Count > 0)
            {
                var selectedWatchlistId = _Properties.WatchlistID;

                if (!_watchlistsFlatAutoHideToolbarItemControl.IsSelectedWatchlistAlreadyExist(selectedWatchlistId))
                {
                    selectedWatchlistId = WatchlistsService.Instance.GetDefaultWatchlistID();
                }

                SetWatchList(selectedWatchlistId);
            }

            if (_Properties.UseFilters)
            {
                _flatToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
                _flatToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
            }
            else
            {
                _flatToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                _flatToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            }
        }

        /// <summary>
        /// Toggles the filter panel through the toolbar item's Checked state, the single record of
        /// whether the panel is open. PnlFilter_Leave, the close button, apply and cancel all call
        /// it with null arguments to close the panel. The icon is recomputed from UseFilters each
        /// time, so it reflects any change apply or cancel made just before.
        /// </summary>
        protected void Filter_Click(object sender, EventArgs e)
        {
            _flatToolbarItem.Checked = !_flatToolbarItem.Checked;

            if (_flatToolbarItem.Checked)
            {
                PnlFilter.Show();
                // Focus is placed inside the panel so that focus moving away later raises Leave,
                // which closes it.
                btnApplyFilter.Focus();
            }
            else
            {
                PnlFilter.Hide();
            }

            if (_Properties.UseFilters)
            {
                _flatToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Selected;
                _flatToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.AutoHideToolBar_Filter_ForeColor;
            }
            else
            {
                _flatToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Filter_Unselected;
                _flatToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            }
        }

        /// <summary>
        /// Item values are the condition keys IsPassedCondition switches on. The fifth item, index
        /// 4, is INCLUDED, which FromToNumVisibility tests by index, so reordering these items
        /// requires changing that index.
        /// </summary>
        private void FillAvailableOperations(CustomComboBox tmpCmboCondition)
        {
            tmpCmboCondition.SuspendLayout();
            tmpCmboCondition.Items.Clear();
            tmpCmboCondition.Items.Add(new ExtendedComboBoxItem("GREATERTHAN",
                TcTextTranslation.ArabizingFormText(MiveDexResources.Operator_GreaterThan, 19)));
            tmpCmboCondition.Items.Add(new ExtendedComboBoxItem("LESSTHAN",
                TcTextTranslation.ArabizingFormText(MiveDexResources.Operator_LessThan, 20)));
            tmpCmboCondition.Items.Add(new ExtendedComboBoxItem("GREATERORAQUAL",
                TcTextTranslation.ArabizingFormText(MiveDexResources.Operator_GreaterOrEqualThan, 22)));
            tmpCmboCondition.Items.Add(new ExtendedComboBoxItem("LESSOREQUAL",
                TcTextTranslation.ArabizingFormText(MiveDexResources.Operator_LessOrEqualThan, 23)));
            tmpCmboCondition.Items.Add(new ExtendedComboBoxItem("INCLUDED",
                TcTextTranslation.ArabizingFormText(KeysAQ.MarketWatch_Filter_Included, 90)));
            tmpCmboCondition.ResumeLayout();
        }

        /// <summary>
        /// Shows the upper bound only for the range condition at index 4.
        /// </summary>
        private void FromToNumVisibility()
        {
            if (cmboValueCondition.SelectedIndex == 4)
                numTo.Visible = true;
            else
                numTo.Visible = false;
        }
        #endregion

        #endregion

        #region Events
        /// <summary>
        /// Rebuilds everything tied to the watchlist: clears rows and symbol lists, loads companies
        /// without indexes and without one excluded market, records the ID, signals the topic
        /// service and queues a history load. Rows already streamed are discarded, so the grid is
        /// refilled from history.
        /// </summary>
        private void SetWatchList(string watchlistID)
        {
            // Rows are cleared before the lists change so no row from the previous watchlist
            // survives the switch.
            CustomIGrid1.Rows.Clear();
            _lstSymbols.Clear();
            _lstMarketAbreviation.Clear();
            // Index entries and companies of MarketConstants.VelesWL_CELE are dropped before
            // symbols and market abbreviations are taken.
            var companies = WatchlistsService.Instance.GetWatchlist(watchlistID).IgnoreIndexes().IgnoreMarkets(MarketConstants.VelesWL_CELE);
            _lstSymbols = companies.ToSymbols();
            _lstMarketAbreviation = companies.ToMarketAbbreviations();
            
            _watchlistsFlatAutoHideToolbarItemControl.UpdateWatchlistText(watchlistID);

            _Properties.WatchlistID = watchlistID;

            // Comes after the lists are rebuilt, since BigTradesMarkets returns a copy of the
            // refreshed _lstMarketAbreviation.
            BigTradesTopicService.Instance.SubscribedTopicsUpdated(this);

            // Load history
            var tmpRequestID = WindowGUID + KeysAQ.CompanyTrades_HistoryKey;
            _HistoryReqInfo = new clsRequestInfo(tmpRequestID);

            _HistoryReqInfo.MethodName = LoadHistoricalData;
            _HistoryReqInfo.Parameters = new object[] {this, null};

            // The loading label is shown right after queuing and hidden by FillHistoricalData.
            AsyncWorker.GetInstance.AddRequest(tmpRequestID, _HistoryReqInfo);
            lblLoadingData.Visible = true;

            // Summary properties are pushed again because rows and watchlist changed.
            customGridContainerControl.ColumnsSummary.Properties = _Properties.ColumnsSummaryProperties;
            
            UpdateWindowTitle();
        }

        /// <summary>
        /// Adds one trade row if it passes IsPassedCondition and its key is new. rowIndex -1
        /// appends, which history uses; any other value inserts at the top, which live pushes use
        /// with 0. Duplicate keys return without change, so a trade arriving from both history and
        /// the stream appears once.
        /// </summary>
        private void AddRecordToGrid(int rowIndex, BigTradeRecordInfo record)
        {
            lock (_lLockObject)
            {
                if (IsPassedCondition(record.Company, record.LastValue.DoubleValue))
                {
                    // The key joins symbol, trade date-time and trade id with the persist
                    // delimiter; for symbol ABC, time T and id 42 it is ABC + delimiter + T +
                    // delimiter + 42.
                    var key = record.Company.Symbol + TickerChartLive.Properties.Constants.ChartScreenPersistDelimiter + record.DateTime + TickerChartLive.Properties.Constants.ChartScreenPersistDelimiter + record.Id.FormattedValue;
                    if (CustomIGrid1.Rows.KeyExists(key))
                    {
                        return;
                    }

                    iGRow tmpRow = null;
                    if (rowIndex == -1)
                    {
                        tmpRow = CustomIGrid1.Rows.Add();
                    }
                    else
                    {
                        tmpRow = CustomIGrid1.Rows.Insert(0);
                    }

                    tmpRow.Key = key;
                    // The symbol cell shows the symbol without abbreviation plus a market icon;
                    // the full symbol goes into AuxValue, which GetCompanySymbol, GetActiveSymbol
                    // and GetSelectedSymbols read.
                    tmpRow.Cells[KeysAQ.CompanyTrades_CompanySymbol].Value =
                        CustomGridSharedMethods.CreateCellWithIconInfo(record.Company, record.Company.SymbolWithoutAbrv,
                            GridIconType.MarketIcons);
                    tmpRow.Cells[KeysAQ.CompanyTrades_CompanySymbol].AuxValue = record.Company.Symbol;
                    tmpRow.Cells[KeysAQ.CompanyTrades_CompanyName].Value =
                        CustomGridSharedMethods.CreateCellWithIconInfo(record.Company, record.Company.Name, GridIconType.MarketIcons);
                    // Only the time of day is shown; the full date-time is part of the row key.
                    tmpRow.Cells[KeysAQ.CompanyTrades_Time].Value = record.DateTime.TimeOfDay;
                    tmpRow.Cells[KeysAQ.CompanyTrades_Last].Value = record.Last.FormattedValue;
                    tmpRow.Cells[KeysAQ.CompanyTrades_Volume].Value = record.LastVolume.FormattedValue;
                    tmpRow.Cells[KeysAQ.CompanyTrades_Value].Value = record.LastValue.FormattedValue;
                    tmpRow.Cells[KeysAQ.Stockholm_Split].Value = record.Split.FormattedValue;
                    // An unknown trade-state code yields null from the hashtable, so the cell
                    // stays empty and formatting treats the row as not a buy.
                    tmpRow.Cells[KeysAQ.CompanyTrades_TradeState].Value =
                        _HashTableTradeState[record.TradeState.FormattedValue.ToUpper()];

                    // UPTICK gives value 1 with image 2, DOWNTICK -1 with image 0, NOCHANGE 0 with
                    // image 1; any other direction leaves the cell without value or image.
                    switch (record.Direction.OriginalValue)
                    {
                        case "UPTICK":
                        {
                            tmpRow.Cells[KeysAQ.CompanyTrades_GainPercent].Value = 1;
                            tmpRow.Cells[KeysAQ.CompanyTrades_GainPercent].ImageIndex = 2;

                            break;
                        }

                        case "DOWNTICK":
                        {
                            tmpRow.Cells[KeysAQ.CompanyTrades_GainPercent].Value = -1;
                            tmpRow.Cells[KeysAQ.CompanyTrades_GainPercent].ImageIndex = 0;

                            break;
                        }

                        case "NOCHANGE":
                        {
                            tmpRow.Cells[KeysAQ.CompanyTrades_GainPercent].Value = 0;
                            tmpRow.Cells[KeysAQ.CompanyTrades_GainPercent].ImageIndex = 1;

                            break;
                        }
                    }

                    // When the user has scrolled down and a row is inserted at the top, the scroll
                    // value moves by that row's height so the rows in view stay put. Example: at
                    // scroll 200 with 20-pixel rows, a new top row moves it to 220.
                    if (CustomIGrid1.VScrollBar.Value > 0 && rowIndex == 0)
                    {
                        CustomIGrid1.VScrollBar.Value = CustomIGrid1.VScrollBar.Value + tmpRow.Height;
                    }
                }
            }
        }

        /// <summary>
        /// Runs as the queued request's method. A copy of the market list is passed, so
        /// SetWatchList rebuilding _lstMarketAbreviation later leaves this request's list as it
        /// was.
        /// </summary>
        private void LoadHistoricalData(params object[] parameters)
        {
            BigTradesService.Instance.GeHistoricalBigTradesData(new List<string>(_lstMarketAbreviation), OnFillCompanyHistoricalBigTradesData);
        }

        /// <summary>
        /// History callback. Stores the batch in _Records and queues FillHistoricalData on the
        /// window's thread through BeginInvoke; it returns early when the window is disposed or has
        /// no handle, since BeginInvoke needs a created handle.
        /// </summary>
        private void OnFillCompanyHistoricalBigTradesData(List<BigTradeRecordInfo> records)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            _Records = records;
            BeginInvoke(new DelegateFillHistoricalBigTradesData(FillHistoricalData));
        }

        /// <summary>
        /// Appends history records with rowIndex -1 so they keep the order the service delivered;
        /// filter and duplicate checks apply exactly as for live rows.
        /// </summary>
        private void FillHistoricalData()
        {
            // Iterates over a copy so a new batch assigned to _Records meanwhile does not disturb
            // the loop.
            foreach (var tmpRow in new List<BigTradeRecordInfo>(_Records))
            {
                AddRecordToGrid(-1, tmpRow);
            }

            lblLoadingData.Visible = false;
        }

        /// <summary>
        /// Returns true when the company is in the current watchlist and, with filters on, the
        /// trade value in millions meets ValueCondition against ValueValue, plus ToValueValue for
        /// INCLUDED. An unrecognized condition string rejects every record.
        /// </summary>
        private bool IsPassedCondition(CompanyRowInfo companyInfo, double lastValue)
        {
            // Membership is checked before filters, so with filters off every trade of a watchlist
            // company passes and every other trade is dropped.
            if (!_lstSymbols.Contains(companyInfo.Symbol))
                return false;

            if (!_Properties.UseFilters)
                return true;

            // Example: a trade value of 2,500,000 becomes 2.5; with GREATERTHAN and ValueValue 2
            // it passes, with LESSTHAN and 2 it fails.
            lastValue = lastValue / 1000000;

            switch (_Properties.ValueCondition)
            {
                case "GREATERTHAN":
                {
                    if (lastValue > _Properties.ValueValue)
                        return true;

                    break;
                }
                case "GREATERORAQUAL":
                {
                    if (lastValue >= _Properties.ValueValue)
                        return true;

                    break;
                }
                // EQUAL is handled here though FillAvailableOperations does not offer it in the
                // combo.
                case "EQUAL":
                {
                    if (lastValue == _Properties.ValueValue)
                        return true;

                    break;
                }
                case "LESSTHAN":
                {
                    if (lastValue < _Properties.ValueValue)
                        return true;

                    break;
                }
                case "LESSOREQUAL":
                {
                    if (lastValue <= _Properties.ValueValue)
                        return true;

                    break;
                }
                // INCLUDED is inclusive at both ends: bounds 1 and 3 accept 1.0, 2.2 and 3.0. A
                // From value above To accepts nothing.
                case "INCLUDED":
                {
                    if (lastValue >= _Properties.ValueValue && lastValue <= _Properties.ToValueValue)
                        return true;

                    break;
                }
            }

            return false;
        }

        /// <summary>
        /// Spreads the available width evenly over visible columns while ColumnsAutoFill is on. The
        /// remainder of the integer division goes to the column whose key ends up in
        /// tmpFirstVisibleColKey, the last visible one in collection order. Example: width 700, no
        /// scrollbar, 6 visible columns gives 116 each and 116 + 700 - 696 = 120 for that column.
        /// </summary>
        private void DoResize()
        {
            if (_Properties == null)
                return;

            if (_Properties.ColumnsAutoFill == false) {
                return;
            }

            if (CustomIGrid1.Cols.Count < 1)
                return;

            // Uses the form's width rather than the grid's, minus the vertical scrollbar width
            // when it is shown.
            var tmpNetWidth = Width;

            if (CustomIGrid1.VScrollBar.Visible)
                tmpNetWidth = tmpNetWidth - CustomIGrid1.VScrollBar.Width;


            var tmpColSummaryCounter = 0;
            var tmpFirstVisibleColKey = "";
            foreach (iGCol col in CustomIGrid1.Cols) {
                if (col.Visible) {
                    // Overwritten for every visible column, so after the loop it holds the last
                    // visible key.
                    tmpFirstVisibleColKey = col.Key;
                    tmpColSummaryCounter++;
                }
            }

            var tmpColumnWidth = (int) (tmpNetWidth / (double) tmpColSummaryCounter);

            var tmpFirstColWidth = tmpColumnWidth + tmpNetWidth - (tmpColumnWidth * tmpColSummaryCounter);

            // Below 90 pixels per column every visible column, including the remainder column, is
            // set to 90, so the total can exceed the available width.
            if (tmpColumnWidth < 90)
            {
                tmpColumnWidth = 90;
                tmpFirstColWidth = 90;
            }   
            
            foreach (iGCol col in CustomIGrid1.Cols)
            {
                if (col.Visible)
                {
                    if (col.Key == tmpFirstVisibleColKey)
                    {
                        col.Width = tmpFirstColWidth;
                    }
                    else
                    {
                        col.Width = tmpColumnWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Hides all columns, then shows each key from VisibleColumns at the position of its index.
        /// Keys missing from the grid are skipped but still consume an index. Example: {Value,
        /// Time} puts Value at order 0 and Time at order 1.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            foreach (iGCol tmpCol in CustomIGrid1.Cols)
            {
                tmpCol.Visible = false;
            }

            for (var i = 0; i <= _Properties.VisibleColumns.Length - 1; i++)
            {
                var colKey = _Properties.VisibleColumns[i];
                if (CustomIGrid1.Cols.KeyExists(colKey))
                {
                    CustomIGrid1.Cols[colKey].Visible = true;
                    CustomIGrid1.Cols[colKey].Move(i);
                    CustomIGrid1.Cols[colKey].Order = i;
                }
            }
        }

        /// <summary>
        /// Shows the properties dialog on a clone of _Properties, so cancelling leaves the screen
        /// untouched. VisibleColumns is refreshed first so the dialog starts from the current
        /// on-screen order. On OK only column-related settings are applied through LoadDefault,
        /// then widths are recomputed.
        /// </summary>
        private void OpenBigTradesPropertiesScreen(string currentTab = null, int columnsSummaryCurrentRow = 0,
            string columnsSummaryCurrentColumn = null)
        {
            _Properties.VisibleColumns = GetPropertiesVisibleColumns();

            var tmpDialog =
                new BigTradesPropertiesDialog(
                    (TickerChart_Properties.clsBigTradesProperties)
                    TickerChart_Properties.clsPropertiesReadWrite.CloneProperties(_Properties));

            if (currentTab != null)
                tmpDialog.CurrentTab = currentTab;

            // Row and column hints are forwarded only for the summary tab.
            if (currentTab == tabID_COLUMNS_SUMMARY)
            {
                tmpDialog.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                tmpDialog.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
            }

            if (tmpDialog.ShowDialog(this) == DialogResult.OK)
            {
                var tmpProperties = tmpDialog.Properties;
                
                LoadDefault(tmpProperties);
                DoResize();
            }
        }
        #endregion

        #region IBigTradesSubscriber

        /// <summary>
        /// Markets of the current watchlist as a new set, so holders of the result do not share
        /// this screen's list; empty before any watchlist is loaded.
        /// </summary>
        public HashSet<string> BigTradesMarkets()
        {
            return new HashSet<string>(_lstMarketAbreviation);
        }

        /// <summary>
        /// Wraps each streamed message in a BigTradeRecordInfo and inserts it at the top. Filtering
        /// happens in AddRecordToGrid, so updates for companies outside the watchlist in the same
        /// markets are dropped. Nothing is added once the window is disposed or has no handle.
        /// </summary>
        public void PushBigTradesUpdates(List<BigTradeStreamerMessageInfo> updates)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            foreach (var update in updates)
            {
                var tmpRow = new BigTradeRecordInfo(update);

                AddRecordToGrid(0, tmpRow);
            }
        }
        #endregion

        #region "Events"
        /// <summary>
        /// Closes the filter panel when focus leaves it or the form deactivates; the Checked test
        /// is needed because Filter_Click toggles and would otherwise open a closed panel.
        /// </summary>
        public void PnlFilter_Leave(object sender, EventArgs e)
        {
            if (_flatToolbarItem.Checked)
                Filter_Click(null, null);
        }

        /// <summary>
        /// Turns filters on with the chosen condition and bounds, closes the panel, then reloads
        /// the watchlist so rows already shown are re-filtered by a fresh history load.
        /// </summary>
        private void BtnApplyFilter_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTrades_Filter, "", "");

            _Properties.UseFilters = true;
            _Properties.ValueCondition = ((ExtendedComboBoxItem) cmboValueCondition.SelectedItem).ItemValue;
            _Properties.ValueValue = (double) numFrom.NumValue;
            _Properties.ToValueValue = (double) numTo.NumValue;

            Filter_Click(null, null);
            // Reloading clears rows streamed so far; only history that passes the new filter
            // returns.
            SetWatchList(_Properties.WatchlistID);
        }

        /// <summary>
        /// Resets the filter controls and properties to the no-filter state and reloads so
        /// previously filtered-out trades reappear.
        /// </summary>
        private void BtnCancelFilter_Click(object sender, EventArgs e)
        {

            ServerLogger.Instance.LogAction(ServerLogMessageType.CompanyTrades_Filter_Cancel, "", "");

            cmboValueCondition.SelectedIndex = 0;
            numFrom.NumValue = 0;
            numTo.NumValue = 0;
            // With UseFilters false, IsPassedCondition stops after the watchlist check, so the
            // stored condition and bounds have no effect until filters are applied again.
            _Properties.UseFilters = false;
            _Properties.ValueCondition = "GREATERORAQUAL";
            _Properties.ValueValue = 0;
            _Properties.ToValueValue = 0;
            Filter_Click(null, null);
            SetWatchList(_Properties.WatchlistID);
        }

        private void BtnCloseFilter_Click(object sender, EventArgs e)
        {
            Filter_Click(null, null);
        }

        /// <summary>
        /// Any manual width change switches auto-fill off; the auto-fill context menu item turns it
        /// back on.
        /// </summary>
        private void CustomIGrid1_ColDividerDoubleClick(object sender, iGColDividerDoubleClickEventArgs e)
        {
            _Properties.ColumnsAutoFill = false;
        }

        private void CustomIGrid1_ColWidthChanging(object sender, iGColWidthEventArgs e)
        {
            _Properties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Resizing recomputes widths, which does nothing while auto-fill is off.
        /// </summary>
        protected void CustomIGrid1_Resize(object sender, EventArgs e)
        {
            DoResize();
        }

        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            // ChangedRow is notified after Up or Down moves the current row.
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Left clicks on a cell notify ChangedRow; clicks outside any cell are ignored.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            var tmpCell = CustomIGrid1.Cells.FromPoint(e.X, e.Y);

            if (tmpCell == null)
                return;

            if (e.Button == MouseButtons.Left) {
                ChangedRow();
            }
        }

        /// <summary>
        /// Chooses colors per cell at paint time. Starts from default grid colors, then takes the
        /// column's saved color settings or, failing that, colors for the column's theme color
        /// class.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            var cell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            // Stripes use the parity of Rows.Count - RowIndex, counted from the bottom, so
            // inserting a row at the top leaves the stripes of existing rows unchanged. Example:
            // with 10 rows, row 0 gives 10 (even) and row 1 gives 9 (odd).
            var rowCount = CustomIGrid1.Rows.Count - e.RowIndex;

            e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            var colorSettings = _Properties.ColumnsSettings.ColumnDefaults(cell.ColKey);
            if (colorSettings == null)
            {
                var columnColor = AvailableColumnsService.Instance.GetColumnInfo(cell.ColKey, true).ThemeColor;
                switch (columnColor)
                {
                    case ColumnColor.DefaultColor:
                        colorSettings = new TickerChart_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        colorSettings = new TickerChart_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        colorSettings = new TickerChart_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        colorSettings = new TickerChart_Properties.clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }
            }
            
            // A theme color outside the four handled cases keeps the default colors set above.
            if (colorSettings == null)
            {
                return;
            }

            e.ForeColor = rowCount % 2 != 0 ? colorSettings.Odd_ForeColor : colorSettings.Even_ForeColor;
            e.BackColor = rowCount % 2 != 0 ? colorSettings.Odd_BackColor : colorSettings.Even_BackColor;

            // Last price is colored by trade side: a buy, whose cell text equals the translated
            // "B", gets up colors, anything else, including an empty state, gets down colors.
            // PriceBackgroundColor decides whether the background changes as well as the text.
            if (cell.ColKey == KeysAQ.CompanyTrades_Last)
            {
                if (_Properties.PriceBackgroundColor) {
                    if (Equals(ConversionUtils.ToString(cell.Row.Cells[KeysAQ.CompanyTrades_TradeState].Value), _HashTableTradeState["B"]))
                    {
                        e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1;
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                    }
                    else
                    {
                        e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1;
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    }
                }
                else {

                    if (Equals(ConversionUtils.ToString(cell.Row.Cells[KeysAQ.CompanyTrades_TradeState].Value), _HashTableTradeState["B"]))
                    {
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                    }
                    else
                    {
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    }
                }
            }
        }

        /// <summary>
        /// Unregisters from both services so they stop calling into a disposed screen.
        /// </summary>
        public void MDI_Child_BigTrades_Disposed(object sender, EventArgs e)
        {
            WatchlistsService.Instance.RemoverSubscriber(this);
            BigTradesTopicService.Instance.UnRegisterSubscriber(this);
        }

        #endregion

        #region Private Events
        private void HandleWatchlistSelected(string watchlistId)
        {
            SetWatchList(watchlistId);
        }

        private void CmboValueConditionSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            FromToNumVisibility();
        }

        /// <summary>
        /// Saves the current state as the default properties, which the constructor of the next
        /// screen of this type reads, then flags the properties for serialization.
        /// </summary>
        private void OnClosing(object sender, CancelEventArgs e)
        {
            TickerChart_Properties.clsProperties tmpFormProperties = GetProperties();
            TickerChart_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref tmpFormProperties);
            _Properties.SetNeedSerializeDefaultProperties(true);
        }
        #endregion

        #region Interface IDockContentScreen
        public override ScreenType Type => ScreenType.BigTrades;
        public override Size DefaultSize => new Size(710, 500);
        public override string GetWatchlistID()
        {
            return _Properties.WatchlistID;
        }

        /// <summary>
        /// Features are available only with ScreenTrades authorization and while the count of open
        /// screens of this type stays within the service's limit.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ScreenTrades))
                {
                    return false;
                }

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Persist string joins the type name and window GUID with the chart persist delimiter,
        /// identifying this window instance.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + TickerChartLive.Properties.Constants.ChartScreenPersistDelimiter + WindowGUID;
        }

        private string GetWatchlistName()
        {
            // Empty until the toolbar picker exists, since this can be called before
            // InitFlatToolbar.
            if (_watchlistsFlatAutoHideToolbarItemControl != null)
                return TcTextTranslation.ArabizingFormText(MiveDexResources.Fundamentals_Watchlist, 1) + ": " + _watchlistsFlatAutoHideToolbarItemControl.ItemText;
            return "";
        }

        /// <summary>
        /// Uses the custom title when it is set, otherwise the translated watchlist label plus the
        /// picker's text.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            var tmpTitle = new WindowTitleInfo
            {
                Title = new WindowTitleTextItem(CustomTitle)
            };

            if (string.IsNullOrEmpty(tmpTitle.Title.Text))
            {
                tmpTitle.Title = new WindowTitleTextItem(GetWatchlistName());
            }

            return tmpTitle;
        }
        #endregion

        #region Interface IWatchlistSubscriber
        /// <summary>
        /// Symbol of the current row, read from AuxValue of the hidden symbol column; null when the
        /// grid is empty.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (CustomIGrid1.Rows.Count < 1)
            {
                return null;
            }

            return ConversionUtils.ToString(CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Cells[KeysAQ.CompanyTrades_CompanySymbol].AuxValue);
        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLink;
        }

        /// <summary>
        /// Returns null; this screen exposes no single price.
        /// </summary>
        public string GetCompanyPrice()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return _Properties.WatchlistID;
        }

        public CustomGrid GetGrid()
        {
            return CustomIGrid1;
        }

        public void SelectWatchlist(string watchlistID)
        {
            SetWatchList(watchlistID);
        }

        public void UpdateAutoLinkScreen(string symbol)
        {
        }
        #endregion

        #region Interface IScreen

        /// <summary>
        /// Unlike GetCompanySymbol, uses the first selected row rather than the current row, and
        /// returns null when nothing is selected.
        /// </summary>
        public string GetActiveSymbol()
        {
            if (CustomIGrid1.Rows.Count < 1)
            {
                return null;
            }

            if (CustomIGrid1.SelectedRows.Count < 1)
            {
                return null;
            }

            return ConversionUtils.ToString(CustomIGrid1.SelectedRows[0].Cells[KeysAQ.CompanyTrades_CompanySymbol].AuxValue);
        }

        void IScreen.PrintPreviewScreen()
        {
            PrintPreviewWindow();
        }

        public override void PrintPreviewWindow()
        {
            // Both print paths set the same style before handing the grid to the print manager.
            _PrintManager.PrintingStyle = iGPrintingStyle.ChildGridOrder;
            _PrintManager.PrintPreview(CustomIGrid1);
        }

        void IScreen.PrintScreen()
        {
            PrintWindow();
        }

        public override void PrintWindow()
        {
            _PrintManager.PrintingStyle = iGPrintingStyle.ChildGridOrder;
            _PrintManager.Print(CustomIGrid1);
        }

        /// <summary>
        /// A market-open reset clears every row, including rows of other markets, but only when the
        /// market belongs to the current watchlist; history is not reloaded.
        /// </summary>
        void IScreen.OnMarketOpenReset(string marketAbrv)
        {
            if (!_lstMarketAbreviation.Contains(marketAbrv))
                return;

            CustomIGrid1.Rows.Clear();
        }

        public void NotesUpdated(string symbol)
        {
        }

        #endregion

        #region IWatchlistSubscriber
    
        /// <summary>
        /// Falls back to the default watchlist when the saved one no longer exists, resets the grid
        /// container, then reloads rows for the watchlist.
        /// </summary>
        public void Reset()
        {
            if (!_watchlistsFlatAutoHideToolbarItemControl.IsSelectedWatchlistAlreadyExist(_Properties.WatchlistID))
            {
                _Properties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
            }

            customGridContainerControl.Reset();
            SetWatchList(_Properties.WatchlistID);
        }

        public void WatchlistAdded(string watchlistID)
        {
            // Reloads only when the changed watchlist is the one shown.
            if (_Properties.WatchlistID == watchlistID)
            {
                SetWatchList(_Properties.WatchlistID);
            }
        }

        public void WatchlistDeleted(string watchlistID)
        {
            // Deleting the shown watchlist switches to the default one; other deletions are
            // ignored.
            if (_Properties.WatchlistID != watchlistID)
                return;

            SetWatchList(WatchlistsService.Instance.GetDefaultWatchlistID());
        }

        public void WatchlistUpdated(string watchlistID)
        {
            if (_Properties.WatchlistID == watchlistID)
            {
                SetWatchList(_Properties.WatchlistID);
            }
        }

        /// <summary>
        /// Same effect as SelectWatchlist; both lead to SetWatchList.
        /// </summary>
        public void SetWatchlist(string watchlistID)
        {
            SetWatchList(watchlistID);
        }
        #endregion

        #region Context Menu Symbol
        private ContextMenuSymbolControl contextMenuSymbol;
        private FlatContextMenuSubItem contextMenuItemColumnsAutoFill;
        private FlatContextMenuSubItem contextMenuColumnsSummary;
        private FlatContextMenuSubItem contextMenuItemProperties;
        private FlatMenuStripSeparator menuStripSeparator1;
        private FlatMenuStripSeparator menuStripSeparator2;

        /// <summary>
        /// Builds the grid's context menu from shared symbol items plus auto-fill, summary and
        /// properties entries. The summary item's Checked state is the flag GetProperties saves as
        /// ShowColumnsSummary.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            contextMenuSymbol = new ContextMenuSymbolControl(175, this);
            contextMenuSymbol.Opening += _ContextMenuSymbol_Opening;
            CustomIGrid1.ContextMenuStrip = contextMenuSymbol;
            contextMenuSymbol.AddItem_CompanyNameItem();
            contextMenuSymbol.AddItem_OpenInScreenItem();
            contextMenuSymbol.AddItem_AddCompanyToWatchlist(true, this);
            contextMenuSymbol.AddItem_BrokerBuyAndSellItem();
            contextMenuSymbol.AddItem_ExportTo(false, true);
            contextMenuItemColumnsAutoFill = contextMenuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText(KeysAQ.Menu_QuickStripOptions_AutoFill, 67),
                ObtaRia.Main.CurrentTheme.ColumnAutoFill, null, ContextMenuSymbol_ColumnsAutoFill_Click);
            menuStripSeparator1 = contextMenuSymbol.AddSeparator();
            contextMenuColumnsSummary = contextMenuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText(KeysAQ.ColumnSummary_ContextMenu, 0),
                ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, ContextMenuSymbol_ColumnsSummary_Click);
            menuStripSeparator2 = contextMenuSymbol.AddSeparator();
            contextMenuItemProperties = contextMenuSymbol.AddMenuItem(
                TcTextTranslation.ArabizingFormText(MiveDexResources.Basic_Properties, 12),
                ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null,
                ContextMenuSymbol_Properties_Click);
        }

        /// <summary>
        /// Entries that act on one company, and the properties entry, are hidden in
        /// multi-selection; watchlist targets are reloaded on each opening so newly added
        /// watchlists appear.
        /// </summary>
        private void _ContextMenuSymbol_Opening(object sender, CancelEventArgs e)
        {
            var tmpIsInMultiSelectionMode = GetGrid().IsGridInMultiSelectionMode();
            contextMenuSymbol.ContextMenuSymbol_CompanyNameItem.Visible = !tmpIsInMultiSelectionMode;
            contextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = !tmpIsInMultiSelectionMode;
            contextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = !tmpIsInMultiSelectionMode;
            menuStripSeparator2.Visible = !tmpIsInMultiSelectionMode;
            contextMenuItemProperties.Visible = !tmpIsInMultiSelectionMode;
            contextMenuSymbol.LoadAvailableWatchlists();
        }
        /// <summary>
        /// Turns auto-fill back on and applies it at once.
        /// </summary>
        private void ContextMenuSymbol_ColumnsAutoFill_Click(object sender, EventArgs e)
        {
            _Properties.ColumnsAutoFill = true;
            DoResize();
        }
        private void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            customGridContainerControl.ChangeColumnsSummaryVisibility();
        }
        private void ContextMenuSymbol_Properties_Click(object sender, EventArgs e)
        {
            OpenBigTradesPropertiesScreen();
        }
        #endregion
        #region IContextMenuInfo
        /// <summary>
        /// Outside multi-selection, returns one entry with the current row's symbol, which is null
        /// for an empty grid. In multi-selection, symbols come from visible rows of selected cells
        /// and then of selected rows, skipping empty ones; duplicates are kept, so a row selected
        /// both ways is listed twice.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            var lstSelectedCompanies = new List<string>();

            if (CustomIGrid1 == null)
                return lstSelectedCompanies;

            if (CustomIGrid1.IsGridInMultiSelectionMode() == false)
            {
                lstSelectedCompanies.Add(GetCompanySymbol());
                return lstSelectedCompanies;
            }

            if (CustomIGrid1.SelectedCells != null)
            {
                foreach (iGCell tmpCell in CustomIGrid1.SelectedCells)
                {
                    if (tmpCell.Row.Visible)
                    {
                        var tmpSymbol = ConversionUtils.ToString(tmpCell.Row.Cells[KeysAQ.CompanyTrades_CompanySymbol].AuxValue);
                        if (string.IsNullOrEmpty(tmpSymbol) == false)
                        {
                            lstSelectedCompanies.Add(tmpSymbol);
                        }
                    }
                }
            }

            if (CustomIGrid1.SelectedRows != null)
            {
                foreach (iGRow tmpRow in CustomIGrid1.SelectedRows)
                {
                    if (tmpRow.Visible)
                    {
                        var tmpSymbol = ConversionUtils.ToString(tmpRow.Cells[KeysAQ.CompanyTrades_CompanySymbol].AuxValue);
                        if (string.IsNullOrEmpty(tmpSymbol) == false)
                        {
                            lstSelectedCompanies.Add(tmpSymbol);
                        }
                    }
                }
            }

            return lstSelectedCompanies;
        }
        #endregion
    }
}
