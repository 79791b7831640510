/*
 * Shows the open positions of one trading account in a dockable, single-instance grid screen and
 * lets the user sell, cover, add a stop to, reverse or close them. The constructor builds the
 * toolbar, grid columns and context menus, and the Load event then fills the rows. FillPositions
 * rebuilds every row from the service's sorted position list. AccountsRefreshed either does that
 * full rebuild or updates values in place, depending on whether the set of shown symbols changed.
 * Each grid row is keyed by its company symbol, and mobjProperties holds the account name, visible
 * columns, layout and summary settings that are read back when the screen is saved or closed. A
 * multi-select close mode, started from the toolbar, widens the hidden first column to show
 * per-row checks and blocks normal selection until the user performs the close, cancels it, or the
 * rows are refilled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using ObtaRia;
using TickerChartDocking.Docking;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomGridControl;
using FenvoVo.AutoHideToolbar;
using FenvoVo.Menu.Toolbar;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.Menu;

using TickerChartLive_Properties;
using TickerChartLive.Services.Grid;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;

using TickerChartLive.Views.Dialogs.Trading.TradeStation;
using TickerChartLive.Views.Screens.TickerChartDockContent;

using Common;
using Common.ServerLogger;
using Common.Market;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.Controls.CustomGridContainer;

using TickerChartLive.Services.Markets;

namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
	/// <summary>
	/// Dock content that implements the screen, buy-and-sell screen and context-menu info
	/// contracts. Only one live instance is kept in _Instance, and the private constructor forces
	/// creation through Instance or InternalInstance.
	/// </summary>
	public class TradeStationMyPortfolioScreen : BrokerDockContent, IScreen, ITradeStationBuyAndSellScreen, IContextMenuInfo
	{
		#region Screen Properties
		public override ScreenType Type => ScreenType.TradeStationMyPortfolio;

		public override Size DefaultSize
		{
			get { return new Size(910, 300); }
		}

		/// <summary>
		/// The screen is not tied to a watchlist, so it reports no ID.
		/// </summary>
		public override string GetWatchlistID()
		{
			return null;
		}
		#endregion

        public override Trader TraderType => Trader.TradeStation;

        /// <summary>
        /// Pairs with the static _Instance handling below, which reuses the existing window instead
        /// of opening a second one.
        /// </summary>
        public override bool IsSingleInstance { get { return true; } }

        /// <summary>
        /// Both conditions must hold: the portfolio feature must be authorized, and opening this
        /// screen type must not push the number of open screens past its limit. Either failure
        /// reports false.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingMyPortfolioScreen))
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
        /// True when the blank first column exists and is wider than zero. In this class that width
        /// is set above zero only by CloseSelectedPositions_Clicked (to 40) and set back to 0 by
        /// ResetNotBarState. This flag therefore marks the multi-select close mode that many
        /// handlers below check.
        /// </summary>
        bool IsColumnsSummaryOpen => ((CustomIGrid1.Cols.KeyExists(TradeStationAvailableColumns.COL_KEY_BLANK))
          && CustomIGrid1.Cols[TradeStationAvailableColumns.COL_KEY_BLANK].Width > 0);

        /// <summary>
        /// Identifies the saved window by its type name and WindowGUID joined by a comma, in the
        /// form type,guid.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "," + WindowGUID;
        }

        /// <summary>
        /// Prefers the user's custom title; when that is null or empty, the translated default
        /// title is used instead.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            var temp = new TickerChartDockContent.WindowTitleInfo();

            temp.Title = new WindowTitleTextItem(CustomTitle);

            if (string.IsNullOrEmpty(temp.Title.Text))
            {
                temp.Title = new WindowTitleTextItem(GetWindowTitle());
            }

            return temp;
        }

        private string GetWindowTitle()
        {
            return TcTextTranslation.ArabizingFormText("My Portfolio", 1);
        }

        #region "Controls"
        /// <summary>
        /// The grid is owned by CustomGridContainerControl, so this property is only usable after
        /// InitDesigner has created that container.
        /// </summary>
        internal CustomGrid CustomIGrid1
        {
            get { return CustomGridContainerControl.MainGrid; }
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Symbol picked in the search box. When null or empty, IsPassedFilter applies no symbol
        /// filter and ResetNotBarState keeps the filter note bar hidden.
        /// </summary>
        private string mstrCurrentlySelectedCompany;

        /// <summary>
        /// The setter casts to the portfolio properties type, so assigning any other clsProperties
        /// subtype throws an InvalidCastException.
        /// </summary>
        public clsProperties Properties
        {
            get { return GetProperties(); }
            set { SetProperties((TradeStationMyPortfolioProperties)value); }
        }

        /// <summary>
        /// Live settings object for this screen. It is first filled from the stored defaults in the
        /// constructor and may later be replaced by SetProperties.
        /// </summary>
        private TradeStationMyPortfolioProperties mobjProperties;

        /// <summary>
        /// Copies the current window state into mobjProperties: GUID, title, tab settings, visible
        /// column order, grid layout, auto link and summary state. It returns that same object, so
        /// the caller holds the screen's live settings instance.
        /// </summary>
        TradeStationMyPortfolioProperties GetProperties()
        {
            mobjProperties.WindowGUID = WindowGUID;

            mobjProperties.Title = CustomTitle;

            GetTabProperties(mobjProperties);

            // Column keys are taken in display order, without the blank and info columns.
            mobjProperties.VisibleColumns = GetPropertiesVisibleColumns();

            mobjProperties.CustomGridLayout = gridLayout.Layout;

            mobjProperties.AutoLink = AutoLink;
            mobjProperties.ShowColumnsSummary = mnuContextMenuSymbol_ColumnsSummary.Checked;
            mnuContextMenuSymbol_ColumnsSummary.Checked = mobjProperties.ShowColumnsSummary;
            mobjProperties.ColumnsSummaryProperties = CustomGridContainerControl.ColumnsSummary.Properties;

            return mobjProperties;
        }

        /// <summary>
        /// Applies a saved settings object in a fixed order: title and tabs first, then the grid
        /// layout, then columns and summary through LoadDefault, and finally a full row rebuild so
        /// the grid shows the stored account.
        /// </summary>
        void SetProperties(TradeStationMyPortfolioProperties properties)
        {
            mobjProperties = properties;
            CustomTitle = mobjProperties.Title;
            SetTabProperties(mobjProperties);

            // A non-empty IGridLayout string takes precedence over CustomGridLayout. It is fed to
            // the grid once and then emptied, so the next save goes through the CustomGridLayout
            // path in GetProperties.
            if (!string.IsNullOrEmpty(mobjProperties.IGridLayout))
            {
                CustomIGrid1.LayoutObject.Text = mobjProperties.IGridLayout;
                mobjProperties.IGridLayout = string.Empty;
            }
            else
            {
                gridLayout.Layout = mobjProperties.CustomGridLayout;
            }

            AutoLink = mobjProperties.AutoLink;
            LoadDefault(mobjProperties);

            FillPositions();

            // The container toggles the summary instead of setting it, so the toggle is called
            // only when the stored flag differs from the menu check.
            // CustomGridContainerColumnsSummaryVisibilityChanged then flips the check to match.
            if (mobjProperties.ShowColumnsSummary != mnuContextMenuSymbol_ColumnsSummary.Checked)
            {
                CustomGridContainerControl.ChangeColumnsSummaryVisibility();
            }
        }

        /// <summary>
        /// Copies column visibility, column colors and summary settings from the given object onto
        /// mobjProperties and the grid. OpenPropertiesScreen passes the edited clone here, while
        /// the constructor and SetProperties pass mobjProperties itself.
        /// </summary>
        public void LoadDefault(TradeStationMyPortfolioProperties properties)
        {
            mobjProperties.VisibleColumns = properties.VisibleColumns;

            mobjProperties.ColumnsSettings = properties.ColumnsSettings;

            // The layout is applied before UpdateVisibleColumns, so visibility and order end up as
            // listed in VisibleColumns.
            if (!string.IsNullOrEmpty(mobjProperties.CustomGridLayout))
            {
                gridLayout.Layout = mobjProperties.CustomGridLayout;
            }

            UpdateVisibleColumns();

            mobjProperties.ShowColumnsSummary = properties.ShowColumnsSummary;
            mobjProperties.ColumnsSummaryProperties = properties.ColumnsSummaryProperties;
            CustomGridContainerControl.ColumnsSummary.Properties = properties.ColumnsSummaryProperties;
        }

        #endregion

        #region Singelton Instance
        /// <summary>
        /// Public static field holding the single screen; OnClosing sets it back to null.
        /// </summary>
        public static TradeStationMyPortfolioScreen _Instance;

        /// <summary>
        /// False both before the first creation and after the window has been disposed.
        /// </summary>
        public static bool IsInitialized
        {
            get
            {
                return (_Instance != null) && (!_Instance.IsDisposed);
            }
        }

        /// <summary>
        /// Creates and docks a new screen only when none exists or the old one is disposed, setting
        /// its auto link to Other first. In every case the existing or new window is then focused.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            if ((_Instance == null) || ((_Instance.IsDisposed)))
            {
                var objTemp = new TradeStationMyPortfolioScreen();
                objTemp.AutoLink = AutoLinkColor.Other;

                TCDockContent.OpenDockableWindow(objTemp, dockSituation);

                _Instance = objTemp;
            }

            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Returns the single instance, creating it without docking or focusing it when needed. The
        /// screen returned may therefore not be shown yet.
        /// </summary>
        public static TradeStationMyPortfolioScreen InternalInstance()
        {
            if ((_Instance == null) || ((_Instance.IsDisposed)))
            {
                _Instance = new TradeStationMyPortfolioScreen();
            }
            return _Instance;
        }

        /// <summary>
        /// The order of these steps matters. InitDesigner must run before anything touches
        /// CustomIGrid1, and mobjProperties must be read before UpdateVisibleColumns uses its
        /// VisibleColumns. The toolbar items must exist before FillAccounts and
        /// FillDeleteToolBarItems fill them. Rows are not loaded here; the Load handler calls
        /// FillPositions.
        /// </summary>
        private TradeStationMyPortfolioScreen()
        {
            BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

            InitializeComponent();
            InitDesigner();

            // Starts from the stored default settings for this screen type; SetProperties may
            // replace them later.
            mobjProperties = (TradeStationMyPortfolioProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(TradeStationMyPortfolioProperties));

            SetControlsDirection();

            InitFlatToolbar();
            Toolbar = ctrlFlatToolbarPanel;

            InitGrid();
            UpdateVisibleColumns();
            BuildContextMenuColumn();
            BuildContextMenuSymbol();

            // The sorter and the layout helper both wrap the grid, so they are created only after
            // InitGrid has added all columns. LoadDefault below needs gridLayout to exist.
            _GridSorter = new TradeStationGridSorter(CustomIGrid1);
            gridLayout = new GridLayoutInfo(CustomIGrid1);

            // The default sort has a single key: the Long/Short column in descending order.
            _GridSorter.SortGrid.SortObject.Clear();
            _GridSorter.SortGrid.SortObject.Add(TradeStationAvailableColumns.COL_LONG_SHORT);
            _GridSorter.SortGrid.SortObject[0].SortOrder = EvteRio.Windows.iGridLib.iGSortOrder.Descending;

            FillAccounts();
            FillDeleteToolBarItems();

            // Registering lets the service call back into this screen, for example through
            // AccountsRefreshed; OnClosing unregisters it again.
            TradeStationService.Instance.RegisterBuyAndSellScreen(this);

            LoadDefault(mobjProperties);

            // The last account used anywhere becomes this screen's account. FillPositions later
            // passes it through InValidateAccountName before using it.
            var tmpAccountName = TradeStationService.Instance.LastUsedAccountName;
            mnuFlatToolbarSymbol_Account.Tag = tmpAccountName;
            mobjProperties.AccountName = tmpAccountName;

            Load += TradeStationMyPortfolioScreen_Load;
            FormClosing += TradeStationMyPortfolioScreen_FormClosing;
        }
        #endregion

        #region "Delegates"
        /// <summary>
        /// Signature of the method that receives the refresh result on the UI thread.
        /// </summary>
        public delegate void DelegateCallBack(TradeStationResponse response);

        /// <summary>
        /// Lets RefreshTradeStationAccountsAndPositions run asynchronously through BeginInvoke,
        /// with the callback passed as its only argument.
        /// </summary>
        private delegate void RefreshDelegate(DelegateCallBack callBack);
        #endregion

        /// <summary>
        /// Tracks cell value changes for sorting. Every cell write in FillRowWithPositionData and
        /// in the multi-select toggle reports the old value to it.
        /// </summary>
        public TradeStationGridSorter _GridSorter;

        /// <summary>
        /// Creates the container, toolbar, loading panel and both note bars, wires their events,
        /// and sets up the grid. All of this runs between the grid's BeginInit/EndInit and the
        /// form's SuspendLayout/ResumeLayout, so the settings are applied as one batch.
        /// </summary>
        private void InitDesigner()
        {
            ctrlFlatToolbarPanel = new CustomAutoHideToolbar();

            CustomGridContainerControl = new CustomGridContainerControl();

            ctrlCustomLoadingPanel = new CustomLoadingPanel();

            // The options bar serves the multi-select close mode. Perform closes the checked
            // positions, while Cancel and the close button both leave the mode through the same
            // handler.
            ctrlFilterNoteBarWithOptions = new NoteBarWithOptionsControl();
            ctrlFilterNoteBarWithOptions.PerformAction += NoteBarWithOptions_PerformAction;
            ctrlFilterNoteBarWithOptions.CancelAction += NoteBarWithOptions_CancelAction;
            ctrlFilterNoteBarWithOptions.CloseAction += NoteBarWithOptions_CancelAction;

            // The plain note bar appears while a symbol filter is active, and its action clears
            // the filter.
            ctrlFilterNotesBar = new NoteBarControl();
            ctrlFilterNotesBar.PerformAction += ctrlFilterNoteBar_PerformAction;

            ((System.ComponentModel.ISupportInitialize)CustomIGrid1).BeginInit();
            SuspendLayout();

            #region "NoteBarWithOptions"
            ctrlFilterNoteBarWithOptions.Size = new Size(Width - 15, ctrlFilterNoteBarWithOptions.Height);
            ctrlFilterNoteBarWithOptions.NoteMessage = TcTextTranslation.ArabizingFormText("You can select more than one position...", 72);
            ctrlFilterNoteBarWithOptions.ActionText = TcTextTranslation.ArabizingFormText(" Close", 73);
            ctrlFilterNoteBarWithOptions.CancelText = TcTextTranslation.ArabizingFormText("Cancel", 74);

            ctrlFilterNoteBarWithOptions.Location = new Point(0, Height - ctrlFilterNoteBarWithOptions.Height - 39);
            ctrlFilterNoteBarWithOptions.Dock = DockStyle.Bottom;
            ctrlFilterNoteBarWithOptions.Visible = false;
            ctrlFilterNoteBarWithOptions.ShowCloseButton = true;
            #endregion

            #region "NoteBar"
            ctrlFilterNotesBar.Size = new Size(Width - 15, ctrlFilterNotesBar.Height);
            ctrlFilterNotesBar.NoteMessage = TcTextTranslation.ArabizingFormText("Showing only positions related to selected company from autolink screen", 56);
            ctrlFilterNotesBar.ActionMessage = TcTextTranslation.ArabizingFormText(" Clear", 57);

            ctrlFilterNotesBar.Location = new Point(0, Height - ctrlFilterNotesBar.Height - 39);
            ctrlFilterNotesBar.Dock = DockStyle.Bottom;

            ctrlFilterNotesBar.Visible = false;
            #endregion

            #region "ctrlFlatToolbarPanel"
            ctrlFlatToolbarPanel.Dock = DockStyle.Top;
            ctrlFlatToolbarPanel.Location = new Point(0, 0);
            ctrlFlatToolbarPanel.Name = "ctrlFlatToolbarPanel";
            ctrlFlatToolbarPanel.Padding = new Padding(5);
            ctrlFlatToolbarPanel.Size = new Size(866, 30);
            ctrlFlatToolbarPanel.TabIndex = 24;
            ctrlFlatToolbarPanel.TabStop = true;
            #endregion

            #region "ctrlCustomLoadingPanel"
            ctrlCustomLoadingPanel.Location = new Point(0, 0);
            ctrlCustomLoadingPanel.Dock = DockStyle.Fill;
            #endregion

            #region "CustomGridContainerControl"
            CustomGridContainerControl.Dock = DockStyle.Fill;
            CustomGridContainerControl.ColumnsSummary.SummaryCellSettingsOnClick += ColumnsSummaryCellSettings_Click;
            CustomGridContainerControl.ColumnsSummaryVisibilityChanged += CustomGridContainerColumnsSummaryVisibilityChanged;


            #endregion

            #region "IGrid1"
            CustomIGrid1.ColDividerDoubleClick += IGrid1_ColDividerDoubleClick;
            CustomIGrid1.CellDoubleClick += IGrid1_CellDoubleClick;
            CustomIGrid1.ColWidthChanging += IGrid1_ColWidthChanging;
            CustomIGrid1.CellDynamicFormatting += IGrid1_CellDynamicFormatting;
            CustomIGrid1.CellDynamicContents += IGrid1_CellDynamicContents;
            CustomIGrid1.KeyUp += IGrid1_KeyUp;
            CustomIGrid1.SelectionStartChange += IGrid1_SelectionStartChange;
            CustomIGrid1.MouseDown += IGrid1_MouseDown;
            CustomIGrid1.CustomDrawCellForeground += IGrid_DrawCellForeground;
            CustomIGrid1.AfterContentsSorted += IGrid1_AfterContentsSorted;
            CustomIGrid1.BeforeContentsSorted += IGrid1_BeforeContentsSorted;
            CustomIGrid1.CustomSort += IGrid1_CustomSort;
            CustomIGrid1.CellMouseDown += IGrid1_CellMouseDown;
            CustomIGrid1.CellMouseLeave += IGrid1_CellMouseLeave;
            CustomIGrid1.CellMouseEnter += IGrid1_CellMouseEnter;
            CustomIGrid1.ColHdrClick += IGrid1_ColHdrClick;
            CustomIGrid1.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Single;
            CustomIGrid1.Dock = DockStyle.Fill;
            CustomIGrid1.Header.Height = 25;
            CustomIGrid1.HorizontalGridlinesColor = System.Drawing.SystemColors.ControlDark;
            CustomIGrid1.HotTracking = false;
            // The saved layout text includes the column count, column info and column positions.
            CustomIGrid1.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.SaveMe | EvteRio.Windows.iGridLib.iGLayoutFlags.SaveColsCount | EvteRio.Windows.iGridLib.iGLayoutFlags.SaveColsInfo | EvteRio.Windows.iGridLib.iGLayoutFlags.SaveColsPositions;
            CustomIGrid1.Location = new Point(0, 30);
            CustomIGrid1.Name = "IGrid1";
            CustomIGrid1.PageCapacity = 300;
            CustomIGrid1.SelCellsForeColor = System.Drawing.Color.Empty;
            CustomIGrid1.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
            // MultiExtended selection allows several selected rows, which the multi-select close
            // mode reads back through SelectedRows.
            CustomIGrid1.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
            CustomIGrid1.ShowHorizontalGridlines = true;
            CustomIGrid1.ShowVerticalGridlines = true;
            CustomIGrid1.SingleClickEdit = true;
            CustomIGrid1.Size = new Size(896, 426);
            CustomIGrid1.TabIndex = 23;
            CustomIGrid1.VerticalGridlinesColor = System.Drawing.SystemColors.ControlDark;
            #endregion

            Controls.Add(CustomGridContainerControl);
            Controls.Add(ctrlFlatToolbarPanel);
            Controls.Add(ctrlFilterNoteBarWithOptions);
            Controls.Add(ctrlFilterNotesBar);
            Controls.Add(ctrlCustomLoadingPanel);

            ((System.ComponentModel.ISupportInitialize)CustomIGrid1).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Switches the whole form to right-to-left layout only when the Arabic flag is set;
        /// otherwise the inherited direction is left as it is.
        /// </summary>
        void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Adds two fixed leading columns, the zero-width blank check column and the info button
        /// column. It then adds one column per available portfolio column and finally applies the
        /// application-wide grid colors and selection settings.
        /// </summary>
        private void InitGrid()
        {
            CustomIGrid1.RowHeader.Visible = false;
            // Width 0 keeps the check column hidden until the multi-select close mode widens it.
            // The user cannot move or resize it, and it uses the custom sort.
            var tmpBlankCol = CustomIGrid1.AddDefaultColumn(TradeStationAvailableColumns.COL_KEY_BLANK, TcTextTranslation.ArabizingFormText("Position", 22), 0, true, true);
            tmpBlankCol.AllowMoving = false;
            tmpBlankCol.AllowSizing = false;
            tmpBlankCol.SortType = EvteRio.Windows.iGridLib.iGSortType.Custom;
            tmpBlankCol.CellStyle.Type = EvteRio.Windows.iGridLib.iGCellType.Image;

            // This column hosts the drawn Sell button. Custom foreground drawing is turned on so
            // IGrid_DrawCellForeground can paint the button, and sorting on this column is off.
            var infoCol = CustomIGrid1.AddDefaultColumn(TradeStationAvailableColumns.COL_KEY_INFO, "", 40, false, true);
            infoCol.CellStyle.CustomDrawFlags = EvteRio.Windows.iGridLib.iGCustomDrawFlags.Foreground;
            infoCol.AllowMoving = false;
            infoCol.MinWidth = 80;
            infoCol.SortType = EvteRio.Windows.iGridLib.iGSortType.None;

            #region "Generate Grid Columns From The Available Columns"
            var availableCols = TradeStationAvailableColumns.Instance.GetAllColumnsInfo(ColumnOwner.TradeStationMyPortfolio);
            for (int counter = 0; counter < availableCols.Length; counter++)
            {
                var colInfo = availableCols[counter];
				// The two order columns are created as icon columns and then continue past the
				// default column creation below; every other column takes the default path.
				switch (colInfo.Name)
				{
					case TradeStationAvailableColumns.COL_KEY_ORDER_OCO:
						CustomIGrid1.AddColumnWithIcons(colInfo.Name, colInfo.Caption, colInfo.Width, colInfo.NeedNumbersFont,
                                                                  new List<ColumIconDetails>()
                                                                  {
                                                                  new ColumIconDetails(GridIconType.Documents, 1)
                                                                  },
                                                                  true);
						continue;

					case TradeStationAvailableColumns.COL_KEY_ORDER_BO:
						CustomIGrid1.AddColumnWithIcons(colInfo.Name, colInfo.Caption, colInfo.Width, colInfo.NeedNumbersFont,
                                                                  new List<ColumIconDetails>()
                                                                  {
                                                                  new ColumIconDetails(GridIconType.Documents, 2)
                                                                  },
                                                                  true);
						continue;
				}

                var col = CustomIGrid1.AddDefaultColumn(colInfo.Name, colInfo.Caption, colInfo.Width, colInfo.NeedNumbersFont);

                // Only the status column is left-aligned, in both its cells and its header.
                if (colInfo.Name.Equals(TradeStationAvailableColumns.COL_KEY_STATUS))
                {
                    col.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
                    col.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
                }
            }
            #endregion

            #region "Set Grid Appearance"
            CustomIGrid1.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            CustomIGrid1.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            CustomIGrid1.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            CustomIGrid1.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            CustomIGrid1.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            CustomIGrid1.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            CustomIGrid1.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            CustomIGrid1.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            #endregion
        }

        /// <summary>
        /// Hides every column except blank and info, then shows the keys in VisibleColumns in list
        /// order, starting at position 2 after the two fixed columns. For example, [Symbol,
        /// Quantity] puts Symbol at order 2 and Quantity at 3. A key missing from the grid is
        /// skipped but still uses its index, so [X, Quantity] with X unknown puts Quantity at 3.
        /// </summary>
        private void UpdateVisibleColumns()
        {
            foreach (EvteRio.Windows.iGridLib.Collections.iGCol col in CustomIGrid1.Cols)
            {
                if ((col.Key != TradeStationAvailableColumns.COL_KEY_INFO) && (col.Key != TradeStationAvailableColumns.COL_KEY_BLANK))
                {
                    col.Visible = false;
                }
            }

            for (int counter = 0; counter <= mobjProperties.VisibleColumns.Length - 1; counter++)
            {
                string colKey = mobjProperties.VisibleColumns[counter];
                if (CustomIGrid1.Cols.KeyExists(colKey))
                {
                    CustomIGrid1.Cols[colKey].Visible = true;
                    CustomIGrid1.Cols[colKey].Move(counter + 2);
                    CustomIGrid1.Cols[colKey].Order = counter + 2;
                }
            }
        }

        /// <summary>
        /// Returns null for a null or empty symbol; otherwise looks the position up in the screen's
        /// current account.
        /// </summary>
        private TradeStationPositionInfo GetPositionInfo(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
                return null;

            return TradeStationService.Instance.Accounts.GetPositionInfoBySymbol(mobjProperties.AccountName, symbol);
        }

        /// <summary>
        /// Runs when an account sub-item is clicked. The account name comes from the item's Tag,
        /// and an empty Tag changes nothing. The choice is also stored as the application's last
        /// used account before the rows are rebuilt.
        /// </summary>
        void Account_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            string accountName = Convert.ToString(((FlatToolbarSubItem)sender).Tag);
            if (!string.IsNullOrEmpty(accountName))
            {
                mobjProperties.AccountName = accountName;
                mnuFlatToolbarSymbol_Account.ItemText = TradeStationService.Instance.Accounts.GetName(mobjProperties.AccountName);
                mnuFlatToolbarSymbol_Account.Tag = mobjProperties.AccountName;
                TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TradeStationInfo.LastUsedAccountName = accountName;
                FillPositions();
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch. It remembers which rows were checked in multi-select
        /// mode, leaves that mode, and clears the rows and their Sell buttons. It then validates
        /// the account and adds one row, with its own Sell button, for each position that passes
        /// the filter, in the order GetSortedPositions returns.
        /// </summary>
        public void FillPositions()
        {
            HashSet<string> lstSelectedRowsSymbols = new HashSet<string>();

            // The checked state is read from the blank column before the rows are cleared. A cell
            // counts as checked only when its text converts to true.
            if (IsColumnsSummaryOpen)
            {
                if (CustomIGrid1.Rows.Count > 0)
                {
                    foreach (EvteRio.Windows.iGridLib.iGRow row in CustomIGrid1.Rows)
                    {
                        string isSelected = Convert.ToString(row.Cells[TradeStationAvailableColumns.COL_KEY_BLANK].Value);
                        if (!string.IsNullOrEmpty(isSelected) && Convert.ToBoolean(isSelected))
                        {
                            string rowKeyStr = row.Key;
                            string symbolStr = rowKeyStr;

                            lstSelectedRowsSymbols.Add(symbolStr);
                        }
                    }
                }
            }

            ResetNotBarState();
            CustomIGrid1.Rows.Clear();
            mCompaniesNotesInfoControls.Clear();

            // The stored account name goes through the service's validation before use, and the
            // toolbar text and Tag are refreshed to match whatever it returns.
            mobjProperties.AccountName = TradeStationService.Instance.InValidateAccountName(mobjProperties.AccountName);

            mnuFlatToolbarSymbol_Account.ItemText = TradeStationService.Instance.Accounts.GetName(mobjProperties.AccountName);
            mnuFlatToolbarSymbol_Account.Tag = mobjProperties.AccountName;

            var positions = TradeStationService.Instance.Accounts.GetSortedPositions(mobjProperties.AccountName);
            // A null list leaves the grid empty and also skips applying the summary properties at
            // the end.
            if (positions == null)
                return;

            //filling rows
            foreach (TradeStationPositionInfo tmpPosition in positions)
            {
                CompanyRowInfo companyInfo;
                if (IsPassedFilter(tmpPosition, out companyInfo))
                {
                    // The row key is set before FillRowWithPositionData because that method finds
                    // the row by its symbol key.
                    var tmpRow = CustomIGrid1.Rows.Add();
                    tmpRow.Key = companyInfo.Symbol;
                    FillRowWithPositionData(tmpPosition, companyInfo);

                    // Outside multi-select mode the check cell is enabled and empty. CellMouseDown
                    // toggles only cells whose Enabled value is not True.
                    tmpRow.Cells[TradeStationAvailableColumns.COL_KEY_BLANK].Enabled = EvteRio.Windows.iGridLib.iGBool.True;
                    tmpRow.Cells[TradeStationAvailableColumns.COL_KEY_BLANK].Value = null;

					if (IsColumnsSummaryOpen)
                    {
                        tmpRow.Cells[TradeStationAvailableColumns.COL_KEY_BLANK].Enabled = EvteRio.Windows.iGridLib.iGBool.False;
                        tmpRow.Cells[TradeStationAvailableColumns.COL_KEY_BLANK].Value = false;
                        tmpRow.Visible = true;

                        if(lstSelectedRowsSymbols.Contains(tmpRow.Key))
                        {
                            (tmpRow).Selected = true;
                            tmpRow.Cells[TradeStationAvailableColumns.COL_KEY_BLANK].Value = true;
                        }
                    }

                    // Each row's button is stored under the key symbol + tab + info column key.
                    // The draw, hover and click handlers rebuild the same key to find it.
                    CustomGridButton objButton = new CustomGridButton(tmpRow.Key);
                    objButton.BackColor = ObtaRia.Main.CurrentTheme.TradeStation_MyOrders_Options_BackColor;
                    objButton.BackColorOnMouseHover = ObtaRia.Main.CurrentTheme.TradeStation_MyOrders_Options_MouseOver_BackColor;
                    objButton.ForeColor = ObtaRia.Main.CurrentTheme.TradeStation_MyOrders_Options_MouseOver_ForeColor;
                    objButton.ForeColorOnMouseHover = ObtaRia.Main.CurrentTheme.TradeStation_MyOrders_Options_MouseOver_ForeColor;
                    objButton.BorderColor = ObtaRia.Main.CurrentTheme.TradeStation_MyOrders_Options_BackColor;
                    objButton.BorderColorOnMouseHover = ObtaRia.Main.CurrentTheme.TradeStation_MyOrders_Options_MouseOver_BackColor;
                    objButton.DrawBorder = true;

                    EvteRio.Windows.iGridLib.Collections.iGCell tmpCell = tmpRow.Cells[TradeStationAvailableColumns.COL_KEY_INFO];
                    mCompaniesNotesInfoControls.Add(companyInfo.Symbol + Microsoft.VisualBasic.ControlChars.Tab + tmpCell.ColKey, objButton);
                }

			}

            CustomGridContainerControl.ColumnsSummary.Properties = mobjProperties.ColumnsSummaryProperties;
        }

        /// <summary>
        /// Updates values in the existing rows without adding or removing any. This only works when
        /// every passing position already has a row, which AccountsRefreshed checks through
        /// NeedHardRefreshForPortfolios before calling it.
        /// </summary>
        private void UpdatePortfolios()
        {
            var positions = TradeStationService.Instance.Accounts.GetSortedPositions(mobjProperties.AccountName);
            if (positions == null)
                return;

            //filling rows
            foreach (TradeStationPositionInfo tmpPosition in positions)
            {
                CompanyRowInfo companyInfo;
                if (IsPassedFilter(tmpPosition, out companyInfo))
                {
                    FillRowWithPositionData(tmpPosition, companyInfo);
                }
            }
        }

        /// <summary>
        /// Writes each column's value for one position into the row keyed by companyInfo.Symbol,
        /// and that row must already exist. For every cell it reads the old value, writes the new
        /// one, then passes the cell and the old value to the sorter.
        /// </summary>
        private void FillRowWithPositionData(TradeStationPositionInfo tmpPosition, CompanyRowInfo companyInfo)
        {
            string accountName = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_ACCOUNT_NAME].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_ACCOUNT_NAME].Value = tmpPosition.AccountName;
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_ACCOUNT_NAME], accountName);

            string key = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_KEY].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_KEY].Value = tmpPosition.Key;
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_KEY], key);

            // The symbol and name cells hold icon-cell objects built from the company info, not
            // plain strings.
            var tmpInfoColValue = (GridColumnWithIconsCellInfo)CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_SYMBOL].Value;
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_SYMBOL].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.SymbolWithoutAbrv, GridIconType.Documents);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_SYMBOL], tmpInfoColValue);

            string companyName = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_NAME].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_NAME].Value = CustomGridSharedMethods.CreateCellWithIconInfo(companyInfo, companyInfo.Name, GridIconType.Documents);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_NAME], companyName);

            string longShort = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_LONG_SHORT].Value);
            // The Long/Short text comes from the service's translation of the enum value.
            // CellDynamicFormatting colors this column from the live position, not from this text.
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_LONG_SHORT].Value = TradeStationService.TranslatePositionLongShort(tmpPosition.LongShort);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_LONG_SHORT], longShort);

            string quantity = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_QUANTITY].Value);
            // The absolute value is shown, so a short quantity of -100 appears as 100; the
            // direction appears only in the Long/Short column.
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_QUANTITY].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_QUANTITY), Common.ConversionUtils.ToString(Math.Abs(tmpPosition.Quantity)), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_QUANTITY], quantity);

            string averagePrice = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_AVERAGE_PRICE].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_AVERAGE_PRICE].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_AVERAGE_PRICE), Common.ConversionUtils.ToString(tmpPosition.AveragePrice), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_AVERAGE_PRICE], averagePrice);

            string markToMarketPrice = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_MARK_TO_MARKET_PRICE].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_MARK_TO_MARKET_PRICE].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_MARK_TO_MARKET_PRICE), Common.ConversionUtils.ToString(tmpPosition.MarkToMarketPrice), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_MARK_TO_MARKET_PRICE], markToMarketPrice);

            string lastPrice = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_LAST_PRICE].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_LAST_PRICE].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_LAST_PRICE), Common.ConversionUtils.ToString(tmpPosition.LastPrice), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_LAST_PRICE], lastPrice);

            string askPrice = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_ASK_PRICE].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_ASK_PRICE].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_ASK_PRICE), Common.ConversionUtils.ToString(tmpPosition.AskPrice), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_ASK_PRICE], askPrice);

            string bidPrice = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_BID_PRICE].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_BID_PRICE].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_BID_PRICE), Common.ConversionUtils.ToString(tmpPosition.BidPrice), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_BID_PRICE], bidPrice);

            string marketValue = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_MARKET_VALUE].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_MARKET_VALUE].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_MARKET_VALUE), Common.ConversionUtils.ToString(tmpPosition.MarketValue), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_MARKET_VALUE], marketValue);

            string totalCost = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_TOTAL_COST].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_TOTAL_COST].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_TOTAL_COST), Common.ConversionUtils.ToString(tmpPosition.TotalCost), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_TOTAL_COST], totalCost);

            string openPL = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS), Common.ConversionUtils.ToString(tmpPosition.OpenProfitLoss), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS], openPL);

            string openPLPercent = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS_PERCENT].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS_PERCENT].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS_PERCENT), Common.ConversionUtils.ToString(tmpPosition.OpenProfitLossPercent), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS_PERCENT], openPLPercent);

            string openPLQty = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS_QTY].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS_QTY].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS_QTY), Common.ConversionUtils.ToString(tmpPosition.OpenProfitLossQty), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS_QTY], openPLQty);

            string dayPL = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_DAYS_PROFIT_LOSS].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_DAYS_PROFIT_LOSS].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_DAYS_PROFIT_LOSS), Common.ConversionUtils.ToString(tmpPosition.TodaysProfitLoss), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_DAYS_PROFIT_LOSS], dayPL);

            // The parsed time is kept in AuxValue2 while Value holds a longer text form.
            // CellDynamicContents replaces the shown text with a shorter form built from
            // AuxValue2.
            DateTime time = Common.ConversionUtils.ParseDateTime(tmpPosition.TimeStamp);
            string timeStr = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_TIMESTAMP].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_TIMESTAMP].Value = Common.ConversionUtils.ToString(time, "ddd dd/MM @HH:mm");
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_TIMESTAMP], timeStr);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_TIMESTAMP].AuxValue2 = time;


            string initMargin = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_INITIAL_MARGIN].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_INITIAL_MARGIN].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_INITIAL_MARGIN), Common.ConversionUtils.ToString(tmpPosition.InitialMargin), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_INITIAL_MARGIN], initMargin);

            string maintMargin = Common.ConversionUtils.ToString(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_MAINTENANCE_MARGIN].Value);
            CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_MAINTENANCE_MARGIN].Value = FormattingValuesUtilsForLive.Instance.FormatField(TradeStationAvailableColumns.Instance.GetColType(TradeStationAvailableColumns.COL_KEY_MAINTENANCE_MARGIN), Common.ConversionUtils.ToString(tmpPosition.MaintenanceMargin), companyInfo.Symbol);
            _GridSorter.CellValueChanged(CustomIGrid1.Rows[companyInfo.Symbol].Cells[TradeStationAvailableColumns.COL_KEY_MAINTENANCE_MARGIN], maintMargin);
        }

        /// <summary>
        /// Rebuilds the account dropdown with one sub-item per account, showing its display name
        /// and keeping the raw name in Tag. The dropdown and its separator are shown only when
        /// there is more than one account.
        /// </summary>
        void FillAccounts()
        {
            mnuFlatToolbarSymbol_Account.HidePopupMenu();

            mnuFlatToolbarSymbol_Account.MenuItems.Clear();

            foreach (TradeStationAccountInfo account in TradeStationService.Instance.Accounts.ListAccounts)
            {
                FlatToolbarSubItem objAccStsFlatToolbarSubItem = new FlatToolbarSubItem();
                objAccStsFlatToolbarSubItem.RightToLeft = mnuFlatToolbarSymbol_Account.RightToLeft;

                objAccStsFlatToolbarSubItem.ItemText = TradeStationService.Instance.Accounts.GetName(account.Name);
                objAccStsFlatToolbarSubItem.Tag = account.Name;
                objAccStsFlatToolbarSubItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                objAccStsFlatToolbarSubItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                objAccStsFlatToolbarSubItem.ItemImage = null;

                objAccStsFlatToolbarSubItem.Click += Account_MBI_SelectedValueChanged;
                mnuFlatToolbarSymbol_Account.MenuItems.Add(objAccStsFlatToolbarSubItem);
            }

            bool visiblity = TradeStationService.Instance.Accounts.Count > 1;
            mnuFlatToolbarSymbol_Account.Visible = visiblity;
            mnuFlatToolbarSymbol_Accounts_Seperator.Visible = visiblity;
        }

        /// <summary>
        /// Collects the position of every selected row and closes them through
        /// CloseServeralPositions. With no row selected, an error is shown and the multi-select
        /// mode stays active.
        /// </summary>
        private void NoteBarWithOptions_PerformAction(object sender, EventArgs eventArgs)
        {
            var lstPositionsToClose = new List<TradeStationPositionInfo>();
            if (CustomIGrid1.SelectedRows.Count == 0)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Please select at least one position", 75)), this);
                return;
            }

            for (int counter = 0; counter < CustomIGrid1.SelectedRows.Count; counter++)
            {
                string companySymbol = CustomIGrid1.SelectedRows[counter].Key;
                TradeStationPositionInfo objPosition = GetPositionInfo(companySymbol);
                lstPositionsToClose.Add(objPosition);
            }

            CloseServeralPositions(lstPositionsToClose);
        }

        /// <summary>
        /// Leaves multi-select mode and makes every row visible again. The rows are not refilled.
        /// </summary>
        private void NoteBarWithOptions_CancelAction(object sender, EventArgs eventArgs)
        {
            ResetNotBarState();
            foreach (EvteRio.Windows.iGridLib.iGRow objRow in CustomIGrid1.Rows)
            {
                objRow.Visible = true;
            }
        }

        /// <summary>
        /// Clearing the symbol filter needs a full refill, because filtered-out positions have no
        /// rows.
        /// </summary>
        private void ctrlFilterNoteBar_PerformAction(object sender, EventArgs eventArgs)
        {
            mstrCurrentlySelectedCompany = null;
            FillPositions();
        }

        /// <summary>
        /// Leaving an info cell clears the hover state of every Sell button and repaints the grid;
        /// leaving any other column does nothing.
        /// </summary>
        private void IGrid1_CellMouseLeave(object sender, EvteRio.Windows.iGridLib.iGCellMouseEnterLeaveEventArgs e)
        {
            if (CustomIGrid1.Cells[e.RowIndex, e.ColIndex].ColKey != TradeStationAvailableColumns.COL_KEY_INFO)
            {
                return;
            }

            foreach (CustomGridButton tmpObjButton in mCompaniesNotesInfoControls.Values)
                tmpObjButton.IsMouseHover = false;

            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Every stored button is handed the hovered row key, then the grid repaints.
        /// </summary>
        private void IGrid1_CellMouseEnter(object sender, EvteRio.Windows.iGridLib.iGCellMouseEnterLeaveEventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell objCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (objCell.ColKey != TradeStationAvailableColumns.COL_KEY_INFO)
            {
                return;
            }

            foreach (CustomGridButton tmpObjButton in mCompaniesNotesInfoControls.Values)
                tmpObjButton.SetMouseHover(objCell.RowKey);

            CustomIGrid1.Refresh();
        }

        /// <summary>
        /// Paints the Sell button inside an info cell each time the cell is drawn. The button is
        /// first moved to the current cell bounds so it stays aligned after scrolling or resizing.
        /// Cells with no registered button draw nothing extra.
        /// </summary>
        private void IGrid_DrawCellForeground(object sender, EvteRio.Windows.iGridLib.iGCustomDrawCellEventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell objCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (objCell.ColKey != TradeStationAvailableColumns.COL_KEY_INFO)
            {
                return;
            }

            if (!mCompaniesNotesInfoControls.ContainsKey(objCell.RowKey + Microsoft.VisualBasic.ControlChars.Tab + objCell.ColKey))
            {
                return;
            }

            var tmpObjButton = mCompaniesNotesInfoControls[objCell.RowKey + Microsoft.VisualBasic.ControlChars.Tab + objCell.ColKey];
            tmpObjButton.ClientRectangle = e.Bounds;
            tmpObjButton.Text = TcTextTranslation.ArabizingFormText("Sell", 36);
            tmpObjButton.DrawMe(e.Graphics);
        }

        /// <summary>
        /// After every sort the view scrolls back to the first row.
        /// </summary>
        private void IGrid1_AfterContentsSorted(object sender, EventArgs e)
        {
            if (CustomIGrid1.Rows.Count > 0)
                CustomIGrid1.Rows[0].EnsureVisible();
        }

        /// <summary>
        /// A header click on the column that is the primary sort key and currently descending marks
        /// the coming sort as a reset request. IGrid1_BeforeContentsSorted handles that request.
        /// </summary>
        private void IGrid1_ColHdrClick(object sender, EvteRio.Windows.iGridLib.iGColHdrClickEventArgs e)
        {
            if (CustomIGrid1.SortObject.Count > 0)
            {
                if (CustomIGrid1.SortObject[0].ColIndex == e.ColIndex && (CustomIGrid1.SortObject[0].SortOrder == EvteRio.Windows.iGridLib.iGSortOrder.Descending))
                {
                    mblnClearSortRequested = true;
                }
            }
        }

        /// <summary>
        /// When a reset was requested, clears all sort keys, the rows and their buttons, then
        /// refills, so the rows return to the order from GetSortedPositions. The flag is cleared
        /// first so this runs once per request.
        /// </summary>
        private void IGrid1_BeforeContentsSorted(object sender, EventArgs e)
        {
            if (!mblnClearSortRequested)
                return;

            mblnClearSortRequested = false;

            CustomIGrid1.SortObject.Clear();

            CustomIGrid1.Rows.Clear();
            mCompaniesNotesInfoControls.Clear();

            FillPositions();
        }

        /// <summary>
        /// In multi-select mode the grid's own handling is turned off, and a left click anywhere on
        /// a row toggles that row's check cell and its selection together, reporting the old value
        /// to the sorter. Outside that mode, a left click on a row's Sell button opens the symbol
        /// context menu at the mouse position.
        /// </summary>
        private void IGrid1_CellMouseDown(object sender, EvteRio.Windows.iGridLib.iGCellMouseDownEventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell objCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            EvteRio.Windows.iGridLib.Collections.iGCol blankColumn = CustomIGrid1.Cols[TradeStationAvailableColumns.COL_KEY_BLANK];

            if (IsColumnsSummaryOpen)
            {
                e.DoDefault = false;

                if (e.Button != System.Windows.Forms.MouseButtons.Left)
                {
                    return;
                }

                // The toggled cell is always the clicked row's cell in the blank column, whichever
                // column was clicked.
                objCell = CustomIGrid1.Cells[e.RowIndex, blankColumn.Index];

                // Cells with Enabled True are not toggled. Multi-select mode sets every check cell
                // to Enabled False, so every row toggles there.
                if (objCell.Enabled == EvteRio.Windows.iGridLib.iGBool.True)
                {
                    return;
                }

                var tmpObjValue = objCell.Value;

                // Null, empty or false values become true, and true becomes false. For example, a
                // false cell is set to true and its row is selected.
                if (objCell.Value == null || (!Common.ConversionUtils.ToBoolean(Common.ConversionUtils.ToString(objCell.Value))))
                {
                    objCell.Value = true;
                    objCell.Row.Selected = true;
                }
                else
                {
                    objCell.Value = false;
                    objCell.Row.Selected = false;
                }

                _GridSorter.CellValueChanged(objCell, tmpObjValue);

                return;
            }

            if (((objCell.ColKey == TradeStationAvailableColumns.COL_KEY_INFO) && e.Button == MouseButtons.Left))
            {
                if (string.IsNullOrEmpty(objCell.RowKey))
                {
                    return;
                }
                if (!mCompaniesNotesInfoControls.ContainsKey(objCell.RowKey + Microsoft.VisualBasic.ControlChars.Tab + objCell.ColKey))
                {
                    return;
                }
                // MouseLocation is set before the menu opens because ContextMenuSymbol_Opening and
                // the menu actions read the row and column from it.
                CustomIGrid1.MouseLocation = e.MousePos;
                CustomIGrid1.ContextMenuStrip.Show(CustomIGrid1, e.MousePos);
            }
        }

        /// <summary>
        /// Row moves with the arrow keys are reported the same way as row changes by mouse.
        /// </summary>
        private void IGrid1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Down || e.KeyCode == System.Windows.Forms.Keys.Up)
            {
                ChangedRow();
            }
        }

        /// <summary>
        /// Blocks grid-driven selection in multi-select mode, so only the toggles in CellMouseDown
        /// change which rows are selected.
        /// </summary>
        private void IGrid1_SelectionStartChange(object sender, EvteRio.Windows.iGridLib.iGSelectionStartEndChangeEventArgs e)
        {
            if (IsColumnsSummaryOpen)
            {
                e.DoDefault = false;
            }
        }

        /// <summary>
        /// Handles left clicks on cells outside multi-select mode when the grid has rows. If the
        /// stored MouseLocation is not over a row, the grid's Escape action runs first; the row
        /// change is then reported.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (CustomIGrid1.Cells.FromPoint(e.X, e.Y) == null)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                if (IsColumnsSummaryOpen)
                {
                    return;
                }
                if (CustomIGrid1.Rows.Count < 1)
                {
                    return;
                }
                if (CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y) == null)
                {
                    CustomIGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.Escape);
                }
                ChangedRow();
            }
        }

        /// <summary>
        /// Sets the colors of every cell on each paint. Rows are banded by the parity of row count
        /// minus row index: with 5 rows, index 0 gives 5 (odd, Color2 or Odd colors) and index 1
        /// gives 4 (even, Color1 or Even colors). Because the count is part of the formula, adding
        /// one row swaps the band of every existing row.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell objCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];

			// Summary rows marked through AuxValue keep the colors they already have.
			if (objCell.AuxValue is string && Common.ConversionUtils.ToString(objCell.AuxValue) == CompanyRowInfo.IsACompanySummaryRow)
			{
				return;
			}

            int intBackColorRowIndex = CustomIGrid1.Rows.Count - e.RowIndex;
            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
            e.BackColor = (intBackColorRowIndex % 2) != 0 ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 : ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;

			// The blank and info columns keep only the band colors.
			if (objCell.ColKey == TradeStationAvailableColumns.COL_KEY_BLANK || objCell.ColKey == TradeStationAvailableColumns.COL_KEY_INFO)
            {
                return;
            }
            #region "Specific Column Colors"
			// A per-column setting from the screen properties takes precedence. Without one, the
			// column's theme color picks one of four grid color sets; an unmatched theme color
			// leaves the band colors.
			TickerChartLive_Properties.clsMarketWatchColumnColor columnsetting = mobjProperties.ColumnsSettings.ColumnDefaults(objCell.ColKey);
            if (columnsetting == null)
            {
                ColumnColor tmpThemeColor = TradeStationAvailableColumns.Instance.GetColumnInfo(objCell.ColKey).ThemeColor;
                switch (tmpThemeColor)
                {
                    case ColumnColor.DefaultColor:
                        columnsetting = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                        break;
                    case ColumnColor.UpColor:
                        columnsetting = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.UpColumnFontColor);
                        break;
                    case ColumnColor.DownColor:
                        columnsetting = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.DownColumnFontColor);
                        break;
                    case ColumnColor.PriceColor:
                        columnsetting = new TickerChartLive_Properties.clsMarketWatchColumnColor(TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor1, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnColor2, TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceColumnFontColor);
                        break;
                }
            }

            if (columnsetting == null)
                return;

            e.ForeColor = (intBackColorRowIndex % 2) != 0 ? columnsetting.Odd_ForeColor : columnsetting.Even_ForeColor;
            e.BackColor = (intBackColorRowIndex % 2) != 0 ? columnsetting.Odd_BackColor : columnsetting.Even_BackColor;
            #endregion

            #region "Specific Colors According To Values"
            // The profit and loss columns replace the text color by sign: the up color for zero or
            // more and the down color below zero. For example, 0 and 12.5 show as up and -3 as
            // down, while the background keeps the column color.
            if ((objCell.ColKey == TradeStationAvailableColumns.COL_KEY_DAYS_PROFIT_LOSS || objCell.ColKey == TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS || objCell.ColKey == TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS_QTY || objCell.ColKey == TradeStationAvailableColumns.COL_KEY_OPEN_PROFIT_LOSS_PERCENT))
            {
                if (objCell.Value == null)
                {
                    return;
                }
                double tmpValueInDouble = Common.ConversionUtils.ToDouble(Common.ConversionUtils.ToString(objCell.Value));

                if (tmpValueInDouble >= 0)
                {
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                }
                else if (tmpValueInDouble < 0)
                {
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                }

                return;
            }
            // The Long/Short color is read from the live position in the current account. A
            // missing position, or a direction other than long or short, leaves the column color
            // unchanged.
            if (objCell.ColKey == TradeStationAvailableColumns.COL_LONG_SHORT)
            {
                string tmpCompany = objCell.RowKey;
                var tmpPosition = TradeStationService.Instance.Accounts.GetPositionInfoBySymbol(mobjProperties.AccountName, tmpCompany);
                if (tmpPosition != null)
                {
                    switch (tmpPosition.LongShort)
                    {
                        case TradeStationLongShort.Long:
                            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                            break;
                        case TradeStationLongShort.Short:
                            e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                            break;
                        default:
                            return;
                    }
                }
            }
            #endregion
        }

        private void IGrid1_CellDynamicContents(object sender, EvteRio.Windows.iGridLib.iGCellDynamicContentsEventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell objCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (objCell.ColKey == TradeStationAvailableColumns.COL_KEY_TIMESTAMP)
            {
                if (objCell.AuxValue2 == null)
                {
                    return;
                }

                var time = (DateTime)objCell.AuxValue2;

                DateTime time2 = time.Date;
                if (time2 == DateTime.Now.Date)
                    e.Text = Common.ConversionUtils.ToString(time,"HH:mm");
                else
                    e.Text = Common.ConversionUtils.ToString(time, "dd/MM @HH:mm");
            }
        }

        /// <summary>
        /// Any manual width change turns off automatic column filling in the settings.
        /// </summary>
        void IGrid1_ColDividerDoubleClick(object sender, EvteRio.Windows.iGridLib.iGColDividerDoubleClickEventArgs e)
        {
            mobjProperties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Dragging a column width follows the same rule as double-clicking a divider.
        /// </summary>
        private void IGrid1_ColWidthChanging(object sender, EvteRio.Windows.iGridLib.iGColWidthEventArgs e)
        {
            mobjProperties.ColumnsAutoFill = false;
        }

        /// <summary>
        /// Compares two cell values according to the column's declared value type; a type outside
        /// the four handled cases leaves e.Result unset. The sort direction used for blank values
        /// is read from this column's entry in the grid's SortObject.
        /// </summary>
        private void IGrid1_CustomSort(object sender, EvteRio.Windows.iGridLib.iGCustomSortEventArgs e)
        {
            var colKey = CustomIGrid1.Cols[e.ColIndex].Key;
            var tmpSortObj = CustomIGrid1.SortObject;
            ColumnValueType colValType = TradeStationAvailableColumns.Instance.GetColumnInfo(colKey).ValueType;

            switch (colValType)
            {
                // Empty values sort before non-empty ones, and true sorts after false. For
                // example, empty against false gives -1, and true against false gives 1.
                case ColumnValueType.CheckboxValue:  //Bool
                    var tmpVal1 = Common.ConversionUtils.ToString(e.Value1);
                    var tmpVal2 = Common.ConversionUtils.ToString(e.Value2);
                    if (string.IsNullOrEmpty(tmpVal1) && string.IsNullOrEmpty(tmpVal2))
                    {
                        e.Result = 0;
                        return;
                    }

                    if (string.IsNullOrEmpty(tmpVal1))
                    {
                        e.Result = -1;
                        return;
                    }

                    if (string.IsNullOrEmpty(tmpVal2))
                    {
                        e.Result = 1;
                        return;
                    }

                    bool tmpVal1Bool = Common.ConversionUtils.ToBoolean(tmpVal1);
                    bool tmpVal2Bool = Common.ConversionUtils.ToBoolean(tmpVal2);
                    e.Result = (tmpVal1Bool != tmpVal2Bool) ? (tmpVal1Bool ? 1 : -1) : 0;

                    return;
                // Minus signs are removed before parsing, so values compare by size alone: -5 and
                // 3 become 5 and 3 and give a positive result. Values that are not numeric become
                // Double.MaxValue when ascending and Double.MinValue when descending.
                case ColumnValueType.NumberValue: //Number

                    var tmpVal1Str = Common.ConversionUtils.ToString(e.Value1);
                    var tmpVal2Str = Common.ConversionUtils.ToString(e.Value2);

                    tmpVal1Str = tmpVal1Str.Replace(GlobalConstants.MinusString, "");
                    tmpVal2Str = tmpVal2Str.Replace(GlobalConstants.MinusString, "");

                    double tmpStr1 = 0.0;
                    double tmpStr2 = 0.0;
                    if (tmpSortObj[tmpSortObj.IndexOf(e.ColIndex)].SortOrder == EvteRio.Windows.iGridLib.iGSortOrder.Ascending)
                    {
                        tmpStr1 = !Common.ConversionUtils.IsNumeric(tmpVal1Str) ? Double.MaxValue : Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(tmpVal1Str);
                        tmpStr2 = !Common.ConversionUtils.IsNumeric(tmpVal2Str) ? Double.MaxValue : Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(tmpVal2Str);
                    }
                    else
                    {
                        tmpStr1 = !Common.ConversionUtils.IsNumeric(tmpVal1Str) ? Double.MinValue : Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(tmpVal1Str);
                        tmpStr2 = !Common.ConversionUtils.IsNumeric(tmpVal2Str) ? Double.MinValue : Common.ConversionUtils.ToDouble_WithHandlingSpecificValues(tmpVal2Str);
                    }
                    e.Result = tmpStr1.CompareTo(tmpStr2);
                    return;
                // A blank or whitespace-only value against a non-blank one gives 1 when ascending
                // and -1 when descending. Two blanks are equal, and two non-blank strings are
                // compared with string.Compare.
                case ColumnValueType.StringValue: //String
                    if (tmpSortObj[tmpSortObj.IndexOf(e.ColIndex)].SortOrder == EvteRio.Windows.iGridLib.iGSortOrder.Ascending)
                    {
                        if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "")
                        {
                            if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == "")
                            {
                                e.Result = 0;
                                return;
                            }
                        }

                        if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "")
                        {
                            e.Result = 1;
                            return;
                        }

                        if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == "")
                        {
                            e.Result = -1;
                            return;
                        }

                        e.Result = string.Compare(Common.ConversionUtils.ToString(e.Value1), Common.ConversionUtils.ToString(e.Value2));
                    }
                    else
                    {
                        if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "")
                        {
                            if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == "")
                            {
                                e.Result = 0;
                                return;
                            }
                        }

                        if (e.Value1 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value1)) == "")
                        {
                            e.Result = -1;
                            return;
                        }

                        if (e.Value2 == null || Microsoft.VisualBasic.Strings.Trim(Common.ConversionUtils.ToString(e.Value2)) == "")
                        {
                            e.Result = 1;
                            return;
                        }

                        e.Result = string.Compare(Common.ConversionUtils.ToString(e.Value1), Common.ConversionUtils.ToString(e.Value2));
                    }
                    return;
                // An empty or NA value against a real date gives 1 when ascending and -1 when
                // descending. Otherwise both strings are parsed and compared as DateTime.
                case ColumnValueType.DatetimeValue:
                    if (tmpSortObj[tmpSortObj.IndexOf(e.ColIndex)].SortOrder == EvteRio.Windows.iGridLib.iGSortOrder.Ascending)
                        {
                            var tmpTime1 = new DateTime();
                            var tmpTime2 = new DateTime();
                            var tmpDateStr1 = Common.ConversionUtils.ToString(e.Value1);
                            var tmpDateStr2 = Common.ConversionUtils.ToString(e.Value2);
                            if ((string.IsNullOrEmpty(tmpDateStr1) || tmpDateStr1 == "NA") && (string.IsNullOrEmpty(tmpDateStr2) || tmpDateStr2 == "NA"))
                            {
                                e.Result = 0;
                                return;
                            }

                            if (string.IsNullOrEmpty(tmpDateStr1) || tmpDateStr1 == "NA")
                            {
                                e.Result = 1;
                                return;
                            }

                            if (string.IsNullOrEmpty(tmpDateStr2) || tmpDateStr2 == "NA")
                            {
                                e.Result = -1;
                                return;
                            }

                            tmpTime1 = Common.ConversionUtils.ParseDateTime(tmpDateStr1);
                            tmpTime2 = Common.ConversionUtils.ParseDateTime(tmpDateStr2);
                            e.Result = DateTime.Compare(tmpTime1, tmpTime2);
                            return;
                        }
                        else
                        {
                            var tmpTime1 = new DateTime();
                            var tmpTime2 = new DateTime();
                            var tmpDateStr1 = Common.ConversionUtils.ToString(e.Value1);
                            var tmpDateStr2 = Common.ConversionUtils.ToString(e.Value2);
                            if ((string.IsNullOrEmpty(tmpDateStr1) || tmpDateStr1 == "NA") && (string.IsNullOrEmpty(tmpDateStr2) || tmpDateStr2 == "NA"))
                            {
                                e.Result = 0;
                                return;
                            }

                            if ((string.IsNullOrEmpty(tmpDateStr1) || tmpDateStr1 == "NA"))
                            {
                                e.Result = -1;
                                return;
                            }

                            if ((string.IsNullOrEmpty(tmpDateStr2) || tmpDateStr2 == "NA"))
                            {
                                e.Result = 1;
                                return;
                            }

                            tmpTime1 = Common.ConversionUtils.ParseDateTime(tmpDateStr1);
                            tmpTime2 = Common.ConversionUtils.ParseDateTime(tmpDateStr2);
                            e.Result = DateTime.Compare(tmpTime1, tmpTime2);
                            return;
                        }
            }
        }

		/// <summary>
		/// Double-clicking any cell outside the Sell button column starts an order for that row. A
		/// long position gets a sell order, and any other direction gets a buy-to-cover order. Rows
		/// with unknown company info or no position do nothing.
		/// </summary>
		private void IGrid1_CellDoubleClick(object sender, EvteRio.Windows.iGridLib.iGCellDoubleClickEventArgs e)
        {
            var tmpCell = CustomIGrid1.Cells[e.RowIndex, e.ColIndex];
            if (tmpCell == null)
            {
                return;
            }

            if ((tmpCell.ColKey == TradeStationAvailableColumns.COL_KEY_INFO))
            {
                return;
            }

            string symbol = tmpCell.Row.Key;

            if (MarketsInfoService.Instance.GetCompanyInfo(symbol) == null)
            {
                return;
            }

            var tmpPosition = GetPositionInfo(symbol);

            if (tmpPosition == null)
                return;

            if (tmpPosition.LongShort == TradeStationLongShort.Long)
            {
                SellPosition(tmpPosition);
            }
            else
            {
                BuyToCoverAPoisition(tmpPosition);
            }
        }

        /// <summary>
        /// Rows are loaded only once the form loads. After the refill, the summary visibility is
        /// aligned with the stored setting and its properties are applied.
        /// </summary>
        private void TradeStationMyPortfolioScreen_Load(object sender, System.EventArgs e)
        {
            FillPositions();

            if (mobjProperties.ShowColumnsSummary != mnuContextMenuSymbol_ColumnsSummary.Checked)
            {
                CustomGridContainerControl.ChangeColumnsSummaryVisibility();
            }

            CustomGridContainerControl.ColumnsSummary.Properties = mobjProperties.ColumnsSummaryProperties;
        }

		/// <summary>
		/// Handles Closing by unregistering from the service and clearing the singleton, so the
		/// next Instance call creates a new screen.
		/// </summary>
		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs cancelEventArgs)
		{
			TradeStationService.Instance.UnRegisterBuyAndSellScreen(this);
			_Instance = null;
		}

        /// <summary>
        /// Stores the current settings as the defaults read by the next new screen, and marks them
        /// as needing serialization.
        /// </summary>
        void TradeStationMyPortfolioScreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            clsProperties x = GetProperties();
            TickerChartLive_Properties.clsPropertiesReadWrite.WriteDefaultProperties(ref x);
            mobjProperties.SetNeedSerializeDefaultProperties(true);
        }

        /// <summary>
        /// Clicking a summary cell opens the properties dialog on the Counter tab at that row and
        /// column.
        /// </summary>
        void ColumnsSummaryCellSettings_Click(int rowIndex, string colKey)
        {
            OpenPropertiesScreen("Counter", rowIndex, colKey);
        }

        /// <summary>
        /// The container only reports that visibility changed, so the menu check is flipped to keep
        /// step. It stays correct only while the check starts in the same state as the container.
        /// </summary>
        void CustomGridContainerColumnsSummaryVisibilityChanged()
        {
            mnuContextMenuSymbol_ColumnsSummary.Checked = !mnuContextMenuSymbol_ColumnsSummary.Checked;
        }

        #region "TradeStationService IHandlers"
        /// <summary>
        /// Called by the service after accounts reload. The account name is revalidated first. A
        /// full rebuild follows if the set of shown symbols changed; otherwise values are updated
        /// in place.
        /// </summary>
        public void AccountsRefreshed()
        {
            mobjProperties.AccountName = TradeStationService.Instance.InValidateAccountName(mobjProperties.AccountName);

            if (NeedHardRefreshForPortfolios())
            {
                FillPositions();
            }
            else
            {
                UpdatePortfolios();
            }
        }

        /// <summary>
        /// A position passes when its symbol has company info and, if a symbol filter is set,
        /// matches that filter. companyInfo is returned through the out parameter and is null when
        /// the lookup fails.
        /// </summary>
        private bool IsPassedFilter(TradeStationPositionInfo tmpPosition, out CompanyRowInfo companyInfo)
        {
            companyInfo = MarketsInfoService.Instance.GetCompanyInfo(tmpPosition.Symbol);
            if (companyInfo == null)
            {
                return false;
            }
            //Filter per symbol
            if (!string.IsNullOrEmpty(mstrCurrentlySelectedCompany))
            {
                if (mstrCurrentlySelectedCompany != companyInfo.Symbol)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true when the position list is null, when the row count differs from the number
        /// of passing symbols, or when any row key is missing from that set. Example: rows A and B
        /// with positions A and C give equal counts of 2, but B is missing, so the result is true.
        /// </summary>
        private bool NeedHardRefreshForPortfolios()
        {
            List<TradeStationPositionInfo> lstPositions = TradeStationService.Instance.Accounts.GetSortedPositions(mobjProperties.AccountName);
            if (lstPositions == null)
            {
                return true;
            }

            // A set is used, so several positions with the same symbol count once.
            HashSet<string> lstPositionsSymbols = new HashSet<string>();

            foreach (TradeStationPositionInfo position in lstPositions)
            {
                CompanyRowInfo companyInfo;
                if (IsPassedFilter(position, out companyInfo))
                {
                    lstPositionsSymbols.Add(companyInfo.Symbol);
                }
            }

            if (CustomIGrid1.Rows.Count != lstPositionsSymbols.Count)
            {
                return true;
            }

            foreach (EvteRio.Windows.iGridLib.iGRow row in CustomIGrid1.Rows)
            {
                if (!lstPositionsSymbols.Contains(row.Key))
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// The following handlers belong to the service callback contract; this screen takes no
        /// action for them.
        /// </summary>
        public void AvailableExchangesChanged()
        {

        }

        public void CloseScreen()
        {
        }

        public void ConfirmationOrderStateChanged()
        {
        }

        public void PropertiesChanged(TradeStationBuySellProperties updatedProperties)
        {
        }
        #endregion

        #region "IScreen MyPortfolio Members"
        /// <summary>
        /// Returns the key of the grid's current row, or null when there are no rows.
        /// </summary>
        public string GetCompanySymbol()
        {
            if (CustomIGrid1.Rows.Count < 1)
            {
                return null;
            }
            return CustomIGrid1.Rows[CustomIGrid1.CurRowIndex].Key;
        }

        /// <summary>
        /// Returns the symbols of all selected rows in SelectedRows order; the list is empty when
        /// nothing is selected.
        /// </summary>
        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            var symbols = new System.Collections.Generic.List<string>();
            foreach (EvteRio.Windows.iGridLib.iGRow row in CustomIGrid1.SelectedRows)
                symbols.Add(row.Key);
            return symbols;
        }

        public string GetWatchListID()
        {
            return null;
        }

        public CustomGrid GetGrid()
        {
            return CustomIGrid1;
        }

        public void SelectWatchlist(string watchlistID)
        {

        }

        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.NoColor;
        }
        public string GetCompanyPrice()
        {
            return null;
        }

        public void PrintScreen()
        {
            PrintWindow();
        }

        /// <summary>
        /// Prints the grid stretched over all pages; PrintPreviewWindow uses the same style.
        /// </summary>
        public override void PrintWindow()
        {
            printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.StretchAllPages;
            printManager.Print(CustomIGrid1);
        }

        public void PrintPreviewScreen()
        {
            PrintPreviewWindow();
        }

        public override void PrintPreviewWindow()
        {
            printManager.PrintingStyle = EvteRio.Windows.iGridLib.Printing.iGPrintingStyle.StretchAllPages;
            printManager.PrintPreview(CustomIGrid1);
        }

        public void UpdateAutoLinkScreen(string symbol)
        {

        }

        /// <summary>
        /// Hands the reset entirely to the grid container.
        /// </summary>
        public void Reset()
        {
            CustomGridContainerControl.Reset();
        }

        public void OnMarketOpenReset(string marketAbrv)
        {

        }

        public void NotesUpdated(string symbol)
        {

        }

        /// <summary>
        /// Returns the first selected row's symbol, or null when the grid is empty or nothing is
        /// selected.
        /// </summary>
        public string GetActiveSymbol()
        {
            if (CustomIGrid1.Rows.Count == 0)
                return null;

            if (CustomIGrid1.SelectedRows.Count == 0)
                return null;

            return CustomIGrid1.SelectedRows[0].Key;
        }
        #endregion

        #region "Service Methods"
        /// <summary>
        /// Checks authorization for buying and selling in the broker's authorized market and shows
        /// the reason when it is denied. It then builds an order from the position and opens the
        /// buy/sell screen for the current account. A null order stops without a message.
        /// </summary>
        private void SellPosition(TradeStationPositionInfo positionInfo)
        {
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuySellStock, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuySellStock, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}

			TradeStationOrderInfo objOrder = TradeStationService.Instance.CreateNewOrderFromPosition(positionInfo);

            if (objOrder == null)
                return;

            TradeStationService.Instance.OpenBuySellScreen(this, mobjProperties.AccountName, objOrder);

		}

        /// <summary>
        /// Same flow as SellPosition, but it checks the buy-to-cover feature and builds a
        /// buy-to-cover order.
        /// </summary>
        private void BuyToCoverAPoisition(TradeStationPositionInfo positionInfo)
        {
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuyToCover, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuyToCover, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}

			TradeStationOrderInfo objOrder = TradeStationService.Instance.CreateBuyToCoverOrderFromPosition(positionInfo);

            if (objOrder == null)
                return;

            TradeStationService.Instance.OpenBuySellScreen(this, mobjProperties.AccountName, objOrder);
        }
        #endregion

        #region "Utils"
        /// <summary>
        /// Leaves multi-select close mode. It ends any grid action, hides the check column by
        /// setting its width to 0, re-enables the toolbar, hides the options bar and drops the
        /// check column from the sort keys. The filter note bar is shown only while a symbol filter
        /// is set.
        /// </summary>
        private void ResetNotBarState()
        {
            CustomIGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.Escape);
            CustomIGrid1.Cols[TradeStationAvailableColumns.COL_KEY_BLANK].Width = 0;
            ctrlFlatToolbarPanel.Enabled = true;
            ctrlFilterNoteBarWithOptions.Visible = false;

            if ((_GridSorter.SortGrid.SortObject.Contains(TradeStationAvailableColumns.COL_KEY_BLANK)))
                _GridSorter.SortGrid.SortObject.RemoveAt(_GridSorter.SortGrid.SortObject.IndexOf(TradeStationAvailableColumns.COL_KEY_BLANK));

            ctrlFilterNotesBar.Visible = !string.IsNullOrEmpty(mstrCurrentlySelectedCompany);
        }

        #region "Flat Toolbar"
        /// <summary>
        /// Adds, in order, the account dropdown, a separator, the close-positions menu, another
        /// separator, the refresh item and the symbol search box. Each takes right-to-left layout
        /// when the Arabic flag is set.
        /// </summary>
        private void InitFlatToolbar()
        {
            ctrlFlatToolbarPanel.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;

            mnuFlatToolbarSymbol_Account = new FlatAutoHideToolbarItem();
            mnuFlatToolbarSymbol_Account.ItemText = "";
            mnuFlatToolbarSymbol_Account.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mnuFlatToolbarSymbol_Account.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            mnuFlatToolbarSymbol_Account.ItemImage = ObtaRia.Main.CurrentTheme.AutoHideToolbar_MarketWatch_Market_Image;
            if (Common.GlobalFlags.IsArabic)
            {
                mnuFlatToolbarSymbol_Account.RightToLeft = RightToLeft.Yes;
            }
            ctrlFlatToolbarPanel.Controls.Add(mnuFlatToolbarSymbol_Account);

            mnuFlatToolbarSymbol_Accounts_Seperator = new FlatAutoHideToolbarSeprator();
            ctrlFlatToolbarPanel.Controls.Add(mnuFlatToolbarSymbol_Accounts_Seperator);

            mnuFlatToolbarSymbol_Delete = new FlatAutoHideToolbarItem();
            mnuFlatToolbarSymbol_Delete.ItemText = TcTextTranslation.ArabizingFormText("Close positions", 64);
            mnuFlatToolbarSymbol_Delete.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mnuFlatToolbarSymbol_Delete.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            mnuFlatToolbarSymbol_Delete.ItemImage = ObtaRia.Main.CurrentTheme.DeleteImage;
            if (Common.GlobalFlags.IsArabic)
            {
                mnuFlatToolbarSymbol_Delete.RightToLeft = RightToLeft.Yes;
            }
            ctrlFlatToolbarPanel.Controls.Add(mnuFlatToolbarSymbol_Delete);

            mnuFlatToolbarSymbol_Delete_Seperator = new FlatAutoHideToolbarSeprator();
            ctrlFlatToolbarPanel.Controls.Add(mnuFlatToolbarSymbol_Delete_Seperator);

            mnuFlatToolbarSymbol_Refresh = new FlatAutoHideToolbarItem();
            mnuFlatToolbarSymbol_Refresh.ItemText = TcTextTranslation.ArabizingFormText("Refresh");
            mnuFlatToolbarSymbol_Refresh.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mnuFlatToolbarSymbol_Refresh.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            mnuFlatToolbarSymbol_Refresh.ItemImage = ObtaRia.Main.CurrentTheme.AlertsCenter_Refresh;
            mnuFlatToolbarSymbol_Refresh.Click += RefreshClicked;
            mnuFlatToolbarSymbol_Refresh.RightToLeft = Common.GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            ctrlFlatToolbarPanel.Controls.Add(mnuFlatToolbarSymbol_Refresh);

            // Picking a company here sets the symbol filter, and the clear request removes it;
            // both refill the grid.
            ctrlDeletingSearchField = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.None);
            if (Common.GlobalFlags.IsArabic)
            {
                ctrlDeletingSearchField.RightToLeft = RightToLeft.Yes;
            }
            ctrlDeletingSearchField.Width = 290;
            ctrlDeletingSearchField.DefaultText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Type account number", 46);
            ctrlDeletingSearchField.ItemSelected += AutoComplete_ItemSelected;
            ctrlDeletingSearchField.ClearRequested += AutoComplete_ClearRequested;
            ctrlFlatToolbarPanel.Controls.Add(ctrlDeletingSearchField);
        }

        /// <summary>
        /// Builds the close menu: all positions, then long and short, then selected, with
        /// separators between the groups. The menu is cleared first, so calling this again does not
        /// duplicate items.
        /// </summary>
        void FillDeleteToolBarItems()
        {
            mnuFlatToolbarSymbol_Delete.MenuItems.Clear();

            FlatToolbarSubItem tmpDeleteAllPositionsSubItem = new FlatToolbarSubItem();
            tmpDeleteAllPositionsSubItem.RightToLeft = mnuFlatToolbarSymbol_Delete.RightToLeft;
            tmpDeleteAllPositionsSubItem.ItemText = TcTextTranslation.ArabizingFormText("Close all positions", 65);
            tmpDeleteAllPositionsSubItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            tmpDeleteAllPositionsSubItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            tmpDeleteAllPositionsSubItem.ItemImage = null;
            tmpDeleteAllPositionsSubItem.Click += CloseAllPositions_Clicked;
            mnuFlatToolbarSymbol_Delete.MenuItems.Add(tmpDeleteAllPositionsSubItem);

            mnuFlatToolbarSymbol_Delete.AddSeparator();

            FlatToolbarSubItem tmpDeleteLongPositionsSubItem = new FlatToolbarSubItem();
            tmpDeleteLongPositionsSubItem.RightToLeft = mnuFlatToolbarSymbol_Delete.RightToLeft;
            tmpDeleteLongPositionsSubItem.ItemText = TcTextTranslation.ArabizingFormText("Close Long positions", 67);
            tmpDeleteLongPositionsSubItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            tmpDeleteLongPositionsSubItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            tmpDeleteLongPositionsSubItem.ItemImage = null;
            tmpDeleteLongPositionsSubItem.Click += CloseLongPositionsClicked;
            mnuFlatToolbarSymbol_Delete.MenuItems.Add(tmpDeleteLongPositionsSubItem);

            FlatToolbarSubItem tmpDeleteShortrPositionsSubItem = new FlatToolbarSubItem();
            tmpDeleteShortrPositionsSubItem.RightToLeft = mnuFlatToolbarSymbol_Delete.RightToLeft;
            tmpDeleteShortrPositionsSubItem.ItemText = TcTextTranslation.ArabizingFormText("Close Short positions", 66);
            tmpDeleteShortrPositionsSubItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            tmpDeleteShortrPositionsSubItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            tmpDeleteShortrPositionsSubItem.ItemImage = null;
            tmpDeleteShortrPositionsSubItem.Click += CloseShortPositionsClicked;
            mnuFlatToolbarSymbol_Delete.MenuItems.Add(tmpDeleteShortrPositionsSubItem);

            mnuFlatToolbarSymbol_Delete.AddSeparator();

            FlatToolbarSubItem tmpDeleteSelectedPositionsSubItem = new FlatToolbarSubItem();
            tmpDeleteSelectedPositionsSubItem.RightToLeft = mnuFlatToolbarSymbol_Delete.RightToLeft;
            tmpDeleteSelectedPositionsSubItem.ItemText = TcTextTranslation.ArabizingFormText("Close selected positions", 68);
            tmpDeleteSelectedPositionsSubItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            tmpDeleteSelectedPositionsSubItem.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            tmpDeleteSelectedPositionsSubItem.ItemImage = null;
            tmpDeleteSelectedPositionsSubItem.Click += CloseSelectedPositions_Clicked;
            mnuFlatToolbarSymbol_Delete.MenuItems.Add(tmpDeleteSelectedPositionsSubItem);
        }

        /// <summary>
        /// After the closing-position authorization check, enters multi-select close mode. Every
        /// row's check cell is disabled and unchecked, and the check column is widened to 40, which
        /// makes IsColumnsSummaryOpen true. The toolbar is then disabled and the options bar
        /// replaces the filter bar. An empty grid shows an error and stays in normal mode. Any
        /// exception is logged and the grid action ended.
        /// </summary>
        private void CloseSelectedPositions_Clicked(object sender, EventArgs e)
        {
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingClosingPosition, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingClosingPosition, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}

			ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioCloseSelectedPositions);
            try
            {
                CustomIGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.Escape);

                if (CustomIGrid1.Rows.Count < 1)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Please select at least one position", 69)), this);
                    return;
                }

                foreach (EvteRio.Windows.iGridLib.iGRow row in CustomIGrid1.Rows)
                {
                    row.Cells[TradeStationAvailableColumns.COL_KEY_BLANK].Enabled = EvteRio.Windows.iGridLib.iGBool.False;
                    row.Cells[TradeStationAvailableColumns.COL_KEY_BLANK].Value = false;
                }

                CustomIGrid1.Cols[TradeStationAvailableColumns.COL_KEY_BLANK].Width = 40;
                ctrlFlatToolbarPanel.Enabled = false;

                ctrlFilterNoteBarWithOptions.Visible = true;
                ctrlFilterNotesBar.Visible = false;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                CustomIGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.Escape);
            }
        }

        /// <summary>
        /// After the authorization check, closes every position shown in the grid through
        /// ClosePositions with no direction filter.
        /// </summary>
        private void CloseAllPositions_Clicked(object sender, EventArgs e)
        {
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingClosingPosition, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingClosingPosition, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}

			ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioCloseAllPositions);
            try
            {
                CustomIGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.Escape);

                ClosePositions();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                CustomIGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.Escape);
            }
        }

        /// <summary>
        /// Same as closing all, limited to short positions.
        /// </summary>
        private void CloseShortPositionsClicked(object sender, EventArgs e)
        {
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingClosingPosition, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingClosingPosition, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}
            ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioCloseShortPositions);
            try
            {
                CustomIGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.Escape);

                ClosePositions(TradeStationLongShort.Short);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                CustomIGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.Escape);
            }
        }

        /// <summary>
        /// Same as closing all, limited to long positions.
        /// </summary>
        private void CloseLongPositionsClicked(object sender, EventArgs e)
        {
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingClosingPosition, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingClosingPosition, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}
			ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioCloseLongPositions);
            try
            {
                CustomIGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.Escape);

                ClosePositions(TradeStationLongShort.Long);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                CustomIGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.Escape);
            }
        }

        /// <summary>
        /// Builds the list from the grid rows, so only positions that pass the current symbol
        /// filter are included. A null direction keeps every position; otherwise positions of the
        /// other direction are skipped.
        /// </summary>
        private void ClosePositions(TradeStationLongShort? longShort = null)
        {
            List<TradeStationPositionInfo> lstPositionsToClose = new List<TradeStationPositionInfo>();
            foreach (EvteRio.Windows.iGridLib.iGRow objRow in CustomIGrid1.Rows)
            {
                var companySymbol = objRow.Key;
                if (string.IsNullOrEmpty(companySymbol))
                    return;

                var position = GetPositionInfo(companySymbol);
                if (position == null)
                {
                    return;
                }
                
                if (longShort != null && position.LongShort != longShort)
                {
                    continue;
                }

                lstPositionsToClose.Add(position);
            }

            CloseServeralPositions(lstPositionsToClose);
        }

        /// <summary>
        /// Shows an error for an empty list. Otherwise it asks for confirmation with the count
        /// filled in, so three positions give a question about 3 positions. It then runs the modal
        /// close dialog and refills the grid, which also leaves multi-select mode.
        /// </summary>
        private void CloseServeralPositions(List<TradeStationPositionInfo> lstPositionsToClose)
        {
            if (lstPositionsToClose.Count == 0)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", TcTextTranslation.ArabizingFormText("Please select at least one position", 69)), this);

                return;
            }

            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Close Positions", 0), "", String.Format(TcTextTranslation.ArabizingFormText("Are you sure to close {0} positions ?", 71), lstPositionsToClose.Count)), this) != DialogResult.Yes)
            {
                return;
            }

            (new TradeStationCloseSeveralPositionsDialog(lstPositionsToClose)).ShowDialog();
            FillPositions();
        }

        void AutoComplete_ItemSelected(CompanyRowInfo company)
        {
            mstrCurrentlySelectedCompany = company.Symbol;
            FillPositions();
        }

        void AutoComplete_ClearRequested()
        {
            mstrCurrentlySelectedCompany = null;
            FillPositions();
        }

        /// <summary>
        /// Revalidates the account name, then reloads accounts and positions in the background.
        /// </summary>
        void RefreshClicked(object sender, System.EventArgs e)
        {
            mobjProperties.AccountName = TradeStationService.Instance.InValidateAccountName(mobjProperties.AccountName);
            RefreshAccountsAndPositionsOnNewThread();
        }

        /// <summary>
        /// Shows the loading image and starts the refresh on a thread-pool thread through the
        /// delegate's BeginInvoke, passing Refresh_CallBack as its argument. If starting fails, the
        /// error is logged and the loading image is hidden at once.
        /// </summary>
        void RefreshAccountsAndPositionsOnNewThread()
        {
            try
            {
                ctrlCustomLoadingPanel.ShowLoadingImage();

                RefreshDelegate dlgRefresh = RefreshTradeStationAccountsAndPositions;
                dlgRefresh.BeginInvoke(Refresh_CallBack, null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                ctrlCustomLoadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// Runs off the UI thread. It asks the service to refresh accounts, then posts the callback
        /// with the response to the main form's thread, because the callback touches controls.
        /// </summary>
        void RefreshTradeStationAccountsAndPositions(DelegateCallBack callBack)
        {
            TradeStationResponse response = TradeStationService.Instance.RefreshAccounts(true);
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { response });
        }

        /// <summary>
        /// Shows the service's error message when the refresh fails. The loading image is hidden in
        /// every case through finally.
        /// </summary>
        void Refresh_CallBack(TradeStationResponse response)
        {
            try
            {
                if (!response.IsSuccess)
                {
                    TradeStationService.Instance.ShowErrorMessage(this, response);
                }
            }
            finally
            {
                ctrlCustomLoadingPanel.HideLoadingImage();
            }
        }

        #endregion

        #region "Context Menus"
        /// <summary>
        /// Builds the header menu: autofit and edit columns, then freeze and grid colors, then
        /// remove column, with separators between the groups.
        /// </summary>
        private void BuildContextMenuColumn()
        {
            mnuContextMenuColumn = new InternalFlatContextMenu();
            mnuContextMenuColumn.Opening += ContextMenuColumn_Opening;

            #region "Column Specific Menu Items"
            mnuContextMenuRowSeperator3 = mnuContextMenuColumn.AddSeparator();

            mnuContextMenuColumn_ColumnsAutoSize = mnuContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Autofit Columns Width", 66), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_ColumnsAutoResize, null, new System.EventHandler(ColumnsAutoReSize_Click));
            mnuContextMenuColumn_EditColumns = mnuContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TickerChartLive.Services.ScreensLocationsRemaper.Instance.GetLocation(ScreensController.ColumnsPropertiesScreenLocationXml), 35), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, new System.EventHandler(EditColumns_Click));

			mnuContextMenuRowSeperator1 = mnuContextMenuColumn.AddSeparator();
			mnuContextMenuColumn_FreezeUnfreezeColumn = mnuContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Freeze Column", 37), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_FreezeColumnImage, null, new System.EventHandler(FreezeColumnItem_Click));
			mnuContextMenuColumn_Colors = mnuContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Grid Colors", 60), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, new System.EventHandler(GridColorsItem_Click));

			mnuContextMenuRowSeperator2 = mnuContextMenuColumn.AddSeparator();
			mnuContextMenuColumn_MarketWatch_RemoveCompany = mnuContextMenuColumn.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Remove Column", 82), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_DeleteCompanyImage, null, new System.EventHandler(RemoveColumnItem_Click));
            #endregion
        }

        /// <summary>
        /// Cancels the menu when the current column index is out of range or multi-select mode is
        /// on. The remove item and its separator are hidden for the info column, so that column
        /// cannot be removed from here.
        /// </summary>
        private void ContextMenuColumn_Opening(object sender, CancelEventArgs e)
        {
            if (CustomIGrid1.CurColIndex >= CustomIGrid1.Cols.Count)
            {
                e.Cancel = true;
                return;
            }

            if (IsColumnsSummaryOpen)
            {
                e.Cancel = true;
                return;
            }

            string tmpColKey = CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Key;
            if (tmpColKey == null)
            {
                e.Cancel = true;
            }

            mnuContextMenuRowSeperator2.Visible = true;
            mnuContextMenuColumn_MarketWatch_RemoveCompany.Visible = true;
            if (tmpColKey == TradeStationAvailableColumns.COL_KEY_INFO)
            {
                mnuContextMenuRowSeperator2.Visible = false;
                mnuContextMenuColumn_MarketWatch_RemoveCompany.Visible = false;
            }
        }

        private void ColumnsAutoReSize_Click(object sender, EventArgs e)
        {
            CustomIGrid1.Cols.AutoWidth();
        }

        /// <summary>
        /// Freezes every column up to and including the one under the mouse. A column at order 3
        /// sets the frozen count to 4, which includes the blank and info columns at orders 0 and 1.
        /// </summary>
        private void FreezeColumnItem_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.MarketWatchFreezeColumn);
            EvteRio.Windows.iGridLib.Collections.iGCol objCol = GetContextMenuColumn();
            if (objCol == null)
            {
                return;
            }
            mobjProperties.FreezeColumnIndex = objCol.Order + 1;
            CustomIGrid1.FrozenArea.ColCount = mobjProperties.FreezeColumnIndex;
        }

        /// <summary>
        /// Finds the column under the stored mouse location. A body cell hit is checked after the
        /// header hit and replaces it. Returns null when neither hits or the key is no longer in
        /// the grid.
        /// </summary>
        private EvteRio.Windows.iGridLib.Collections.iGCol GetContextMenuColumn()
        {
            System.Drawing.Point tmpPoint = new System.Drawing.Point(CustomIGrid1.MouseLocation.X, CustomIGrid1.MouseLocation.Y);

            string tmpColKey = null;
            if (CustomIGrid1.Header.Cells.FromPoint(tmpPoint.X, tmpPoint.Y) != null)
            {
                tmpColKey = CustomIGrid1.Header.Cells.FromPoint(tmpPoint.X, tmpPoint.Y).ColKey;
            }
            if (CustomIGrid1.Cells.FromPoint(tmpPoint.X, tmpPoint.Y) != null)
            {
                tmpColKey = CustomIGrid1.Cells.FromPoint(tmpPoint.X, tmpPoint.Y).ColKey;
            }
            if (tmpColKey == null)
            {
                return null;
            }
            if (CustomIGrid1.Cols.KeyExists(tmpColKey))
            {
                return CustomIGrid1.Cols[tmpColKey];
            }

            return null;
        }

        /// <summary>
        /// Hides the current column instead of deleting it, and resets the frozen column count to
        /// 0.
        /// </summary>
        private void RemoveColumnItem_Click(object sender, EventArgs e)
        {
            if (CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Key == null)
            {
                return;
            }

            CustomIGrid1.Cols[CustomIGrid1.CurColIndex].Visible = false;
            mobjProperties.FreezeColumnIndex = 0;
            CustomIGrid1.FrozenArea.ColCount = mobjProperties.FreezeColumnIndex;
        }

        /// <summary>
        /// Builds the row menu and sets it as the grid's context menu. It holds the company name,
        /// the trade actions (sell, add stop, buy to cover, close, reverse), then open-in-screen,
        /// edit columns, export, grid colors, the Counter summary toggle and properties.
        /// </summary>
        private void BuildContextMenuSymbol()
        {
            mnuContextMenuSymbol = new ContextMenuSymbolControl((int)FlatContextMenu.eMenuHeaderHeight.Medium, this);
            mnuContextMenuSymbol.Opening += ContextMenuSymbol_Opening;
            CustomIGrid1.ContextMenuStrip = mnuContextMenuSymbol;

            #region "Companies Notes And Summary"
            mnuContextMenuSymbol.AddItem_CompanyNameItem();
            #endregion

            #region "Actions Related MenuItems"
            mnuContextMenuSymbol_Sell = new FlatContextMenuSubItem();
            mnuContextMenuSymbol_Sell.ItemText = TcTextTranslation.ArabizingFormText("Sell", 2);
            mnuContextMenuSymbol_Sell.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mnuContextMenuSymbol_Sell.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            mnuContextMenuSymbol_Sell.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            mnuContextMenuSymbol_Sell.ItemImage = ObtaRia.Main.CurrentTheme.TradeStation_Trade_Sell;
            mnuContextMenuSymbol_Sell.Click += ContextMenuSymbol_Sell_Click;
            // The feature type is stored on the item, and authorization is checked again in
            // SellPosition when the item is used.
            mnuContextMenuSymbol_Sell.FeatureType = FeatureType.TradingBuySellStock;
            mnuContextMenuSymbol.MenuItems.Add(mnuContextMenuSymbol_Sell);

            mnuContextMenuSymbol_AddStop = new FlatContextMenuSubItem();
            mnuContextMenuSymbol_AddStop.ItemText = TcTextTranslation.ArabizingFormText("Add stop", 17);
            mnuContextMenuSymbol_AddStop.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mnuContextMenuSymbol_AddStop.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            mnuContextMenuSymbol_AddStop.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            mnuContextMenuSymbol_AddStop.ItemImage = ObtaRia.Main.CurrentTheme.TradeStation_Trade_Stop;
            mnuContextMenuSymbol_AddStop.FeatureType = FeatureType.TradingStop;
            mnuContextMenuSymbol_AddStop.Click += ContextMenuSymbol_AddStop_Click;
            mnuContextMenuSymbol.MenuItems.Add(mnuContextMenuSymbol_AddStop);

            mnuContextMenuSymbol_BuyToCover = new FlatContextMenuSubItem();
            mnuContextMenuSymbol_BuyToCover.ItemText = TcTextTranslation.ArabizingFormText("Buy-to-cover", 39);
            mnuContextMenuSymbol_BuyToCover.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mnuContextMenuSymbol_BuyToCover.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            mnuContextMenuSymbol_BuyToCover.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            mnuContextMenuSymbol_BuyToCover.ItemImage = ObtaRia.Main.CurrentTheme.TradeStation_Trade_Buy;
            mnuContextMenuSymbol_BuyToCover.Click += ContextMenuSymbol_BuyToCover_Click;
            mnuContextMenuSymbol.MenuItems.Add(mnuContextMenuSymbol_BuyToCover);

            mnuContextMenuSymbol_Seperator1 = mnuContextMenuSymbol.AddSeparator();

            mnuContextMenuSymbol_ClosePosition = new FlatContextMenuSubItem();
            mnuContextMenuSymbol_ClosePosition.ItemText = TcTextTranslation.ArabizingFormText("Close position", 53);
            mnuContextMenuSymbol_ClosePosition.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mnuContextMenuSymbol_ClosePosition.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            mnuContextMenuSymbol_ClosePosition.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            mnuContextMenuSymbol_ClosePosition.ItemImage = ObtaRia.Main.CurrentTheme.DeleteImage;
            mnuContextMenuSymbol_ClosePosition.Click += ContextMenuSymbol_ClosePosition_Click;
            mnuContextMenuSymbol.MenuItems.Add(mnuContextMenuSymbol_ClosePosition);

            mnuContextMenuSymbol_ReversePosition = new FlatContextMenuSubItem();
            mnuContextMenuSymbol_ReversePosition.ItemText = TcTextTranslation.ArabizingFormText("Reverse position", 54);
            mnuContextMenuSymbol_ReversePosition.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            mnuContextMenuSymbol_ReversePosition.HoverTextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor_MouseEnter;
            mnuContextMenuSymbol_ReversePosition.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            mnuContextMenuSymbol_ReversePosition.ItemImage = ObtaRia.Main.CurrentTheme.TradeStation_MyPortfolio_ReversePosition;
            mnuContextMenuSymbol_ReversePosition.Click += ContextMenuSymbol_ReversePosition_Click;
            mnuContextMenuSymbol.MenuItems.Add(mnuContextMenuSymbol_ReversePosition);

            mnuContextMenuSymbol_Seperator2 = mnuContextMenuSymbol.AddSeparator();
            #endregion

            #region "General Screen Related MenuItems"
            mnuContextMenuSymbol.AddItem_OpenInScreenItem();

            mnuContextMenuSymbol_EditColumns = mnuContextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TickerChartLive.Services.ScreensLocationsRemaper.Instance.GetLocation(ScreensController.ColumnsPropertiesScreenLocationXml), 35), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_EditColumnsImage, null, new System.EventHandler(EditColumns_Click));

            mnuContextMenuSymbol_Seperator3 = mnuContextMenuSymbol.AddSeparator();

            mnuContextMenuSymbol.AddItem_ExportTo();

            mnuContextMenuSymbol_Colors = mnuContextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Grid Colors", 60), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_GridColorsImage, null, new System.EventHandler(GridColorsItem_Click));

            mnuContextMenuSymbol_Seperator4 = mnuContextMenuSymbol.AddSeparator();

            mnuContextMenuSymbol_ColumnsSummary = mnuContextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Counter"), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon, null, new System.EventHandler(ContextMenuSymbol_ColumnsSummary_Click));

            mnuContextMenuSymbol_Seperator5 = mnuContextMenuSymbol.AddSeparator();

            mnuContextMenuSymbol_Properties = mnuContextMenuSymbol.AddMenuItem(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Properties"), ObtaRia.Main.CurrentTheme.MarketWatch_ContextMenu_PropertiesImage, null, new System.EventHandler(Properties_Click));
            #endregion
        }

        /// <summary>
        /// Right-clicking the header opens the column menu instead, and in multi-select mode no
        /// menu opens. Otherwise every item toggled here is hidden, and only the general items
        /// return when the mouse is off a row or column or the grid is empty. Items not toggled
        /// here, such as close and reverse, keep their current visibility.
        /// </summary>
        private void ContextMenuSymbol_Opening(object sender, CancelEventArgs cancelEventArgs)
        {
            var tmpRowHeader = CustomIGrid1.Header.Rows;
            if (tmpRowHeader.FromY(CustomIGrid1.MouseLocation.Y) != null)
            {
                cancelEventArgs.Cancel = true;
                mnuContextMenuColumn.Show(CustomIGrid1, CustomIGrid1.MouseLocation);
                return;
            }

            if (IsColumnsSummaryOpen)
            {
                cancelEventArgs.Cancel = true;
                return;
            }

            mnuContextMenuSymbol_Sell.Visible = false;
            mnuContextMenuSymbol_AddStop.Visible = false;
            mnuContextMenuSymbol_BuyToCover.Visible = false;
            mnuContextMenuSymbol_Seperator2.Visible = false;
            mnuContextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = false;
            mnuContextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = false;
            mnuContextMenuSymbol_EditColumns.Visible = false;
            mnuContextMenuSymbol_Seperator3.Visible = false;
            mnuContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = false;
            mnuContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = false;
            mnuContextMenuSymbol_Colors.Visible = false;
            mnuContextMenuSymbol_Seperator4.Visible = false;
            mnuContextMenuSymbol_ColumnsSummary.Visible = false;
            mnuContextMenuSymbol_Seperator5.Visible = false;
            mnuContextMenuSymbol_Properties.Visible = false;

            var tmpCol = CustomIGrid1.Cols.FromX(CustomIGrid1.MouseLocation.X);
            var tmpRow = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y);

            if (tmpCol == null || tmpRow == null || ((CustomIGrid1.Rows.Count == 0)))
            {
                mnuContextMenuSymbol_EditColumns.Visible = true;
                mnuContextMenuSymbol_Colors.Visible = true;
                mnuContextMenuSymbol_Seperator4.Visible = true;
                mnuContextMenuSymbol_ColumnsSummary.Visible = true;
                mnuContextMenuSymbol_Seperator5.Visible = true;
                mnuContextMenuSymbol_Properties.Visible = true;
                return;
            }

            // A row with unknown company info or no position leaves the toggled items hidden.
            string tmpCompany = tmpRow.Key;
            if (MarketsInfoService.Instance.GetCompanyInfo(tmpCompany) == null)
            {
                return;
            }

            TradeStationPositionInfo position = GetPositionInfo(tmpCompany);
            if (position == null)
            {
                return;
            }

            mnuContextMenuSymbol_Sell.Visible = true;
            mnuContextMenuSymbol_AddStop.Visible = true;
            // Buy to cover is offered only for short positions, while sell and add stop are shown
            // for both directions.
            mnuContextMenuSymbol_BuyToCover.Visible = position.LongShort == TradeStationLongShort.Short;
            mnuContextMenuSymbol_Seperator2.Visible = true;
            mnuContextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = true;
            mnuContextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = true;
            mnuContextMenuSymbol_EditColumns.Visible = true;
            mnuContextMenuSymbol_Seperator3.Visible = true;
            mnuContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = true;
            mnuContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = true;
            mnuContextMenuSymbol_Colors.Visible = true;
            mnuContextMenuSymbol_Seperator4.Visible = true;
            mnuContextMenuSymbol_ColumnsSummary.Visible = true;
            mnuContextMenuSymbol_Seperator5.Visible = true;
            mnuContextMenuSymbol_Properties.Visible = true;

            // Over the Sell button column only the trade actions remain. This matches the menu
            // that a left click on that button opens through CellMouseDown.
            if (tmpCol.Key == TradeStationAvailableColumns.COL_KEY_INFO)
            {
                mnuContextMenuSymbol.ContextMenuSymbol_OpenScreen_Separator.Visible = false;
                mnuContextMenuSymbol_EditColumns.Visible = false;
                mnuContextMenuSymbol_Seperator3.Visible = false;
                mnuContextMenuSymbol.ContextMenuSymbol_ExportTo.Visible = false;
                mnuContextMenuSymbol.ContextMenuSymbol_ExportTo_Separator.Visible = false;
                mnuContextMenuSymbol_Colors.Visible = false;
                mnuContextMenuSymbol_Seperator4.Visible = false;
                mnuContextMenuSymbol_Properties.Visible = false;
                mnuContextMenuSymbol_Seperator5.Visible = false;
                mnuContextMenuSymbol.ContextMenuSymbol_OpenScreen.Visible = false;
                mnuContextMenuSymbol_ColumnsSummary.Visible = false;
                mnuContextMenuSymbol_Seperator2.Visible = false;
            }
        }

        /// <summary>
        /// The row comes from MouseLocation, the point where the menu was opened, not from the
        /// current selection.
        /// </summary>
        void ContextMenuSymbol_Sell_Click(System.Object sender, System.EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioSell);

            string tmpCompany = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y).Key;
            if (string.IsNullOrEmpty(tmpCompany))
                return;

            var tmpPosition = GetPositionInfo(tmpCompany);
            if (tmpPosition == null)
                return;

            SellPosition(tmpPosition);
        }

        /// <summary>
        /// Builds an order from the position and turns it into a stop market order that exits it:
        /// sell for a long position, buy to cover for any other.
        /// </summary>
        void ContextMenuSymbol_AddStop_Click(System.Object sender, System.EventArgs e)
        {
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingStop, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingStop, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}
			ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioAddStop);

            string tmpCompany = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y).Key;
            if (string.IsNullOrEmpty(tmpCompany))
                return;

            var tmpPosition = GetPositionInfo(tmpCompany);
            if (tmpPosition == null)
                return;

            TradeStationOrderInfo objOrder = TradeStationService.Instance.CreateNewOrderFromPosition(tmpPosition);
            if (objOrder == null)
                return;

            objOrder.OrderType = TradeStationOrderType.StopMarket;
            objOrder.TradeAction = tmpPosition.LongShort == TradeStationLongShort.Long ? TradeStationOrderAction.Sell : TradeStationOrderAction.BuyToCover;

            TradeStationService.Instance.OpenBuySellScreen(this, mobjProperties.AccountName, objOrder);
        }

        void ContextMenuSymbol_BuyToCover_Click(System.Object sender, System.EventArgs e)
        {
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingBuyToCover, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingBuyToCover, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}
			ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioBuyToCover);

            string tmpCompany = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y).Key;
            if (string.IsNullOrEmpty(tmpCompany))
                return;

            var tmpPosition = GetPositionInfo(tmpCompany);
            if (tmpPosition == null)
                return;

            BuyToCoverAPoisition(tmpPosition);
        }

        /// <summary>
        /// The close itself is handed to the service, with this screen as owner.
        /// </summary>
        void ContextMenuSymbol_ClosePosition_Click(System.Object sender, System.EventArgs e)
        {
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingClosingPosition, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingClosingPosition, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}
			ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioCloseSelectedPosition);

            string tmpCompany = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y).Key;
            if (string.IsNullOrEmpty(tmpCompany))
                return;

            var tmpPosition = GetPositionInfo(tmpCompany);
            if (tmpPosition == null)
                return;

            TradeStationService.Instance.ClosePosition(this, tmpPosition);
        }

        /// <summary>
        /// The reverse is handed to the service in the same way after the reverse-positions
        /// authorization check.
        /// </summary>
        void ContextMenuSymbol_ReversePosition_Click(System.Object sender, System.EventArgs e)
        {
			UnAuthorizedFeatureReason unAuthorizedFeatureReason;
			if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TradingReversePositions, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
			{
				FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.TradingReversePositions, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
				return;
			}
			ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioReversePosition);

            string tmpCompany = CustomIGrid1.Rows.FromY(CustomIGrid1.MouseLocation.Y).Key;
            if (string.IsNullOrEmpty(tmpCompany))
                return;

            var tmpPosition = GetPositionInfo(tmpCompany);
            if (tmpPosition == null)
                return;

            TradeStationService.Instance.ReversePosition(this, tmpPosition);
        }

        private void EditColumns_Click(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioSettings);
            OpenPropertiesScreen("Columns");
        }

        private void Properties_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioProperties);
            OpenPropertiesScreen();
        }

        public void GridColorsItem_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.PortfolioGridColors);
            TcAppSharedMethods.OpenGridColorsPropertiesScreen();
        }

        void ContextMenuSymbol_ColumnsSummary_Click(object sender, EventArgs e)
        {
            CustomGridContainerControl.ChangeColumnsSummaryVisibility();
        }

        /// <summary>
        /// Opens the properties dialog on a clone of the settings, so edits reach the screen only
        /// after OK. The visible column list is refreshed first so the dialog starts from the
        /// grid's current order. The Counter tab also receives the summary cell's row and column.
        /// On OK, LoadDefault applies the returned columns, colors and summary settings.
        /// </summary>
        void OpenPropertiesScreen(string selectedTab = null, int columnsSummaryCurrentRow = 0, string columnsSummaryCurrentColumn = null)
        {
            mobjProperties.VisibleColumns = GetPropertiesVisibleColumns();

            var tmpdlg = new TickerChartLive.Views.Dialogs.Trading.TradeStation.Properties_Window.TradeStationMyPortfolioPropertiesDialog((TradeStationMyPortfolioProperties)(TickerChartLive_Properties.clsPropertiesReadWrite.CloneProperties(mobjProperties)));

            if (!string.IsNullOrEmpty(selectedTab))
            {
                tmpdlg.CurrentTab = selectedTab;

                if (selectedTab == "Counter")
                {
                    tmpdlg.ColumnsSummaryCurrentColumn = columnsSummaryCurrentColumn;
                    tmpdlg.ColumnsSummaryCurrentRow = columnsSummaryCurrentRow;
                }
            }

            if (tmpdlg.ShowDialog(this) != DialogResult.OK)
                return;

            var tmpData = tmpdlg.Properties;

            LoadDefault(tmpData);
        }

        /// <summary>
        /// Works in two passes. The first counts the visible columns other than blank and info to
        /// size the array; the second fills it in display order through FromOrder. Example: Name
        /// visible at order 3 and Symbol at order 2 give [Symbol, Name].
        /// </summary>
        private string[] GetPropertiesVisibleColumns()
        {
            int count = 0;
            for (int index = 0; index < CustomIGrid1.Cols.Count; ++index)
            {
                if (CustomIGrid1.Cols[index].Visible &&
                    CustomIGrid1.Cols[index].Key != TradeStationAvailableColumns.COL_KEY_INFO &&
                    CustomIGrid1.Cols[index].Key != TradeStationAvailableColumns.COL_KEY_BLANK)
                {
                    ++count;
                }
            }

            var tmpCols = new string[count];
            int curIndex = 0;
            for (int order = 0; order < CustomIGrid1.Cols.Count; ++order)
            {
                EvteRio.Windows.iGridLib.Collections.iGCol col = CustomIGrid1.Cols.FromOrder(order);
                if (col.Visible && col.Key != TradeStationAvailableColumns.COL_KEY_INFO && col.Key != TradeStationAvailableColumns.COL_KEY_BLANK)
                {
                    tmpCols[curIndex] = col.Key;
                    ++curIndex;
                }
            }
            return tmpCols;
        }

        #endregion "Context Menus"
        #endregion

        #region "Designer"
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the basic form settings, hooks Closing to OnClosing, which keeps the singleton
        /// and the service registration in step with the window.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "TradeStationMyPortfolioScreen";
            Closing += OnClosing;
        }
        #endregion

        #region "Variables"
        private GridLayoutInfo gridLayout;

        private CustomAutoHideToolbar ctrlFlatToolbarPanel;

        /// <summary>
        /// Set by IGrid1_ColHdrClick and consumed by IGrid1_BeforeContentsSorted.
        /// </summary>
        private bool mblnClearSortRequested;

        internal CustomGridContainerControl CustomGridContainerControl;
        internal CustomLoadingPanel ctrlCustomLoadingPanel;
        internal NoteBarWithOptionsControl ctrlFilterNoteBarWithOptions;
        internal NoteBarControl ctrlFilterNotesBar;

        /// <summary>
        /// Sell buttons keyed by symbol + tab + info column key. The dictionary is cleared whenever
        /// the rows are cleared.
        /// </summary>
        private Dictionary<string, CustomGridButton> mCompaniesNotesInfoControls = new Dictionary<string, CustomGridButton>();
        private Common.AsyncWorker.clsRequestInfo mobjRequestInfo;
        /// <summary>
        /// Shared by PrintWindow and PrintPreviewWindow.
        /// </summary>
        private EvteRio.Windows.iGridLib.Printing.iGPrintManager printManager = new EvteRio.Windows.iGridLib.Printing.iGPrintManager();
        private FlatAutoHideToolbarItem mnuFlatToolbarSymbol_Account, mnuFlatToolbarSymbol_Delete, mnuFlatToolbarSymbol_Refresh;
        private FlatAutoHideToolbarSeprator mnuFlatToolbarSymbol_Accounts_Seperator, mnuFlatToolbarSymbol_Delete_Seperator;
        private CustomAutoCompleteTextBoxControl ctrlDeletingSearchField;

        private InternalFlatContextMenu mnuContextMenuColumn;
        FlatContextMenuSubItem mnuContextMenuColumn_ColumnsAutoSize, mnuContextMenuColumn_EditColumns, mnuContextMenuColumn_Colors;
        FlatMenuStripSeparator mnuContextMenuRowSeperator3;
        FlatContextMenuSubItem mnuContextMenuColumn_FreezeUnfreezeColumn;
        FlatMenuStripSeparator mnuContextMenuRowSeperator1;
        FlatContextMenuSubItem mnuContextMenuColumn_MarketWatch_RemoveCompany;
        FlatMenuStripSeparator mnuContextMenuRowSeperator2;

        private ContextMenuSymbolControl mnuContextMenuSymbol;
        FlatContextMenuSubItem mnuContextMenuSymbol_Sell, mnuContextMenuSymbol_AddStop, mnuContextMenuSymbol_BuyToCover, mnuContextMenuSymbol_ClosePosition, mnuContextMenuSymbol_ReversePosition, mnuContextMenuSymbol_EditColumns, mnuContextMenuSymbol_Colors;
        FlatMenuStripSeparator mnuContextMenuSymbol_Seperator1, mnuContextMenuSymbol_Seperator2, mnuContextMenuSymbol_Seperator3, mnuContextMenuSymbol_Seperator4, mnuContextMenuSymbol_Seperator5;
        FlatContextMenuSubItem mnuContextMenuSymbol_ColumnsSummary;
        FlatContextMenuSubItem mnuContextMenuSymbol_Properties;
        #endregion
    }
}
