/*
 * Shows market financial data for one selected watchlist in a dockable screen, using three
 * full-size panels: latest financial reports for a chosen year, an indicators overview, and
 * indicators filtered by a grouped category. The toolbar menus (watchlist, report category,
 * indicators category, year, company search) write into one MarketFinancialDataProperties object,
 * and the property setters then call UpdateData. UpdateData syncs the toolbar texts and
 * visibility, refreshes the title, can pick the visible panel, and pushes the watchlist (and year)
 * into that panel. The constructor must build the toolbar before its first UpdateData, because
 * UpdateData and the watchlist checks use toolbar items. The screen subscribes to watchlist
 * changes when built and unsubscribes when disposed, and on closing it writes its state back as
 * the default properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;

using TickerChartLive_Properties;

using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.Menu;
using FenvoVo.Menu.Toolbar;

using TickerChartDocking.Docking;

using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;

using TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Dialogs.FinancialStatements.MarketFinancialData;
using TickerChartLive.Views.Screens.TickerChartDockContent;

using ObtaRia;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Screens.FinancialStatements.MarketFinancialData
{
    /// <summary>
    /// Docked screen that also receives watchlist add, delete and update notifications through
    /// IWatchlistSubscriber.
    /// </summary>
    public class MarketFinancialDataScreen : TCDockContent, IWatchlistSubscriber, IScreen
    {
        #region Variables
        /// <summary>
        /// Single holder of the screen's state (watchlist, categories, year, title, size); every
        /// setter, handler and UpdateData reads and writes this object, and SetProperties replaces
        /// it wholesale.
        /// </summary>
        private MarketFinancialDataProperties _properties;
        private CustomAutoHideToolbar _toolbar;
        private MarketFinancialDataLatestFinancialReportsControl financialReportLatestUserControl;
        private MarketFinancialDataOverviewControl financialReportOverviewUserControl;
        private MarketFinancialDataAllFinancialIndicatorsControl financialReportAllIndicatorsUserControl;
        private Panel panelMain;
        /// <summary>
        /// Watchlist selector; besides raising WatchlistSelected it answers whether a watchlist ID
        /// is still known, which drives the fallback to the default watchlist.
        /// </summary>
        private WatchlistsFlatAutoHideToolbarItemControl FinancialReportExchangeFlatAutoHideToolbarItem;
        private FlatAutoHideToolbarItem FinancialReportCategoryFlatAutoHideToolbarItem;
        private FlatAutoHideToolbarSeprator FinancialReportCategoryFlatAutoHideToolbarSeprator;
        /// <summary>
        /// The indicators menu, year menu, list separator and search box are shown or hidden per
        /// category by HandleAutoHideToolBarItemsVisibilityState; the category menu and watchlist
        /// selector stay visible.
        /// </summary>
        private FlatAutoHideToolbarItem FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem;
        private FlatAutoHideToolbarItem FinancialReportLatestYearFlatAutoHideToolbarItem;
        private FlatAutoHideToolbarSeprator FinancialReportListFlatAutoHideToolbarSeprator;
        private CustomAutoCompleteTextBoxControl financialReportsAutoCompleteTextBoxControl;
        private System.ComponentModel.IContainer components;

        public override ScreenType Type { get { return ScreenType.MarketFinancialData; } }
        public override Size DefaultSize { get { return new Size(1100, 650); } }

        /// <summary>
        /// Reports the watchlist currently stored in the properties, which UpdateData keeps in step
        /// with the selector.
        /// </summary>
        public override string GetWatchlistID()
        {
            return _properties.WatchlistID;
        }

        /// <summary>
        /// Checks run in order and the first failure returns false: the base feature, then the
        /// more-than-3-years feature only when the stored year is that far back, then the limit on
        /// opened dockable screens of this type.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!Common.AuthorizationService.Instance.IsAuthorized(FeatureType.MarketFinancialData))
                    return false;

                if (FinancialDataService.Instance.YearsDifferenceMoreThan3Years(_properties.LatestFinancialReportsYear))
                    if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketFinancialData_ShowFinancialReportForYear_MoreThan3Years))
                        return false;

                // Max Opened Dockable Screens
                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                    return false;

                return true;
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Same pattern for the category and year setters: an unchanged value returns without
        /// reloading, otherwise the value is stored and UpdateData runs with panel visibility
        /// recomputed, because these values decide which panel shows or what year it loads.
        /// </summary>
        public FinancialReportCategory FinancialReportCategory
        {
            get { return _properties.FinancialReportCategory; }
            set
            {
                if (_properties.FinancialReportCategory == value)
                    return;

                _properties.FinancialReportCategory = value;
                UpdateData(_properties.WatchlistID, true);
            }
        }
        public FinancialIndicatorsCategory FinancialIndicatorsCategory
        {
            get { return _properties.FinancialIndicatorsCategory; }
            set
            {
                if (_properties.FinancialIndicatorsCategory == value)
                    return;

                _properties.FinancialIndicatorsCategory = value;
                UpdateData(_properties.WatchlistID, true);
            }
        }
        public int LatestFinancialReportsSelectedYear
        {
            get { return _properties.LatestFinancialReportsYear; }
            set
            {
                if (_properties.LatestFinancialReportsYear == value)
                    return;

                _properties.LatestFinancialReportsYear = value;
                UpdateData(_properties.WatchlistID, true);
            }
        }

        /// <summary>
        /// Passes false because the visible panel depends on FinancialIndicatorsCategory, not on
        /// the grouping; only the toolbar text and the all-indicators panel's data are refreshed.
        /// </summary>
        public FinancialIndicatorsGroupedCategory FinancialIndicatorsGroupedCategory
        {
            get { return _properties.FinancialIndicatorsGroupedByCategory; }
            set
            {
                if (_properties.FinancialIndicatorsGroupedByCategory == value)
                    return;

                _properties.FinancialIndicatorsGroupedByCategory = value;
                UpdateData(_properties.WatchlistID, false);
            }
        }

        /// <summary>
        /// Unlike the other setters there is no equality check, so assigning the same ID still
        /// reloads; an ID the selector does not know is replaced by the service's default
        /// watchlist.
        /// </summary>
        public string WatchlistId
        {
            get { return _properties.WatchlistID; }
            set
            {
                _properties.WatchlistID = value;
                if (!FinancialReportExchangeFlatAutoHideToolbarItem.IsSelectedWatchlistAlreadyExist(_properties.WatchlistID))
                {
                    // 1- show all watchlist
                    _properties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
                }

                UpdateData(_properties.WatchlistID);
            }
        }
        #endregion

        #region Main stuff
        /// <summary>
        /// Builds "&lt;full type name&gt;-&lt;WindowGUID&gt;", so each open window of this screen
        /// gets a distinct key.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "-" + WindowGUID;
        }
        /// <summary>
        /// A non-empty custom title always wins; a null or empty one falls back to the generated
        /// title.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            WindowTitleInfo info = new WindowTitleInfo();

            info.Title = new WindowTitleTextItem(CustomTitle);
            if (String.IsNullOrEmpty(info.Title.Text))
            {
                info.Title = new WindowTitleTextItem(GetWindowTitle());
            }
            return info;
        }
        /// <summary>
        /// Produces "&lt;form text&gt; &lt;watchlist text&gt;-&lt;category text&gt;"; UpdateData
        /// sets both toolbar texts before calling UpdateWindowTitle, so the title follows the
        /// current selection.
        /// </summary>
        private string GetWindowTitle()
        {
            return string.Format("{0} {1}-{2}", TcTextTranslation.ArabizingFormText("FinancialReportScreenFormText", 0), FinancialReportExchangeFlatAutoHideToolbarItem.ItemText, FinancialReportCategoryFlatAutoHideToolbarItem.ItemText);
        }

        /// <summary>
        /// The setter casts to MarketFinancialDataProperties, so passing any other clsProperties
        /// subtype throws InvalidCastException.
        /// </summary>
        public TickerChartLive_Properties.clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties((MarketFinancialDataProperties)value);
            }
        }

        /// <summary>
        /// Copies window-level state into _properties and returns that same object rather than a
        /// snapshot; when floating, the saved size is the grandparent's, the floating window that
        /// hosts this content.
        /// </summary>
        private MarketFinancialDataProperties GetProperties()
        {
            _properties.WindowGUID = WindowGUID;
            _properties.Title = CustomTitle;
            if (IsFloat)
                _properties.ScreenSize = this.Parent.Parent.Size;
            GetTabProperties(_properties);
            _properties.AutoLink = this.AutoLink;
            return _properties;
        }

        /// <summary>
        /// Restores title, floating size, tab settings and auto-link, then has the service validate
        /// the watchlist ID before a full reload with panel visibility recomputed.
        /// </summary>
        private void SetProperties(MarketFinancialDataProperties properties)
        {
            _properties = properties;
            CustomTitle = _properties.Title;
            if (IsFloat)
                this.Parent.Parent.Size = _properties.ScreenSize;

            SetTabProperties(_properties);
            this.AutoLink = _properties.AutoLink;

            _properties.WatchlistID = WatchlistsService.Instance.ValidateWatchlistID(_properties.WatchlistID);
            UpdateData(_properties.WatchlistID, true);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MarketFinancialDataScreen()
        {
            AutoScaleMode_.AutoScaleMode_VerifyCurrentAutoScaleMode();

            BackColor = CurrentTheme.ChildForm_BackColor;
            // The year is forced to 0 so that FillLatestFinancialReports, called during toolbar
            // setup, replaces it with the computed default year; a stored year is therefore not
            // carried into a new screen.
            _properties = (MarketFinancialDataProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(MarketFinancialDataProperties));
            _properties.LatestFinancialReportsYear = 0;

            // Order matters: InitDesigner creates _toolbar and the panels, InitAutoHideToolbar
            // reads _toolbar.RightToLeft and creates the items that the watchlist check and
            // UpdateData below use.
            InitializeComponent();
            InitDesigner();
            InitAutoHideToolbar();

            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;

            // Paired with RemoverSubscriber in the Disposed handler; the Watchlist* callbacks can
            // run from this point on.
            WatchlistsService.Instance.RegisterSubscriber(this);

            if (!FinancialReportExchangeFlatAutoHideToolbarItem.IsSelectedWatchlistAlreadyExist(_properties.WatchlistID))
            {
                // 1- show all watchlist
                _properties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
            }

            // First load, with panel visibility set from the loaded category.
            UpdateData(_properties.WatchlistID, true);

            this.FormClosing += new FormClosingEventHandler(FinancialReportScreen_Closing);
            this.Disposed += new EventHandler(FinancialReportScreen_Disposed);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Creates the toolbar and the main panel holding the three panels; all three fill the
        /// panel and UpdateData leaves only one of them visible at a time.
        /// </summary>
        private void InitDesigner()
        {
            _toolbar = new CustomAutoHideToolbar();
            financialReportLatestUserControl = new MarketFinancialDataLatestFinancialReportsControl();
            financialReportOverviewUserControl = new MarketFinancialDataOverviewControl();
            financialReportAllIndicatorsUserControl = new MarketFinancialDataAllFinancialIndicatorsControl();

            panelMain = new Panel();

            // Layout is suspended while docking and sizes are set, and resumed once at the end
            // without forcing an immediate layout pass.
            SuspendLayout();
            //
            // _toolbar
            //
            this._toolbar.Dock = DockStyle.Top;
            this._toolbar.Location = new Point(0, 0);
            this._toolbar.Padding = new Padding(5);
            this._toolbar.Size = new Size(794, 30);
            this._toolbar.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;


            //panelMain
            panelMain.BackColor = Color.Transparent;
            panelMain.Dock = DockStyle.Fill;
            // 
            // financialReportLatestUserControl
            // 
            this.financialReportLatestUserControl.BackColor = Color.Transparent;
            this.financialReportLatestUserControl.Dock = DockStyle.Fill;
            //
            // financialReportOverviewUserControl
            this.financialReportOverviewUserControl.Dock = DockStyle.Fill;
            //
            //  financialReportAllIndicatorsUserControl
            //
            this.financialReportAllIndicatorsUserControl.BackColor = Color.Transparent;
            this.financialReportAllIndicatorsUserControl.Dock = DockStyle.Fill;
            //
            this.panelMain.Controls.Add(this.financialReportLatestUserControl);
            this.panelMain.Controls.Add(this.financialReportOverviewUserControl);
            this.panelMain.Controls.Add(this.financialReportAllIndicatorsUserControl);
            // 
            // MarketFinancialDataScreen
            // 
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this._toolbar);

            ResumeLayout(false);
        }
        #endregion
        #region AutoHideToolBar
        /// <summary>
        /// Items are added in this order: watchlist selector, separator, category menu, separator,
        /// indicators menu, year menu, separator, search box.
        /// </summary>
        private void InitAutoHideToolbar()
        {
            FinancialReportExchangeFlatAutoHideToolbarItem = new WatchlistsFlatAutoHideToolbarItemControl(this);
            FinancialReportExchangeFlatAutoHideToolbarItem.WatchlistSelected += new WatchlistsFlatAutoHideToolbarItemControl.DelegateMarketClicked(WatchlistAutoHideToolBarItem_WatchlistSelected);
            this._toolbar.Controls.Add(FinancialReportExchangeFlatAutoHideToolbarItem);

            FlatAutoHideToolbarSeprator financialReportCategorySeprator = new FlatAutoHideToolbarSeprator();
            this._toolbar.Controls.Add(financialReportCategorySeprator);

            InitFinancialReportCategoryItems();
            InitFinancialReportIndicatorsCategoryItems();
            InitFinancialReportAvailableYears();
            InitAutoCompaleteTextBoxToolBarItem();

            // Hands the built toolbar to the base dock content.
            this.Toolbar = _toolbar;
        }

        /// <summary>
        /// Each sub-item's Tag carries its FinancialReportCategory value, which the shared handler
        /// reads back; the empty ItemText is filled later by HandleFinancialReportSelectedCategory.
        /// </summary>
        private void InitFinancialReportCategoryItems()
        {
            FinancialReportCategoryFlatAutoHideToolbarItem = new FlatAutoHideToolbarItem();
            FinancialReportCategoryFlatAutoHideToolbarItem.ItemText = ""; // to solve translation seperatly
            FinancialReportCategoryFlatAutoHideToolbarItem.TextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FinancialReportCategoryFlatAutoHideToolbarItem.ItemFont = CurrentTheme.NormalFont;
            FinancialReportCategoryFlatAutoHideToolbarItem.ItemImage = CurrentTheme.FinancialReportsContextMenuIcon;
            FinancialReportCategoryFlatAutoHideToolbarItem.RightToLeft = _toolbar.RightToLeft;
            FinancialReportCategoryFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialReportCategory(FinancialReportCategory.LatestFinancialReports), FinancialReportCategory.LatestFinancialReports, new EventHandler(FinancialReportCategory_SelectedValueChanged), null);
            FinancialReportCategoryFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialReportCategory(FinancialReportCategory.FinancialIndicators), FinancialReportCategory.FinancialIndicators, new EventHandler(FinancialReportCategory_SelectedValueChanged), null);
            this._toolbar.Controls.Add(FinancialReportCategoryFlatAutoHideToolbarItem);

            FinancialReportCategoryFlatAutoHideToolbarSeprator = new FlatAutoHideToolbarSeprator();

            this._toolbar.Controls.Add(FinancialReportCategoryFlatAutoHideToolbarSeprator);
        }

        /// <summary>
        /// The first sub-item is tagged with FinancialIndicatorsCategory.Overview and the others
        /// with FinancialIndicatorsGroupedCategory values; the handler tells them apart by the
        /// Tag's type, so the grouped Overview entry means a grouped view, not the overview panel.
        /// </summary>
        private void InitFinancialReportIndicatorsCategoryItems()
        {
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem = new FlatAutoHideToolbarItem();
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.ItemText = ""; // to solve translation seperatly
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.TextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.ItemFont = CurrentTheme.NormalFont;
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.ItemImage = null;
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.RightToLeft = _toolbar.RightToLeft;
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.AddSubItem(TcTextTranslation.ArabizingFormText("MarketFinancialData_Indicators_AllIndicators", 4), FinancialIndicatorsCategory.Overview, new EventHandler(FinancialReportIndicatorCategory_SelectedValueChanged), null);
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.AddSeparator();
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.Overview), FinancialIndicatorsGroupedCategory.Overview, new EventHandler(FinancialReportIndicatorCategory_SelectedValueChanged), null);
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.Earnings), FinancialIndicatorsGroupedCategory.Earnings, new EventHandler(FinancialReportIndicatorCategory_SelectedValueChanged), null);
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.Financials), FinancialIndicatorsGroupedCategory.Financials, new EventHandler(FinancialReportIndicatorCategory_SelectedValueChanged), null);
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.Ratios), FinancialIndicatorsGroupedCategory.Ratios, new EventHandler(FinancialReportIndicatorCategory_SelectedValueChanged), null);
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.Cashflow), FinancialIndicatorsGroupedCategory.Cashflow, new EventHandler(FinancialReportIndicatorCategory_SelectedValueChanged), null);
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.Revenues), FinancialIndicatorsGroupedCategory.Revenues, new EventHandler(FinancialReportIndicatorCategory_SelectedValueChanged), null);
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.Dividends), FinancialIndicatorsGroupedCategory.Dividends, new EventHandler(FinancialReportIndicatorCategory_SelectedValueChanged), null);
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.DeprecationAmortization), FinancialIndicatorsGroupedCategory.DeprecationAmortization, new EventHandler(FinancialReportIndicatorCategory_SelectedValueChanged), null);
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory.BonusIssue), FinancialIndicatorsGroupedCategory.BonusIssue, new EventHandler(FinancialReportIndicatorCategory_SelectedValueChanged), null);
            this._toolbar.Controls.Add(FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem);
        }

        /// <summary>
        /// Builds the year menu; its text is set later by HandleLatestFinancialReportsSelectedYear.
        /// </summary>
        private void InitFinancialReportAvailableYears()
        {
            FinancialReportLatestYearFlatAutoHideToolbarItem = new FlatAutoHideToolbarItem();
            FinancialReportLatestYearFlatAutoHideToolbarItem.ItemText = ""; // to solve translation seperatly
            FinancialReportLatestYearFlatAutoHideToolbarItem.TextColor = CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            FinancialReportLatestYearFlatAutoHideToolbarItem.ItemFont = CurrentTheme.NormalFont;
            FinancialReportLatestYearFlatAutoHideToolbarItem.ItemImage = null;
            FinancialReportLatestYearFlatAutoHideToolbarItem.RightToLeft = _toolbar.RightToLeft;

            FillLatestFinancialReports();

            this._toolbar.Controls.Add(FinancialReportLatestYearFlatAutoHideToolbarItem);
        }
        /// <summary>
        /// Cleared first so the menu can be rebuilt without duplicates. With a server date of
        /// 2024-05-10 the loop starts at 2025-05-10 and stops after 2020-05-10 because 2019-05-10
        /// is not greater than the end date, giving six entries 2025 down to 2020, newest first.
        /// </summary>
        private void FillLatestFinancialReports()
        {
            FinancialReportLatestYearFlatAutoHideToolbarItem.MenuItems.Clear();

            DateTime currentDate = AuthorizationSessionService.Instance.CurrentServerDate.Date;
            DateTime fromYearDate = currentDate.AddYears(+1);
            DateTime endYearDate = fromYearDate.AddYears(-6);

            for (DateTime date = fromYearDate; date > endYearDate; date = date.AddYears(-1))
            {
                int year = date.Year;
                bool isFeatureMoreThan3Years = FinancialDataService.Instance.YearsDifferenceMoreThan3Years(year);
                var yearItem = FinancialReportLatestYearFlatAutoHideToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateFinancialYear(date.Year), date.Year, new EventHandler(LatestFinancialReports_SelectedValueChanged), null);

                // Years that the service reports as more than 3 years back are tagged with the
                // extra feature, which LatestFinancialReports_SelectedValueChanged also checks
                // before applying them.
                if (isFeatureMoreThan3Years)
                {
                    yearItem.FeatureType = FeatureType.MarketFinancialData_ShowFinancialReportForYear_MoreThan3Years;
                }
            }

            FinancialReportLatestYearFlatAutoHideToolbarItem.AddSeparator();

            // The custom-year entry has a null Tag and its own handler, so the int cast in the
            // year handler never sees it.
            FenvoVo.Menu.Toolbar.FlatToolbarSubItem customYearToolbarItem = FinancialReportLatestYearFlatAutoHideToolbarItem.AddSubItem(TcTextTranslation.ArabizingFormText("MarketFinancialData_LatestFinancialReports_CustomYear", 7), null, new EventHandler(LatestFinancialReportsYear_Clicked), null);
            customYearToolbarItem.FeatureType = FeatureType.MarketFinancialData_CustomYear;


            // 
            // Default selected year
            //

            if (_properties.LatestFinancialReportsYear == 0)
            {
                //2- default year (year - 3months)
                _properties.LatestFinancialReportsYear = AuthorizationSessionService.Instance.CurrentServerDate.Date.AddMonths(-3).Year;
            }
        }
        /// <summary>
        /// The search box is only shown by HandleAutoHideToolBarItemsVisibilityState, and its
        /// selections go to AutoCompleteTextBox_ItemSelected.
        /// </summary>
        private void InitAutoCompaleteTextBoxToolBarItem()
        {
            FinancialReportListFlatAutoHideToolbarSeprator = new FlatAutoHideToolbarSeprator();

            financialReportsAutoCompleteTextBoxControl = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.Related) ;
            financialReportsAutoCompleteTextBoxControl.RightToLeft = _toolbar.RightToLeft;
            financialReportsAutoCompleteTextBoxControl.Width = 290;
            financialReportsAutoCompleteTextBoxControl.DefaultText = TcTextTranslation.ArabizingFormText("MarketFinancialData_AutoCompleteTextbox_DefaultText", 129);
            financialReportsAutoCompleteTextBoxControl.ItemSelected += new CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(AutoCompleteTextBox_ItemSelected);

            this._toolbar.Controls.Add(FinancialReportListFlatAutoHideToolbarSeprator);
            this._toolbar.Controls.Add(financialReportsAutoCompleteTextBoxControl);
        }
        #endregion

        #region Events
        /// <summary>
        /// Reselecting the current watchlist does nothing; otherwise only data reloads, since a
        /// watchlist change never changes which panel shows.
        /// </summary>
        private void WatchlistAutoHideToolBarItem_WatchlistSelected(string watchlistID)
        {
            if (_properties.WatchlistID == watchlistID)
                return;

            UpdateData(watchlistID);
        }

        /// <summary>
        /// Example: on the grouped indicators view, picking Financial Indicators again leaves the
        /// category equal, previous is CategorizedByGroupBy, so the else branch reloads and shows
        /// the overview panel; picking it again while already on Overview does nothing.
        /// </summary>
        private void FinancialReportCategory_SelectedValueChanged(object sender, EventArgs e)
        {
            FinancialIndicatorsCategory previousIndicatorsCategory = _properties.FinancialIndicatorsCategory;
            _properties.FinancialIndicatorsCategory = FinancialIndicatorsCategory.Overview;  // reset Financial Indicators Category to Overview

            // The search text is cleared and its placeholder restored on every category pick, even
            // when the category stays the same.
            this.financialReportsAutoCompleteTextBoxControl.Text = string.Empty;
            this.financialReportsAutoCompleteTextBoxControl.DefaultText = TcTextTranslation.ArabizingFormText("MarketFinancialData_AutoCompleteTextbox_DefaultText", 129);

            // If the same category is picked again, the setter would return early, so the reload
            // for an indicators category that was reset is done here instead.
            FinancialReportCategory selectedCategory = (FinancialReportCategory)((FlatToolbarSubItem)sender).Tag;
            if (_properties.FinancialReportCategory != selectedCategory)
                FinancialReportCategory = selectedCategory;
            else if (previousIndicatorsCategory != FinancialIndicatorsCategory.Overview)
                UpdateData(_properties.WatchlistID, true);
        }

        /// <summary>
        /// Setting FinancialIndicatorsCategory first lets its setter recompute panel visibility;
        /// the grouping setter then reloads data only. Switching from Overview to a new group thus
        /// reloads twice, and picking the current group on the grouped view reloads nothing.
        /// </summary>
        private void FinancialReportIndicatorCategory_SelectedValueChanged(object sender, EventArgs e)
        {
            object selectedTag = ((FlatToolbarSubItem)sender).Tag;

            if (selectedTag.GetType() == typeof(FinancialIndicatorsCategory))
            {
                FinancialIndicatorsCategory = FinancialIndicatorsCategory.Overview;
            }
            else
            {
                FinancialIndicatorsGroupedCategory tag = (FinancialIndicatorsGroupedCategory)selectedTag;

                FinancialIndicatorsCategory = FinancialIndicatorsCategory.CategorizedByGroupBy;
                FinancialIndicatorsGroupedCategory = tag;
            }
        }

        /// <summary>
        /// Only years more than 3 years back need the extra feature; when it is missing the reason
        /// is shown and the previous year stays selected.
        /// </summary>
        private void LatestFinancialReports_SelectedValueChanged(object sender, EventArgs e)
        {
            int year = (int)((FlatToolbarSubItem)sender).Tag;
            UnAuthorizedFeatureReason reason;
            if (FinancialDataService.Instance.YearsDifferenceMoreThan3Years(year))
                if (!Common.AuthorizationService.Instance.IsAuthorized(FeatureType.MarketFinancialData_ShowFinancialReportForYear_MoreThan3Years, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MarketFinancialData_ShowFinancialReportForYear_MoreThan3Years, this, reason);
                    return;
                }
             LatestFinancialReportsSelectedYear = year;
        }

        /// <summary>
        /// Without the custom-year feature only the message appears; otherwise the dialog opens
        /// seeded with the current year, and only an OK result applies its year through the setter.
        /// </summary>
        private void LatestFinancialReportsYear_Clicked(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason reason;

            if (!Common.AuthorizationService.Instance.IsAuthorized(FeatureType.MarketFinancialData_CustomYear, out reason))
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MarketFinancialData_CustomYear, this, reason);
            else
            {
                var dialog = new LatestFinancialReportsCustomYearDialog();
                dialog.SelectedYear = _properties.LatestFinancialReportsYear;

                if (dialog.ShowDialog() == DialogResult.OK)
                    LatestFinancialReportsSelectedYear = dialog.SelectedYear;
            } 
        }
        
        /// <summary>
        /// Routes the chosen company's symbol to the panel for the current category; in the
        /// indicators category it always goes to the all-indicators panel, the only indicators view
        /// where the search box is shown.
        /// </summary>
        private void AutoCompleteTextBox_ItemSelected(Common.Market.CompanyRowInfo company)
        {
            switch (FinancialReportCategory)
            {
                case FinancialReportCategory.FinancialIndicators:
                    financialReportAllIndicatorsUserControl.SelectedCompany = company.Symbol;
                    break;
                case FinancialReportCategory.LatestFinancialReports:
                    financialReportLatestUserControl.SelectedCompany = company.Symbol;
                    break;
            }
        }
        #endregion

        #region Update
        /// <summary>
        /// Steps: sync the selector text and Tag, store the ID, set toolbar item visibility, then
        /// toolbar texts, then the title, which reads those texts. With the flag, all panels are
        /// hidden and one is shown; data is then loaded into the current panel on every call, with
        /// or without the flag.
        /// </summary>
        private void UpdateData(string watchlistID, bool handleControlsVisibilityState = false)
        {
            FinancialReportExchangeFlatAutoHideToolbarItem.UpdateWatchlistText(watchlistID);
            FinancialReportExchangeFlatAutoHideToolbarItem.Tag = watchlistID;

            _properties.WatchlistID = watchlistID;

            HandleAutoHideToolBarItemsVisibilityState();
            LoadToolBarProperties();

            base.UpdateWindowTitle();

            if (handleControlsVisibilityState)
            {
                financialReportLatestUserControl.Visible = false;
                financialReportOverviewUserControl.Visible = false;
                financialReportAllIndicatorsUserControl.Visible = false;
                // A category or indicators category outside these cases leaves every panel hidden
                // and, below, loads no data.
                switch (_properties.FinancialReportCategory)
                {
                    case FinancialReportCategory.FinancialIndicators:
                        switch (_properties.FinancialIndicatorsCategory)
                        {
                            case FinancialIndicatorsCategory.Overview:
                                financialReportOverviewUserControl.Visible = true;
                                break;
                            case FinancialIndicatorsCategory.CategorizedByGroupBy:
                                financialReportAllIndicatorsUserControl.Visible = true;
                                break;
                        }
                        break;
                    case FinancialReportCategory.LatestFinancialReports:
                        financialReportLatestUserControl.Visible = true;
                        // The year is handed to the latest-reports panel here and also passed to
                        // LoadData below.
                        financialReportLatestUserControl.SelectedYear = LatestFinancialReportsSelectedYear;
                        break;
                }
            }

            switch (_properties.FinancialReportCategory)
            {
                case FinancialReportCategory.FinancialIndicators:
                    switch( _properties.FinancialIndicatorsCategory)
                    {
                        case FinancialIndicatorsCategory.Overview:
                            financialReportOverviewUserControl.SetWatchList(_properties.WatchlistID);
                            break;
                        case FinancialIndicatorsCategory.CategorizedByGroupBy:
                            financialReportAllIndicatorsUserControl.FinancialIndicatorsGroupedCategory = FinancialIndicatorsGroupedCategory;
                            financialReportAllIndicatorsUserControl.SetWatchList(_properties.WatchlistID);
                            break;
                    }
                    break;
                case FinancialReportCategory.LatestFinancialReports:
                    financialReportLatestUserControl.LoadData(_properties.WatchlistID, _properties.LatestFinancialReportsYear);
                    break;
            }
        }

        /// <summary>
        /// Everything optional is hidden first, then shown per category: Financial Indicators shows
        /// the indicators menu, plus the separator and search box only on the grouped view; Latest
        /// Financial Reports shows the year menu, separator and search box.
        /// </summary>
        private void HandleAutoHideToolBarItemsVisibilityState()
        {
            FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.Visible = false;
            FinancialReportLatestYearFlatAutoHideToolbarItem.Visible = false;
            financialReportsAutoCompleteTextBoxControl.Visible = false;
            FinancialReportListFlatAutoHideToolbarSeprator.Visible = false;

            switch (_properties.FinancialReportCategory)
            {
                case FinancialReportCategory.FinancialIndicators:
                    FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.Visible = true;
                    // Chained assignment: the separator and search box take the same value, true
                    // only for the grouped view.
                    FinancialReportListFlatAutoHideToolbarSeprator.Visible = financialReportsAutoCompleteTextBoxControl.Visible = _properties.FinancialIndicatorsCategory == FinancialIndicatorsCategory.CategorizedByGroupBy;
                    break;

                case FinancialReportCategory.LatestFinancialReports:
                    FinancialReportLatestYearFlatAutoHideToolbarItem.Visible = true;
                    financialReportsAutoCompleteTextBoxControl.Visible = true;
                    FinancialReportListFlatAutoHideToolbarSeprator.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Refreshes the three menu captions from the current properties; UpdateData runs this
        /// before the title update so GetWindowTitle reads fresh text.
        /// </summary>
        private void LoadToolBarProperties()
        {
            HandleFinancialReportSelectedCategory();
            HandleFinancialIndicatorsSelectedCategory();
            HandleLatestFinancialReportsSelectedYear();
        }
        private void HandleFinancialReportSelectedCategory()
        {
            FinancialReportCategoryFlatAutoHideToolbarItem.ItemText = FinancialDataService.Instance.TranslateFinancialReportCategory(_properties.FinancialReportCategory);
        }

        /// <summary>
        /// Overview shows the same "all indicators" label as the first sub-item; any other category
        /// shows the translated grouped category name.
        /// </summary>
        private void HandleFinancialIndicatorsSelectedCategory()
        {
            if (_properties.FinancialIndicatorsCategory == FinancialIndicatorsCategory.Overview)
                FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("MarketFinancialData_Indicators_AllIndicators", 4);
            else
                FinancialReportIndicatorsCategoryFlatAutoHideToolbarItem.ItemText = FinancialDataService.Instance.TranslateFinancialIndicatorsGroupedByCategory(_properties.FinancialIndicatorsGroupedByCategory);
        }

        private void HandleLatestFinancialReportsSelectedYear()
        {
            FinancialReportLatestYearFlatAutoHideToolbarItem.ItemText = FinancialDataService.Instance.TranslateFinancialYear(_properties.LatestFinancialReportsYear);
        }
        #endregion

        #region Closing to save the last state
        /// <summary>
        /// Writes the current state through GetProperties as the default properties, which the
        /// constructor reads for the next new screen, then sets the serialize flag on the same
        /// object.
        /// </summary>
        private void FinancialReportScreen_Closing(object sender, CancelEventArgs e)
        {
            clsProperties properties = GetProperties();
            clsPropertiesReadWrite.WriteDefaultProperties(ref properties);
            _properties.SetNeedSerializeDefaultProperties(true);
        }
        #endregion

        #region Screen Disposed
        /// <summary>
        /// Undoes the registration made in the constructor, so the service stops calling this
        /// disposed screen.
        /// </summary>
        private void FinancialReportScreen_Disposed(object sender, EventArgs e)
        {
            WatchlistsService.Instance.RemoverSubscriber(this);
        }
        #endregion

        #region IWatchlistSubscriber Members
        /// <summary>
        /// Added and updated notifications reload only when they concern the watchlist being shown;
        /// panels keep their visibility.
        /// </summary>
        public void WatchlistAdded(string watchlistID)
        {
            if (_properties.WatchlistID == watchlistID)
            {
                UpdateData(_properties.WatchlistID);
            }
        }

        /// <summary>
        /// Deleting the shown watchlist falls back to the default watchlist; deletions of other
        /// watchlists are ignored.
        /// </summary>
        public void WatchlistDeleted(string watchlistID)
        {
            if (_properties.WatchlistID != watchlistID)
                return;

            UpdateData(WatchlistsService.Instance.GetDefaultWatchlistID());
        }

        public void WatchlistUpdated(string watchlistID)
        {
            if (_properties.WatchlistID == watchlistID)
            {
                UpdateData(_properties.WatchlistID);
            }
        }

        /// <summary>
        /// Reloads for any ID without the existence check the WatchlistId setter does.
        /// </summary>
        public void SetWatchlist(string watchlistID)
        {
            UpdateData(watchlistID);
        }
        #endregion

        #region IScreen Members
        public void PrintPreviewScreen()
        {
        }

        public void PrintScreen()
        {
        }

        public void UpdateAutoLinkScreen(string symbol)
        {
        }

        /// <summary>
        /// Re-checks that the stored watchlist still exists, falling back to the default, then
        /// reloads data without changing which panel shows.
        /// </summary>
        public void Reset()
        {
            if (!FinancialReportExchangeFlatAutoHideToolbarItem.IsSelectedWatchlistAlreadyExist(_properties.WatchlistID))
            {
                // 1- show all watchlist
                _properties.WatchlistID = WatchlistsService.Instance.GetDefaultWatchlistID();
            }

            UpdateData(_properties.WatchlistID);
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
        }

        public void NotesUpdated(string symbol)
        {

        }

        /// <summary>
        /// Asks the panel matching the current category for its symbol; any unmatched combination
        /// returns null.
        /// </summary>
        public string GetActiveSymbol()
        {
            switch (_properties.FinancialReportCategory)
            {
                case FinancialReportCategory.LatestFinancialReports:
                    return financialReportLatestUserControl.GetActiveSymbol();

                case FinancialReportCategory.FinancialIndicators:
                    switch (_properties.FinancialIndicatorsCategory)
                    {
                        case FinancialIndicatorsCategory.Overview:
                            return financialReportOverviewUserControl.GetActiveSymbol();
                        case FinancialIndicatorsCategory.CategorizedByGroupBy:
                            return financialReportAllIndicatorsUserControl.GetActiveSymbol();
                    }
                    break;
            }

            return null;
        }
        #endregion

        #region Component
        /// <summary>
        /// Disposes the designer container created in InitializeComponent before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the component container and sets font-based scaling, an initial size and a
        /// 300x300 minimum size; the constructor calls it before InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new Size(1066, 631);
            this.MinimumSize = new Size(300, 300);
        }
        #endregion
    }
}
