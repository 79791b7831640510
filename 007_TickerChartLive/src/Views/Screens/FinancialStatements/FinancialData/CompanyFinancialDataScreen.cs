/*
 * Shows one company's financial data in a dockable screen. The screen offers five content views
 * (overview, statement reports, ratios, human resources and corporate actions), and the user picks
 * one and its options from an auto-hide toolbar. Every choice is stored in one
 * CompanyFinancialReportsProperties object. Each property setter writes that object, rebuilds the
 * toolbar and the visible view when the layout depends on the change, and then calls
 * UpdateCompanyFinancialData. That method checks the company and the connection and hands off to a
 * loader for the selected type. Each loader fetches on a background delegate and marshals the
 * result back through the main form's BeginInvoke, and it shows a shared warning control when data
 * is missing. The screen also takes live quote pushes, sends updates for its own symbol to the
 * overview and ratios views, and saves and restores its state through the Properties get/set pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.Menu;
using FenvoVo.Menu.Toolbar;
using TickerChartDocking.Docking;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.FinancialStatements.FinancialData;
using TickerChartLive.Views.Dialogs.FinancialStatements.FinancialData;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Screens.FinancialStatements.FinancialData
{
    /// <summary>
    /// Dockable screen that implements IScreen for state and linking and IQuotesSubscriber for live
    /// quotes. It registers with the quotes service in the constructor and unregisters when it is
    /// disposed.
    /// </summary>
    public class CompanyFinancialDataScreen : TCDockContent, IScreen, IQuotesSubscriber
    {
        /// <summary>
        /// Symbol currently shown. While it is empty, UpdateCompanyFinancialData finds no company
        /// and does nothing, and QuoteSymbols returns an empty set.
        /// </summary>
        private string companySymbol = string.Empty;
        /// <summary>
        /// Holds every toolbar choice (type, range, period, custom period, growth, human resources
        /// category and both bar chart flags) plus the saved window state. SetProperties replaces
        /// the whole instance. GetProperties writes current values into this same instance and
        /// returns it.
        /// </summary>
        private CompanyFinancialReportsProperties companyFinancialReportsProperties;

        private CustomAutoHideToolbar autoHideToolbar;
        private CompanyOverviewContentControl financialOverViewControl;
        private CompanyReportContentControl financialReportContentControl;
        private CompanyHumanResourcesContentControl financialHumanResourcesControl;
        private CompanyRatiosContentControl financialRatiosControl;
        private CompanyCorporateActionsContentControl financialCorporateActionsControl;
        /// <summary>
        /// One warning control serves all five content views. It is added to Controls first, so it
        /// sits above the fill-docked views and covers them whenever it is visible.
        /// </summary>
        private WarningMessageControl warningMessageControl;
        private FlatAutoHideToolbarItem financialStatementTypeToolbarItem;
        private FlatAutoHideToolbarSeprator toolBarDividerItem1;
        private FlatAutoHideToolbarItem financialStatementRangeToolbarItem;
        private FlatAutoHideToolbarSeprator toolBarDividerItem2;
        /// <summary>
        /// There are two period menus. The OnLY item goes on the toolbar when the range is Annual,
        /// and the NotOnLY item goes on for any other range. Their labels are built by passing true
        /// and false, respectively, as the second argument to the period translation.
        /// </summary>
        private FlatAutoHideToolbarItem financialStatementPeriodToolbarItemOnLY;
        private FlatAutoHideToolbarItem financialStatementPeriodToolbarItemNotOnLY;
        private FlatAutoHideToolbarSeprator toolBarDividerItem3;
        private FlatAutoHideToolbarItem toolBarFinancialReportRestatedItem;
        private FlatAutoHideToolbarSeprator toolBarDividerItem4;
        private FlatAutoHideToolbarItem toolBarHumanResourcesCategoryManamentItem;
        private FlatAutoHideToolbarItem toolBarHumanResourcesCategoryBoardMemberItem;
        private FlatAutoHideToolbarSeprator toolBarDividerItem6;
        private FlatAutoHideToolbarItem toolBarFinancialReportBarChartVisibilityItem;
        private FlatAutoHideToolbarSeprator toolBarDividerItem5;
        private FlatAutoHideToolbarItem toolBarCorporateActionsBarChartVisibilityItem;
        private FlatAutoHideToolbarSeprator toolBarDividerItem7;
        /// <summary>
        /// This box is re-added as the last toolbar control on each rebuild. Choosing a company
        /// from it sets CompanySymbol, which reloads the data.
        /// </summary>
        private CustomAutoCompleteTextBoxControl autoCompleteTextBoxControl;
        private IContainer components;

        #region IScreen Methods and Propertities

        /// <summary>
        /// Gets the type of the screen.
        /// </summary>
        /// <value>The type.</value>
        public override ScreenType Type
        {
            get
            {
                return ScreenType.CompanyFinancialData;
            }
        }

        public override Size DefaultSize
        {
            get
            {
                return new Size(1100, 650);
            }
        }

        /// <summary>
        /// No watchlist is tied to this screen, so the ID is null.
        /// </summary>
        public override string GetWatchlistID()
        {
            return null;
        }

        /// <summary>
        /// All three checks must pass. The base feature must be authorized. The extended-history
        /// feature must be authorized when the stored range and period go beyond three years. The
        /// number of open screens of this type must stay within its limit.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.DisplayCompanyFinancialReports))
                    return false;

                if (FinancialDataService.Instance.IsPeriodOverThreeYears(companyFinancialReportsProperties.Range, (int)companyFinancialReportsProperties.Period)
                    && !AuthorizationService.Instance.IsAuthorized(FeatureType.DisplayFinancialReportMoreThanThreeYears))
                    return false;

                if (DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                    return false;

                return true;
            }
        }

        #endregion IScreen Methods and Propertities

        /// <summary>
        /// Changing the symbol starts a reload for the new company. The per-company state (cached
        /// field definitions, overview indicators and ratio price) is cleared first, so values from
        /// the old company are not mixed into the new one.
        /// </summary>
        public string CompanySymbol
        {
            get { return companySymbol; }
            set
            {
                // Setting the same symbol again does nothing and starts no reload. Reset forces a
                // reload with the current settings.
                if (companySymbol == value)
                    return;

                // Field definitions are fetched per company and reused by both the statement and
                // the ratios loaders, so the cache must be dropped here. The next load refills it
                // on the UI thread.
                companyFinancialFieldInfo = null;

                companySymbol = value;

                autoCompleteTextBoxControl.SetSelectedItem(companySymbol);
                financialOverViewControl.ResetCompanyFinancialIndicators();
                financialRatiosControl.ResetCompanyPrice();

                // Tells the quotes service that the subscription set changed, so it can read
                // QuoteSymbols again and follow the new symbol.
                QuotesTopicService.Instance.SubscribedTopicsUpdated(this);

                UpdateCompanyFinancialData();
            }
        }

        /// <summary>
        /// Changing the type rebuilds the toolbar and the visible view before the reload. The order
        /// matters because HandleFinancialStatementRangeItems can rewrite the stored range during
        /// that rebuild. For example, switching from Cashflow with LQ to IncomeStatement turns the
        /// range into Annual before the request is built.
        /// </summary>
        public CompanyFinancialStatementType FinancialStatementType
        {
            get { return companyFinancialReportsProperties.Type; }
            set
            {
                if (companyFinancialReportsProperties.Type == value)
                    return;

                companyFinancialReportsProperties.Type = value;
                HandleCompanySelectedFinancialReport();
                UpdateCompanyFinancialData();
            }
        }

        public CompanyFinancialStatementRange FinancialStatementRange
        {
            get { return companyFinancialReportsProperties.Range; }
            set
            {
                if (companyFinancialReportsProperties.Range == value)
                    return;

                // Entering or leaving the Int range resets the period to Year5, while moves among
                // the other ranges keep it. For example, Annual to Int and Int to LQ both reset
                // the period, but Annual to LQ does not.
                if ((companyFinancialReportsProperties.Range != CompanyFinancialStatementRange.Int && value == CompanyFinancialStatementRange.Int) ||
                    (companyFinancialReportsProperties.Range == CompanyFinancialStatementRange.Int && value != CompanyFinancialStatementRange.Int))
                    companyFinancialReportsProperties.Period = CompanyFinancialStatementPeriod.Year5;

                companyFinancialReportsProperties.Range = value;
                // The rebuild swaps the OnLY and NotOnLY period menus, depending on whether the
                // new range is Annual.
                HandleCompanySelectedFinancialReport();
                UpdateCompanyFinancialData();
            }
        }

        /// <summary>
        /// The category is a parameter of the human resources request, so a change both updates the
        /// two check marks and reloads the data.
        /// </summary>
        public CompanyHumanResourcesType HumanResourcesCategory
        {
            get { return companyFinancialReportsProperties.HumanResourcesCategory; }
            set
            {
                if (companyFinancialReportsProperties.HumanResourcesCategory == value)
                    return;

                companyFinancialReportsProperties.HumanResourcesCategory = value;
                HandleCompanyHumanResourcesSelectedCategory();
                UpdateCompanyFinancialData();
            }
        }

        /// <summary>
        /// Only shows or hides the bar charts in the statement or ratios view. The stored data is
        /// not fetched again.
        /// </summary>
        public bool FinancialReportBarCharVisibilityState
        {
            get { return companyFinancialReportsProperties.ReportBarChartVisibility; }
            set
            {
                if (companyFinancialReportsProperties.ReportBarChartVisibility == value)
                    return;

                companyFinancialReportsProperties.ReportBarChartVisibility = value;
                HandleCompanyFinancialReportBarCharVisibilityState();
            }
        }

        /// <summary>
        /// Only shows or hides the bar charts in the corporate actions view, with no reload.
        /// </summary>
        public bool CorporateActionsBarCharVisibilityState
        {
            get { return companyFinancialReportsProperties.CorporateActionsBarChartVisibility; }
            set
            {
                if (companyFinancialReportsProperties.CorporateActionsBarChartVisibility == value)
                    return;

                companyFinancialReportsProperties.CorporateActionsBarChartVisibility = value;
                HandleCompanyCorporateActionsBarCharVisibilityState();
            }
        }

        public CompanyFinancialStatementPeriod FinancialStatementPeriod
        {
            get { return companyFinancialReportsProperties.Period; }
            set
            {
                // A repeated choice returns early for every period except Custom. Custom always
                // goes through, so choosing Custom again after the dialog has stored a new custom
                // value still refreshes the label and reloads.
                if (companyFinancialReportsProperties.Period != CompanyFinancialStatementPeriod.Custom && companyFinancialReportsProperties.Period == value)
                    return;

                companyFinancialReportsProperties.Period = value;
                HandleCompanySelectedFinancialReport();
                UpdateCompanyFinancialData();
            }
        }

        /// <summary>
        /// The growth flag is passed to the statement request, so a change updates the check mark
        /// and then reloads.
        /// </summary>
        public bool FinancialReportGrowthState
        {
            get { return companyFinancialReportsProperties.ReportGrowthState; }
            set
            {
                if (companyFinancialReportsProperties.ReportGrowthState == value)
                    return;

                companyFinancialReportsProperties.ReportGrowthState = value;
                HandleCompanyFinancialReportGrowthState();
                UpdateCompanyFinancialData();
            }
        }

        #region Screen Presistence info

        /// <summary>
        /// Identifies the window by its runtime type name and its WindowGUID, joined by "!".
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + "!" + WindowGUID;
        }

        /// <summary>
        /// A non-empty custom title is used on its own. Otherwise the title carries the company
        /// info and an appended label that ends with the translated statement type, so the default
        /// title follows type changes.
        /// </summary>
        public override IWindowTitleInfo GetWindowTitleInfo()
        {
            CompanyWindowTitleInfo defaultTitle = new CompanyWindowTitleInfo();
            defaultTitle.Title = new WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(defaultTitle.Title.Text))
            {
                defaultTitle.CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
                defaultTitle.TitleEndExtraParams.Add(
                    new WindowTitleTextItem(string.Format("{0}{1}{2}",
                                                                TcTextTranslation.ArabizingFormText("تقارير مالية", 1),
                                                                TcTextTranslation.ArabizingFormText(" - ", 0),
                                                                FinancialDataService.Instance.TranslateCompanyFinancialStatementType(FinancialStatementType))));
            }

            return defaultTitle;
        }

        /// <summary>
        /// The setter casts to CompanyFinancialReportsProperties, so passing any other
        /// clsProperties type throws InvalidCastException.
        /// </summary>
        public clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties((CompanyFinancialReportsProperties)value);
            }
        }

        /// <summary>
        /// Writes the window GUID, title, tab state, symbol and auto-link flag into the live
        /// properties object. It returns that object itself, not a copy.
        /// </summary>
        private CompanyFinancialReportsProperties GetProperties()
        {
            companyFinancialReportsProperties.WindowGUID = WindowGUID;
            companyFinancialReportsProperties.Title = CustomTitle;
            GetTabProperties(companyFinancialReportsProperties);

            companyFinancialReportsProperties.Symbol = CompanySymbol;
            companyFinancialReportsProperties.AutoLink = AutoLink;

            return companyFinancialReportsProperties;
        }

        /// <summary>
        /// The properties object is replaced before CompanySymbol is set, so the reload started by
        /// the symbol setter uses the restored type, range and period. After that, the labels,
        /// check marks and visible view are refreshed from the new object. If the restored symbol
        /// equals the current one, the setter returns early and nothing is reloaded here.
        /// </summary>
        private void SetProperties(CompanyFinancialReportsProperties properties)
        {
            companyFinancialReportsProperties = properties;

            CustomTitle = companyFinancialReportsProperties.Title;
            AutoLink = companyFinancialReportsProperties.AutoLink;
            SetTabProperties(companyFinancialReportsProperties);
            CompanySymbol = companyFinancialReportsProperties.Symbol;

            LoadToolBarProperties();
            HandleCompanySelectedFinancialReport();
        }
        #endregion Screen Presistence info

        /// <summary>
        /// InitDesigner must create the controls before anything touches them, and
        /// HandleCompanySelectedFinancialReport runs last because it needs both the toolbar items
        /// and the properties object. No data is loaded here, because the symbol is still empty.
        /// </summary>
        public CompanyFinancialDataScreen()
        {
            BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            InitializeComponent();
            InitDesigner();

            // Starts from the stored default properties. Assigning Properties later replaces this
            // object.
            companyFinancialReportsProperties = (CompanyFinancialReportsProperties)TickerChartLive_Properties.clsPropertiesReadWrite.ReadDefaultProperties(typeof(CompanyFinancialReportsProperties));
            SetControlsDirection();
            SetControlsText();
            InitFlatToolbar();
            HandleCompanySelectedFinancialReport();

            // The screen receives quote pushes for its whole lifetime. The Disposed handler
            // removes the registration.
            QuotesTopicService.Instance.RegisterSubscriber(this);
            Disposed += CompanyFinancialReportsScreen_Disposed;
        }

        /// <summary>
        /// Creates the toolbar, the warning control and the five content views, each docked to fill
        /// the area below the toolbar. The explicit locations and sizes are superseded by docking.
        /// </summary>
        private void InitDesigner()
        {
            autoHideToolbar = new CustomAutoHideToolbar();
            warningMessageControl = new WarningMessageControl(WarningMessageType.InfoMessage);
            financialOverViewControl = new CompanyOverviewContentControl();
            financialReportContentControl = new CompanyReportContentControl();
            financialHumanResourcesControl = new CompanyHumanResourcesContentControl();
            financialRatiosControl = new CompanyRatiosContentControl();
            financialCorporateActionsControl = new CompanyCorporateActionsContentControl();

            SuspendLayout();
            autoHideToolbar.Dock = DockStyle.Top;
            autoHideToolbar.Location = new Point(0, 0);
            autoHideToolbar.Padding = new Padding(5);
            autoHideToolbar.Size = new Size(611, 30);
            autoHideToolbar.TabStop = true;
            warningMessageControl.Dock = DockStyle.Fill;
            // The same informational text is used for every case that shows the warning: an index
            // or market entry, no connection, or a failed fetch.
            warningMessageControl.Message = TcTextTranslation.ArabizingFormText("ﻻ تتوفر لﻸسهم بعض البيانات المالية", 52);
            financialOverViewControl.BackColor = Color.Transparent;
            financialOverViewControl.Dock = DockStyle.Fill;
            financialOverViewControl.Location = new Point(0, 30);
            financialOverViewControl.Size = new Size(611, 515);
            financialOverViewControl.FinancialStatementTypeChanged += new CompanyOverviewContentControl.FinancialStatementOnClickEventHandler(OverviewControl_FinancialStatementTypeChanged);
            financialReportContentControl.BackColor = Color.Transparent;
            financialReportContentControl.Dock = DockStyle.Fill;
            financialReportContentControl.Location = new Point(0, 30);
            financialReportContentControl.Size = new Size(611, 515);
            financialHumanResourcesControl.BackColor = Color.Transparent;
            financialHumanResourcesControl.Dock = DockStyle.Fill;
            financialHumanResourcesControl.Location = new Point(0, 30);
            financialHumanResourcesControl.Size = new Size(611, 515);
            financialRatiosControl.BackColor = Color.Transparent;
            financialRatiosControl.Dock = DockStyle.Fill;
            financialRatiosControl.Location = new Point(0, 30);
            financialRatiosControl.Size = new Size(611, 515);
            financialCorporateActionsControl.BackColor = Color.Transparent;
            financialCorporateActionsControl.Dock = DockStyle.Fill;
            financialCorporateActionsControl.Location = new Point(0, 30);
            financialCorporateActionsControl.Size = new Size(611, 515);
            // The order of Add sets the z-order. The warning control, added first, is on top. The
            // toolbar, added last, is docked first, so the Fill controls share the space below it.
            Controls.Add(warningMessageControl);
            Controls.Add(financialOverViewControl);
            Controls.Add(financialReportContentControl);
            Controls.Add(financialHumanResourcesControl);
            Controls.Add(financialRatiosControl);
            Controls.Add(financialCorporateActionsControl);
            Controls.Add(autoHideToolbar);
            ResumeLayout(false);
        }

        /// <summary>
        /// The form is switched to right-to-left only in Arabic mode. Otherwise the inherited
        /// direction is kept.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            Text = TcTextTranslation.ArabizingFormText("تقارير مالية", 0);
        }

        /// <summary>
        /// Every toolbar item is created once here, including items the current type does not use.
        /// HandleAutoHideToolBarItemsVisibilityState later decides which items are placed on the
        /// toolbar and in what order.
        /// </summary>
        private void InitFlatToolbar()
        {
            // Each call appends its item and divider to the toolbar.
            // HandleCompanySelectedFinancialReport replaces that arrangement before the
            // constructor finishes.
            InitToolBarFinancialStatementTypeItems();
            InitToolBarPeriodItems();
            InitToolBarRangeItems();
            InitToolBarFinancialReportGrowthItem();
            InitToolBarFinancialReportBarCharVisibilityItem();
            InitToolBarCorporateActionsBarCharVisibilityItem();
            InitToolBarFinancialHumanResourcesCategories();
            InitToolBarAutoCompleteItem();

            Toolbar = autoHideToolbar;
        }

        /// <summary>
        /// Also sets the toolbar's own direction, so it must run before the other InitToolBar
        /// methods, which copy autoHideToolbar.RightToLeft onto their items.
        /// </summary>
        private void InitToolBarFinancialStatementTypeItems()
        {
            if (GlobalFlags.IsArabic)
                autoHideToolbar.RightToLeft = RightToLeft.Yes;

            financialStatementTypeToolbarItem = new FlatAutoHideToolbarItem();
            // Left empty here. HandleFinancialStatementSelectedType later fills it with the label
            // of the selected type.
            financialStatementTypeToolbarItem.ItemText = string.Empty;
            financialStatementTypeToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            financialStatementTypeToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            financialStatementTypeToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.FinancialReportsContextMenuIcon;
            financialStatementTypeToolbarItem.RightToLeft = autoHideToolbar.RightToLeft;
            // Each sub-item carries its enum value as its Tag, and
            // FinancialStatementType_MBI_SelectedValueChanged reads that value back from the
            // sender.
            financialStatementTypeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementType(CompanyFinancialStatementType.OtherData), CompanyFinancialStatementType.OtherData, FinancialStatementType_MBI_SelectedValueChanged, null);
            financialStatementTypeToolbarItem.AddSeparator();
            financialStatementTypeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementType(CompanyFinancialStatementType.FinancialPositionPoints), CompanyFinancialStatementType.FinancialPositionPoints, FinancialStatementType_MBI_SelectedValueChanged, null);
            financialStatementTypeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementType(CompanyFinancialStatementType.IncomeStatement), CompanyFinancialStatementType.IncomeStatement, FinancialStatementType_MBI_SelectedValueChanged, null);
            financialStatementTypeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementType(CompanyFinancialStatementType.Cashflow), CompanyFinancialStatementType.Cashflow, FinancialStatementType_MBI_SelectedValueChanged, null);
            financialStatementTypeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementType(CompanyFinancialStatementType.Ratios), CompanyFinancialStatementType.Ratios, FinancialStatementType_MBI_SelectedValueChanged, null);
            financialStatementTypeToolbarItem.AddSeparator();
            financialStatementTypeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementType(CompanyFinancialStatementType.ChangeInEquity), CompanyFinancialStatementType.ChangeInEquity, FinancialStatementType_MBI_SelectedValueChanged, null);
            financialStatementTypeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementType(CompanyFinancialStatementType.HumanResources), CompanyFinancialStatementType.HumanResources, FinancialStatementType_MBI_SelectedValueChanged, null);
            autoHideToolbar.Controls.Add(financialStatementTypeToolbarItem);
            toolBarDividerItem1 = new FlatAutoHideToolbarSeprator();
            autoHideToolbar.Controls.Add(toolBarDividerItem1);
        }

        /// <summary>
        /// A single toggle serves both the statement view and the ratios view.
        /// UpdateBarChartVisibility sends the flag to whichever of the two matches the selected
        /// type.
        /// </summary>
        private void InitToolBarFinancialReportBarCharVisibilityItem()
        {
            toolBarFinancialReportBarChartVisibilityItem = new FlatAutoHideToolbarItem();
            toolBarFinancialReportBarChartVisibilityItem.ItemText = TcTextTranslation.ArabizingFormText("أعمدة سفلية", 64);
            toolBarFinancialReportBarChartVisibilityItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            toolBarFinancialReportBarChartVisibilityItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            toolBarFinancialReportBarChartVisibilityItem.ItemImage = ObtaRia.Main.CurrentTheme.DetailedQuote_HideChart;
            toolBarFinancialReportBarChartVisibilityItem.RightToLeft = autoHideToolbar.RightToLeft;
            toolBarFinancialReportBarChartVisibilityItem.Click += AutoHideToolBar_FinanacialReportBarChartVisibility_Click;
            autoHideToolbar.Controls.Add(toolBarFinancialReportBarChartVisibilityItem);
            toolBarDividerItem5 = new FlatAutoHideToolbarSeprator();
            autoHideToolbar.Controls.Add(toolBarDividerItem5);
        }

        /// <summary>
        /// Separate toggle for the corporate actions view, backed by its own flag in the
        /// properties.
        /// </summary>
        private void InitToolBarCorporateActionsBarCharVisibilityItem()
        {
            toolBarCorporateActionsBarChartVisibilityItem = new FlatAutoHideToolbarItem();
            toolBarCorporateActionsBarChartVisibilityItem.ItemText = TcTextTranslation.ArabizingFormText("أعمدة سفلية", 64);
            toolBarCorporateActionsBarChartVisibilityItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            toolBarCorporateActionsBarChartVisibilityItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            toolBarCorporateActionsBarChartVisibilityItem.ItemImage = ObtaRia.Main.CurrentTheme.DetailedQuote_HideChart;
            toolBarCorporateActionsBarChartVisibilityItem.RightToLeft = autoHideToolbar.RightToLeft;
            toolBarCorporateActionsBarChartVisibilityItem.Click += AutoHideToolBar_CorporateActionsBarChartVisibility_Click;
            autoHideToolbar.Controls.Add(toolBarCorporateActionsBarChartVisibilityItem);
            toolBarDividerItem7 = new FlatAutoHideToolbarSeprator();
            autoHideToolbar.Controls.Add(toolBarDividerItem7);
        }

        /// <summary>
        /// The board and management items act as a two-way choice.
        /// HandleCompanyHumanResourcesSelectedCategory leaves at most one of them checked, based on
        /// the stored category.
        /// </summary>
        private void InitToolBarFinancialHumanResourcesCategories()
        {
            toolBarHumanResourcesCategoryBoardMemberItem = new FlatAutoHideToolbarItem();
            toolBarHumanResourcesCategoryBoardMemberItem.ItemText = TcTextTranslation.ArabizingFormText("أعضاء مجلس الإدارة", 47);
            toolBarHumanResourcesCategoryBoardMemberItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            toolBarHumanResourcesCategoryBoardMemberItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            toolBarHumanResourcesCategoryBoardMemberItem.ItemImage = null;
            toolBarHumanResourcesCategoryBoardMemberItem.RightToLeft = autoHideToolbar.RightToLeft;
            toolBarHumanResourcesCategoryBoardMemberItem.Click += AutoHideToolBar_Board_Click;
            autoHideToolbar.Controls.Add(toolBarHumanResourcesCategoryBoardMemberItem);
            toolBarHumanResourcesCategoryManamentItem = new FlatAutoHideToolbarItem();
            toolBarHumanResourcesCategoryManamentItem.ItemText = TcTextTranslation.ArabizingFormText("مجلس الإدارة التنفيذي", 46);
            toolBarHumanResourcesCategoryManamentItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            toolBarHumanResourcesCategoryManamentItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            toolBarHumanResourcesCategoryManamentItem.ItemImage = null;
            toolBarHumanResourcesCategoryManamentItem.RightToLeft = autoHideToolbar.RightToLeft;
            toolBarHumanResourcesCategoryManamentItem.Click += AutoHideToolBar_Management_Click;
            autoHideToolbar.Controls.Add(toolBarHumanResourcesCategoryManamentItem);
            toolBarDividerItem6 = new FlatAutoHideToolbarSeprator();
            autoHideToolbar.Controls.Add(toolBarDividerItem6);
        }

        /// <summary>
        /// Builds the range menu with Annual, Int and LQ. HandleFinancialStatementRangeItems
        /// replaces this first list with the ranges the selected type supports.
        /// </summary>
        private void InitToolBarPeriodItems()
        {
            financialStatementRangeToolbarItem = new FlatAutoHideToolbarItem();
            financialStatementRangeToolbarItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            financialStatementRangeToolbarItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            financialStatementRangeToolbarItem.ItemImage = ObtaRia.Main.CurrentTheme.CompanyTrades_Calender;
            financialStatementRangeToolbarItem.RightToLeft = autoHideToolbar.RightToLeft;
            financialStatementRangeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange.Annual, false), CompanyFinancialStatementRange.Annual, FinancialStatementRange_MBI_SelectedValueChanged, null);
            financialStatementRangeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange.Int, false), CompanyFinancialStatementRange.Int, FinancialStatementRange_MBI_SelectedValueChanged, null);
            financialStatementRangeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange.LQ, true), CompanyFinancialStatementRange.LQ, FinancialStatementRange_MBI_SelectedValueChanged, null);
            autoHideToolbar.Controls.Add(financialStatementRangeToolbarItem);
            toolBarDividerItem2 = new FlatAutoHideToolbarSeprator();
            autoHideToolbar.Controls.Add(toolBarDividerItem2);
        }

        /// <summary>
        /// This item's check mark mirrors ReportGrowthState, and clicking it requests the opposite
        /// value.
        /// </summary>
        private void InitToolBarFinancialReportGrowthItem()
        {
            toolBarFinancialReportRestatedItem = new FlatAutoHideToolbarItem();
            toolBarFinancialReportRestatedItem.ItemText = TcTextTranslation.ArabizingFormText("إظهار بيانات السنوات السابقة المعالجة", 110);
            toolBarFinancialReportRestatedItem.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            toolBarFinancialReportRestatedItem.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            toolBarFinancialReportRestatedItem.ItemImage = null;
            toolBarFinancialReportRestatedItem.RightToLeft = autoHideToolbar.RightToLeft;
            toolBarFinancialReportRestatedItem.Click += AutoHideToolBar_FinancialReportRestated_Click;
            autoHideToolbar.Controls.Add(toolBarFinancialReportRestatedItem);
            toolBarDividerItem4 = new FlatAutoHideToolbarSeprator();
            autoHideToolbar.Controls.Add(toolBarDividerItem4);
        }

        /// <summary>
        /// Builds both period menus. In the OnLY menu, every choice above Year3, and Custom, is
        /// tagged with a feature type. In the NotOnLY menu, only Year20, Year25 and Custom are
        /// tagged, so Year5 and Year10 are untagged there.
        /// FinancialStatementPeriod_MBI_SelectedValueChanged also checks authorization when an item
        /// is chosen.
        /// </summary>
        private void InitToolBarRangeItems()
        {
            financialStatementPeriodToolbarItemOnLY = new FlatAutoHideToolbarItem();
            financialStatementPeriodToolbarItemOnLY.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            financialStatementPeriodToolbarItemOnLY.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            financialStatementPeriodToolbarItemOnLY.ItemImage = ObtaRia.Main.CurrentTheme.TechnicalStrategyReports_Interval;
            financialStatementPeriodToolbarItemOnLY.RightToLeft = autoHideToolbar.RightToLeft;
            // Starting text only. HandleFinancialStatementSelectedPeriod replaces it with the
            // selected period.
            financialStatementPeriodToolbarItemOnLY.ItemText = TcTextTranslation.ArabizingFormText("الفترة", 76);
            financialStatementPeriodToolbarItemOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Year3, true), CompanyFinancialStatementPeriod.Year3, FinancialStatementPeriod_MBI_SelectedValueChanged, null);
            financialStatementPeriodToolbarItemOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Year5, true), CompanyFinancialStatementPeriod.Year5, FinancialStatementPeriod_MBI_SelectedValueChanged, null).FeatureType = FeatureType.DisplayFinancialReportMoreThanThreeYears;
            financialStatementPeriodToolbarItemOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Year10, true), CompanyFinancialStatementPeriod.Year10, FinancialStatementPeriod_MBI_SelectedValueChanged, null).FeatureType = FeatureType.DisplayFinancialReportMoreThanThreeYears;
            financialStatementPeriodToolbarItemOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Year20, true), CompanyFinancialStatementPeriod.Year20, FinancialStatementPeriod_MBI_SelectedValueChanged, null).FeatureType = FeatureType.DisplayFinancialReportMoreThanThreeYears;
            financialStatementPeriodToolbarItemOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Year25, true), CompanyFinancialStatementPeriod.Year25, FinancialStatementPeriod_MBI_SelectedValueChanged, null).FeatureType = FeatureType.DisplayFinancialReportMoreThanThreeYears;
            financialStatementPeriodToolbarItemOnLY.AddSeparator();
            financialStatementPeriodToolbarItemOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Custom, true), CompanyFinancialStatementPeriod.Custom, FinancialStatementPeriod_MBI_SelectedValueChanged, null).FeatureType = FeatureType.DisplayCompanyCustomFinancialReports;
            autoHideToolbar.Controls.Add(financialStatementPeriodToolbarItemOnLY);
            financialStatementPeriodToolbarItemNotOnLY = new FlatAutoHideToolbarItem();
            financialStatementPeriodToolbarItemNotOnLY.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            financialStatementPeriodToolbarItemNotOnLY.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            financialStatementPeriodToolbarItemNotOnLY.ItemImage = ObtaRia.Main.CurrentTheme.TechnicalStrategyReports_Interval;
            financialStatementPeriodToolbarItemNotOnLY.RightToLeft = autoHideToolbar.RightToLeft;
            financialStatementPeriodToolbarItemNotOnLY.ItemText = TcTextTranslation.ArabizingFormText("من", 92);
            financialStatementPeriodToolbarItemNotOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Year3, false), CompanyFinancialStatementPeriod.Year3, FinancialStatementPeriod_MBI_SelectedValueChanged, null);
            financialStatementPeriodToolbarItemNotOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Year5, false), CompanyFinancialStatementPeriod.Year5, FinancialStatementPeriod_MBI_SelectedValueChanged, null);
            financialStatementPeriodToolbarItemNotOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Year10, false), CompanyFinancialStatementPeriod.Year10, FinancialStatementPeriod_MBI_SelectedValueChanged, null);
            financialStatementPeriodToolbarItemNotOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Year20, false), CompanyFinancialStatementPeriod.Year20, FinancialStatementPeriod_MBI_SelectedValueChanged, null).FeatureType = FeatureType.DisplayFinancialReportMoreThanThreeYears;
            financialStatementPeriodToolbarItemNotOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Year25, false), CompanyFinancialStatementPeriod.Year25, FinancialStatementPeriod_MBI_SelectedValueChanged, null).FeatureType = FeatureType.DisplayFinancialReportMoreThanThreeYears;
            financialStatementPeriodToolbarItemNotOnLY.AddSeparator();
            financialStatementPeriodToolbarItemNotOnLY.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Custom, false), CompanyFinancialStatementPeriod.Custom, FinancialStatementPeriod_MBI_SelectedValueChanged, null).FeatureType = FeatureType.DisplayFinancialReportMoreThanThreeYears;
            autoHideToolbar.Controls.Add(financialStatementPeriodToolbarItemNotOnLY);
            toolBarDividerItem3 = new FlatAutoHideToolbarSeprator();
            autoHideToolbar.Controls.Add(toolBarDividerItem3);
        }

        private void InitToolBarAutoCompleteItem()
        {
            // Indices and funds are left out of the suggestions, so only companies with financial
            // statements can be chosen.
            autoCompleteTextBoxControl = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.IndicesAndFunds);
            autoCompleteTextBoxControl.IsStreched = true;
            autoCompleteTextBoxControl.RightToLeft = autoHideToolbar.RightToLeft;
            autoCompleteTextBoxControl.Width = 220;
            autoCompleteTextBoxControl.DefaultText = TcTextTranslation.ArabizingFormText("أدخل رمز الشركة أو اسمها", 46);
            autoCompleteTextBoxControl.ItemSelected += AutoCompleteTextBox_ItemSelected;
            autoHideToolbar.Controls.Add(autoCompleteTextBoxControl);
        }

        private void AutoHideToolBar_FinancialReportRestated_Click(object sender, EventArgs e)
        {
            // Requests the inverse of the current check mark. The setter's handler then sets the
            // mark from the stored value.
            FinancialReportGrowthState = !toolBarFinancialReportRestatedItem.Checked;
        }

        private void AutoHideToolBar_Management_Click(object sender, EventArgs e)
        {
            // The setter reloads data and updates both check marks. The two lines after it set the
            // same marks again.
            HumanResourcesCategory = CompanyHumanResourcesType.Management;
            toolBarHumanResourcesCategoryManamentItem.Checked = true;
            toolBarHumanResourcesCategoryBoardMemberItem.Checked = false;
        }

        private void AutoHideToolBar_Board_Click(object sender, EventArgs e)
        {
            HumanResourcesCategory = CompanyHumanResourcesType.Board;
            toolBarHumanResourcesCategoryBoardMemberItem.Checked = true;
            toolBarHumanResourcesCategoryManamentItem.Checked = false;
        }

        private void FinancialStatementType_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            // The Tag holds the enum value given to AddSubItem. The cast would throw if a sender
            // without such a Tag raised this handler.
            FinancialStatementType = (CompanyFinancialStatementType)((ToolStripItem)sender).Tag;
        }

        private void FinancialStatementRange_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            FinancialStatementRange = (CompanyFinancialStatementRange)((ToolStripItem)sender).Tag;
        }

        private void FinancialStatementPeriod_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            // Custom and the fixed periods take different paths. Both check authorization before
            // anything changes, so a refused choice leaves the period, label and data as they
            // were.
            CompanyFinancialStatementPeriod curSelectedPeriod = (CompanyFinancialStatementPeriod)((ToolStripItem)sender).Tag;
            if (curSelectedPeriod == CompanyFinancialStatementPeriod.Custom)
            {
                UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
                // Custom periods need their own feature. Without it, the user sees the reason and
                // the dialog never opens.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.DisplayCompanyCustomFinancialReports, out unAuthorizedReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.DisplayCompanyCustomFinancialReports, this, unAuthorizedReason);
                    return;
                }

                // The dialog is told whether the range is Annual and is preloaded with the last
                // custom value. Cancelling leaves the stored custom value and the period
                // unchanged.
                var customPeriodDialog = new FinancialReportCustomPeriodDialog(FinancialStatementRange == CompanyFinancialStatementRange.Annual);
                customPeriodDialog.SelectedPeriod = companyFinancialReportsProperties.FinancialReportCustomPeriod;
                if (customPeriodDialog.ShowDialog() != DialogResult.OK)
                    return;

                companyFinancialReportsProperties.FinancialReportCustomPeriod = customPeriodDialog.SelectedPeriod;
                CompanyFinancialStatementPeriod selectedPeriod;
                // Enum.TryParse accepts any numeric string, even one with no named member, so
                // IsDefaultPeriod limits success to Year3 through Year25. A custom value equal to
                // one of those members is stored as that plain period. Any other value is stored
                // as Custom, and the raw number stays in FinancialReportCustomPeriod.
                if (Enum.TryParse<CompanyFinancialStatementPeriod>(ConversionUtils.ToString(customPeriodDialog.SelectedPeriod), out selectedPeriod) && IsDefaultPeriod(selectedPeriod))
                    FinancialStatementPeriod = selectedPeriod;
                else
                    FinancialStatementPeriod = CompanyFinancialStatementPeriod.Custom;
            }
            else
            {
                UnAuthorizedFeatureReason unAuthorizedReason = default(UnAuthorizedFeatureReason);
                // Applies the same extended-history rule as IsScreenSpecificFeaturesAreAuthorized,
                // but uses the candidate period instead of the stored one.
                if (FinancialDataService.Instance.IsPeriodOverThreeYears(FinancialStatementRange, (int)curSelectedPeriod) && !AuthorizationService.Instance.IsAuthorized(FeatureType.DisplayFinancialReportMoreThanThreeYears, out unAuthorizedReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.DisplayFinancialReportMoreThanThreeYears, this, unAuthorizedReason);
                    return;
                }

                FinancialStatementPeriod = (CompanyFinancialStatementPeriod)((ToolStripItem)sender).Tag;
            }
        }

        /// <summary>
        /// Returns true only for the five fixed choices, Year3, Year5, Year10, Year20 and Year25.
        /// Custom and any unnamed value give false.
        /// </summary>
        private bool IsDefaultPeriod(CompanyFinancialStatementPeriod curPeriod)
        {
            switch (curPeriod)
            {
                case CompanyFinancialStatementPeriod.Year3:
                case CompanyFinancialStatementPeriod.Year5:
                case CompanyFinancialStatementPeriod.Year10:
                case CompanyFinancialStatementPeriod.Year20: return true;
                case CompanyFinancialStatementPeriod.Year25: return true;
                default: return false;
            }
        }

        private void AutoCompleteTextBox_ItemSelected(CompanyRowInfo company)
        {
            // Goes through the symbol setter, so choosing the company already shown does nothing.
            CompanySymbol = company.Symbol;
        }

        private void OverviewControl_FinancialStatementTypeChanged(CompanyFinancialStatementType type)
        {
            // The overview view can switch the type directly. This goes through the same setter as
            // the toolbar menu, so the toolbar and the visible view stay in step.
            FinancialStatementType = type;
        }

        private void AutoHideToolBar_FinanacialReportBarChartVisibility_Click(object sender, EventArgs e)
        {
            FinancialReportBarCharVisibilityState = !toolBarFinancialReportBarChartVisibilityItem.Checked;
        }

        private void AutoHideToolBar_CorporateActionsBarChartVisibility_Click(object sender, EventArgs e)
        {
            CorporateActionsBarCharVisibilityState = !toolBarCorporateActionsBarChartVisibilityItem.Checked;
        }

        private void UpdateBarChartVisibility()
        {
            // The statement and ratios views share ReportBarChartVisibility. Only the view for the
            // current type is told about the change, and LoadToolBarProperties sends the flag
            // again after each toolbar rebuild.
            if (FinancialStatementType == CompanyFinancialStatementType.Ratios)
                financialRatiosControl.BarCharVisibilityChanged(FinancialReportBarCharVisibilityState);
            else
                financialReportContentControl.BarCharVisibilityChanged(FinancialReportBarCharVisibilityState);
        }

        private void UpdateCorporateActionsBarChartVisibility()
        {
            financialCorporateActionsControl.BarCharVisibilityChanged(CorporateActionsBarCharVisibilityState);
        }

        private void CompanyFinancialReportsScreen_Disposed(object sender, EventArgs e)
        {
            // Removes the subscription registered in the constructor, so the quotes service stops
            // pushing to a disposed screen.
            QuotesTopicService.Instance.UnRegisterSubscriber(this);
        }

        #region Public Handlers

        /// <summary>
        /// Rebuilds the toolbar, refreshes the type label, hides all five views and then shows the
        /// one that matches the type. An unknown type leaves every view hidden. No data is loaded
        /// here, so callers that need fresh data follow this with UpdateCompanyFinancialData.
        /// </summary>
        private void HandleCompanySelectedFinancialReport()
        {
            HandleAutoHideToolBarItemsVisibilityState();

            HandleFinancialStatementSelectedType();

            financialOverViewControl.Visible = false;
            financialReportContentControl.Visible = false;
            financialHumanResourcesControl.Visible = false;
            financialRatiosControl.Visible = false;
            financialCorporateActionsControl.Visible = false;

            switch (FinancialStatementType)
            {
                case CompanyFinancialStatementType.OtherData:
                    financialOverViewControl.Visible = true;
                    break;
                case CompanyFinancialStatementType.FinancialPositionPoints:
                case CompanyFinancialStatementType.IncomeStatement:
                case CompanyFinancialStatementType.Cashflow:
                    financialReportContentControl.Visible = true;
                    break;
                case CompanyFinancialStatementType.Ratios:
                    financialRatiosControl.Visible = true;
                    break;
                case CompanyFinancialStatementType.HumanResources:
                    financialHumanResourcesControl.Visible = true;
                    break;
                case CompanyFinancialStatementType.ChangeInEquity:
                    financialCorporateActionsControl.Visible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the toolbar and re-adds its controls in display order for the stored type. The
        /// three statement types get the range, period, growth and bar chart items. Ratios gets the
        /// same items without growth. HumanResources gets the two category items, and
        /// ChangeInEquity gets its bar chart toggle. OtherData gets only the type menu and the
        /// search box.
        /// </summary>
        private void HandleAutoHideToolBarItemsVisibilityState()
        {
            autoHideToolbar.Controls.Clear();
            autoHideToolbar.Controls.Add(financialStatementTypeToolbarItem);
            autoHideToolbar.Controls.Add(toolBarDividerItem1);

            switch (companyFinancialReportsProperties.Type)
            {
                case CompanyFinancialStatementType.FinancialPositionPoints:
                case CompanyFinancialStatementType.IncomeStatement:
                case CompanyFinancialStatementType.Cashflow:
                    autoHideToolbar.Controls.Add(financialStatementRangeToolbarItem);
                    autoHideToolbar.Controls.Add(toolBarDividerItem2);
                    // The period menu is chosen from the range stored at this moment: OnLY for
                    // Annual and NotOnLY for any other range.
                    if (companyFinancialReportsProperties.Range == CompanyFinancialStatementRange.Annual)
                        autoHideToolbar.Controls.Add(financialStatementPeriodToolbarItemOnLY);
                    else
                        autoHideToolbar.Controls.Add(financialStatementPeriodToolbarItemNotOnLY);

                    autoHideToolbar.Controls.Add(toolBarDividerItem3);
                    autoHideToolbar.Controls.Add(toolBarFinancialReportRestatedItem);
                    autoHideToolbar.Controls.Add(toolBarDividerItem4);
                    autoHideToolbar.Controls.Add(toolBarFinancialReportBarChartVisibilityItem);
                    autoHideToolbar.Controls.Add(toolBarDividerItem5);
                    break;
                case CompanyFinancialStatementType.Ratios:
                    autoHideToolbar.Controls.Add(financialStatementRangeToolbarItem);
                    autoHideToolbar.Controls.Add(toolBarDividerItem2);
                    if (companyFinancialReportsProperties.Range == CompanyFinancialStatementRange.Annual)
                        autoHideToolbar.Controls.Add(financialStatementPeriodToolbarItemOnLY);
                    else
                        autoHideToolbar.Controls.Add(financialStatementPeriodToolbarItemNotOnLY);

                    autoHideToolbar.Controls.Add(toolBarDividerItem3);
                    autoHideToolbar.Controls.Add(toolBarFinancialReportBarChartVisibilityItem);
                    autoHideToolbar.Controls.Add(toolBarDividerItem5);
                    break;
                case CompanyFinancialStatementType.HumanResources:
                    autoHideToolbar.Controls.Add(toolBarHumanResourcesCategoryBoardMemberItem);
                    autoHideToolbar.Controls.Add(toolBarHumanResourcesCategoryManamentItem);
                    autoHideToolbar.Controls.Add(toolBarDividerItem6);
                    break;
                case CompanyFinancialStatementType.ChangeInEquity:
                    autoHideToolbar.Controls.Add(toolBarCorporateActionsBarChartVisibilityItem);
                    autoHideToolbar.Controls.Add(toolBarDividerItem7);
                    break;
            }
            // Rebuilds the range sub-menu for the type. This can rewrite the stored range, and the
            // label refresh below then picks up the new value.
            HandleFinancialStatementRangeItems(companyFinancialReportsProperties.Type);
            autoHideToolbar.Controls.Add(autoCompleteTextBoxControl);
            Toolbar = autoHideToolbar;

            // Refreshes labels, check marks and the views' bar chart state from the stored
            // properties after the controls have been re-added.
            LoadToolBarProperties();
        }

        private void HandleCompanyFinancialReportGrowthState()
        {
            toolBarFinancialReportRestatedItem.Checked = companyFinancialReportsProperties.ReportGrowthState;
        }

        /// <summary>
        /// Fills the range menu according to the type. FinancialPositionPoints and Cashflow list
        /// Annual, Int and LQ. IncomeStatement lists Annual and Int. Ratios lists Annual and LQ.
        /// Any other type gets an empty menu. A stored range that the type does not list is reset
        /// to Annual directly on the properties, which skips the setter, so the period is not reset
        /// and no reload starts. For example, Ratios with Int stored becomes Ratios with Annual.
        /// </summary>
        private void HandleFinancialStatementRangeItems(CompanyFinancialStatementType type)
        {
            financialStatementRangeToolbarItem.MenuItems.Clear();
            switch (type)
            {
                case CompanyFinancialStatementType.FinancialPositionPoints:
                case CompanyFinancialStatementType.Cashflow:
                    financialStatementRangeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange.Annual, false), CompanyFinancialStatementRange.Annual, FinancialStatementRange_MBI_SelectedValueChanged, null);
                    financialStatementRangeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange.Int, false), CompanyFinancialStatementRange.Int, FinancialStatementRange_MBI_SelectedValueChanged, null);
                    financialStatementRangeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange.LQ, true), CompanyFinancialStatementRange.LQ, FinancialStatementRange_MBI_SelectedValueChanged, null);
                    break;
                case CompanyFinancialStatementType.IncomeStatement:
                    financialStatementRangeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange.Annual, false), CompanyFinancialStatementRange.Annual, FinancialStatementRange_MBI_SelectedValueChanged, null);
                    financialStatementRangeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange.Int, false), CompanyFinancialStatementRange.Int, FinancialStatementRange_MBI_SelectedValueChanged, null);
                    if (companyFinancialReportsProperties.Range == CompanyFinancialStatementRange.LQ)
                        companyFinancialReportsProperties.Range = CompanyFinancialStatementRange.Annual;
                    break;
                case CompanyFinancialStatementType.Ratios:
                    financialStatementRangeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange.Annual, false), CompanyFinancialStatementRange.Annual, FinancialStatementRange_MBI_SelectedValueChanged, null);
                    financialStatementRangeToolbarItem.AddSubItem(FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange.LQ, true), CompanyFinancialStatementRange.LQ, FinancialStatementRange_MBI_SelectedValueChanged, null);
                    if (companyFinancialReportsProperties.Range == CompanyFinancialStatementRange.Int)
                        companyFinancialReportsProperties.Range = CompanyFinancialStatementRange.Annual;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Entry point for every reload, used by the setters, Reset and SetProperties. It decides
        /// between showing the warning and starting the loader for the current type. Any exception
        /// is logged and leaves the screen as it was.
        /// </summary>
        private void UpdateCompanyFinancialData()
        {
            try
            {
                CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(CompanySymbol);
                // A symbol with no company info, such as the empty starting symbol, stops here
                // without touching the warning or the views.
                if (companyInfo == null)
                    return;

                UpdateWindowTitle();
                // Indices, and companies whose market abbreviation equals Constants.txtMarket, are
                // not requested. The same applies when there is no connection. In all these cases
                // only the warning is shown, and it stays visible until HandleCompanyFinancialData
                // hides it on a later load.
                if (MarketsInfoService.Instance.IsIndex(companyInfo.Symbol) || companyInfo.Market.Abrv == Constants.txtMarket)
                    warningMessageControl.Visible = true;
                else if (!ApplicationStateService.Instance.IsConnectedToInternet)
                    warningMessageControl.Visible = true;
                else
                    HandleCompanyFinancialData(companyInfo.CompanyID);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        /// <summary>
        /// Per-company cache of field definitions shared by the statement and ratios loaders. The
        /// CompanySymbol setter clears it, and it is written only in the UI-thread callbacks.
        /// </summary>
        private CompanyFinancialFieldInfoResponse[] companyFinancialFieldInfo;

        /// <summary>
        /// Hides the warning at the start. A loader shows it again if its fetch fails.
        /// </summary>
        private void HandleCompanyFinancialData(string companyID)
        {
            warningMessageControl.Visible = false;

            #region Set Toolbar Menu Items

            // Makes sure the stored range is one the visible range menu offers. If no sub-item's
            // Tag equals the range, the range of the first sub-item is written directly, without
            // the setter. HandleFinancialStatementRangeItems lists Annual first in every non-empty
            // menu, so Annual is the fallback.
            if (financialStatementRangeToolbarItem.Visible && financialStatementRangeToolbarItem.MenuItems.Count > 0)
            {
                bool isSelectedRangeValid = false;
                foreach (var item in financialStatementRangeToolbarItem.MenuItems)
                {
                    if ((CompanyFinancialStatementRange)((FlatToolbarSubItem)item).Tag == FinancialStatementRange)
                        isSelectedRangeValid = true;
                }
                if (!isSelectedRangeValid)
                    companyFinancialReportsProperties.Range = (CompanyFinancialStatementRange)((FlatToolbarSubItem)financialStatementRangeToolbarItem.MenuItems[0]).Tag;
            }
            #endregion Set Toolbar Menu Items

            // The view gets the symbol before its load starts. Each branch matches a view made
            // visible by HandleCompanySelectedFinancialReport.
            switch (FinancialStatementType)
            {
                case CompanyFinancialStatementType.OtherData:
                    financialOverViewControl.CompanySymbol = CompanySymbol;
                    financialOverViewControl.GetCompanyOverviewData(companyID);
                    break;
                case CompanyFinancialStatementType.FinancialPositionPoints:
                case CompanyFinancialStatementType.IncomeStatement:
                case CompanyFinancialStatementType.Cashflow:
                    financialReportContentControl.CompaySymbol = CompanySymbol;
                    GetCompanyFinancialReportData(companyID);
                    break;
                case CompanyFinancialStatementType.Ratios:
                    financialRatiosControl.CompaySymbol = CompanySymbol;
                    GetCompanyRatiosData(companyID);
                    break;
                case CompanyFinancialStatementType.HumanResources:
                    financialHumanResourcesControl.CompaySymbol = CompanySymbol;
                    GetCompanyHumanResourcesData(companyID);
                    break;
                case CompanyFinancialStatementType.ChangeInEquity:
                    financialCorporateActionsControl.CompanySymbol = CompanySymbol;
                    GetCompanyCorporateActions(companyID);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps the three statement types to the report type the service expects. Any other type
        /// falls back to BalanceSheet, and only the statement loader uses the result.
        /// </summary>
        private FinancialStatementReportType GetReportType()
        {
            switch (FinancialStatementType)
            {
                case CompanyFinancialStatementType.FinancialPositionPoints:
                    return FinancialStatementReportType.BalanceSheet;
                case CompanyFinancialStatementType.IncomeStatement:
                    return FinancialStatementReportType.ProfitAndLoss;
                case CompanyFinancialStatementType.Cashflow:
                    return FinancialStatementReportType.CashFlow;
                default:
                    return FinancialStatementReportType.BalanceSheet;
            }
        }

        /// <summary>
        /// Loads statement data in two stages: the company's field definitions (skipped when
        /// cached), then the report rows for the current type, range, period and growth flag. Both
        /// stages must succeed, or the warning is shown instead of data.
        /// </summary>
        private void GetCompanyFinancialReportData(string companyID)
        {
            financialReportContentControl.ShowLoading();
            financialReportContentControl.HandleNoteVisibility(false);
            // The symbol is captured so the callback can drop a result that arrives after the user
            // has switched company.
            string requestSymbol = CompanySymbol;
            // Local copy of the cache, so the worker reads a fixed value and never writes the
            // shared field.
            CompanyFinancialFieldInfoResponse[] fieldInfo = companyFinancialFieldInfo;
            // MethodInvoker.BeginInvoke runs this delegate on a thread-pool thread, so the
            // OnCurrentThread service calls below run off the UI thread.
            new MethodInvoker(delegate
            {
                // Field definitions are fetched only when no cached copy exists. A failed fetch
                // leaves fieldInfo null, and the report request is then skipped.
                if (fieldInfo == null)
                {
                    FinancialDataResponse reponse = FinancialDataService.Instance.GetCompanyFinancialFieldsOnCurrentThread(companyID);
                    if (reponse.IsSuccess)
                        fieldInfo = (CompanyFinancialFieldInfoResponse[])reponse.Result;
                }

                List<CompanyFinancialReportDataReponse> reportData = null;
                if (fieldInfo != null)
                {
                    // Range, period and growth flag are read here on the worker, at the moment the
                    // request is built.
                    FinancialDataResponse reponse = FinancialDataService.Instance.GetCompanyFinancialReportsDataOnCurrentThread(companyID, GetReportType(),
                        FinancialStatementRange, GetReportSelectedPeriod(), FinancialReportGrowthState);
                    if (reponse.IsSuccess)
                        reportData = (List<CompanyFinancialReportDataReponse>)reponse.Result;
                }

                // Marshals the result back to the UI thread through the main form before touching
                // any control.
                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
                {
                    // The loading indicator is hidden before the stale-symbol check, so a
                    // discarded result still clears it.
                    financialReportContentControl.HideLoading();
                    if (requestSymbol != CompanySymbol)
                        return;
                    // The cache is filled only if it is still empty, so a copy already stored by
                    // another load is kept.
                    if (companyFinancialFieldInfo == null)
                        companyFinancialFieldInfo = fieldInfo;
                    // Missing field definitions or missing report rows both end in the warning,
                    // and the view keeps whatever it showed before.
                    if (companyFinancialFieldInfo == null || reportData == null)
                        warningMessageControl.Visible = true;
                    else
                    {
                        warningMessageControl.Visible = false;
                        financialReportContentControl.HandleNoteVisibility(true);
                        financialReportContentControl.LoadData(GetReportType(), companyFinancialFieldInfo, reportData);
                    }
                }));
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Same two-stage pattern as GetCompanyFinancialReportData, including the stale-symbol
        /// check and the shared cache. The second request fetches ratios for the current range and
        /// period and takes no report type or growth flag.
        /// </summary>
        private void GetCompanyRatiosData(string companyID)
        {
            financialRatiosControl.ShowLoading();
            financialRatiosControl.HandleNoteVisibility(false);
            string requestSymbol = CompanySymbol;
            CompanyFinancialFieldInfoResponse[] fieldInfo = companyFinancialFieldInfo;
            new MethodInvoker(delegate
            {
                if (fieldInfo == null)
                {
                    FinancialDataResponse reponse = FinancialDataService.Instance.GetCompanyFinancialFieldsOnCurrentThread(companyID);
                    if (reponse.IsSuccess)
                        fieldInfo = (CompanyFinancialFieldInfoResponse[])reponse.Result;
                }

                List<CompanyFinancialReportDataReponse> ratiosData = null;
                if (fieldInfo != null)
                {
                    FinancialDataResponse reponse = FinancialDataService.Instance.GetCompanyFinancialRatiosDataOnCurrentThread(companyID, FinancialStatementRange, GetReportSelectedPeriod());
                    if (reponse.IsSuccess)
                        ratiosData = (List<CompanyFinancialReportDataReponse>)reponse.Result;
                }

                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
                {
                    financialRatiosControl.HideLoading();
                    if (requestSymbol != CompanySymbol)
                        return;
                    if (companyFinancialFieldInfo == null)
                        companyFinancialFieldInfo = fieldInfo;
                    if (companyFinancialFieldInfo == null || ratiosData == null)
                        warningMessageControl.Visible = true;
                    else
                    {
                        warningMessageControl.Visible = false;
                        financialRatiosControl.HandleNoteVisibility(true);
                        financialRatiosControl.LoadData(companyFinancialFieldInfo, ratiosData);
                    }
                }));
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Fetches people data for the current human resources category on a worker and loads it on
        /// the UI thread. A failed fetch shows the warning. This path uses no cache and no symbol
        /// capture.
        /// </summary>
        private void GetCompanyHumanResourcesData(string companyID)
        {
            financialHumanResourcesControl.ShowLoading();
            new MethodInvoker(delegate
            {
                FinancialDataResponse response = FinancialDataService.Instance.GetCompanyHumanResourcesData(companyID, HumanResourcesCategory);
                CompanyHumanResourcesInfoResponse[] data = null;
                if (response.IsSuccess)
                    data = (CompanyHumanResourcesInfoResponse[])response.Result;

                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
                {
                    financialHumanResourcesControl.HideLoading();
                    if (data == null)
                        warningMessageControl.Visible = true;
                    else
                    {
                        warningMessageControl.Visible = false;
                        financialHumanResourcesControl.LoadData(data);
                    }
                }));
            }).BeginInvoke(null, null);
        }

        /// <summary>
        /// Needs two results, dividends and corporate actions, before the view is loaded. If either
        /// is missing, the warning is shown.
        /// </summary>
        private void GetCompanyCorporateActions(string companyID)
        {
            financialCorporateActionsControl.ShowLoading();
            new MethodInvoker(delegate
            {
                // Users without the extended-history feature get 3 years of dividends and everyone
                // else gets 5, for example 3 for a user limited to three years.
                int numberOfTopYears = 5;
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.DisplayFinancialReportMoreThanThreeYears))
                    numberOfTopYears = 3;

                // Dividends are always requested with the Annual range, whatever range is stored
                // for the statement views.
                FinancialDataResponse response = FinancialDataService.Instance.GetCompanyOverviewFinancialDataOnCurrentThread(companyID, OverviewFinancialVisualReport.Dividends, CompanyFinancialStatementRange.Annual, numberOfTopYears);
                List<CompanyFinancialOveriewVisualReportResponse> divedendsData = null;
                if (response.IsSuccess)
                    divedendsData = (List<CompanyFinancialOveriewVisualReportResponse>)response.Result;

                List<CompanyCorporateActionInfoResponse> corporateActionsData = null;
                // The corporate actions request is sent only after the dividends request has
                // succeeded.
                if (divedendsData != null)
                {
                    FinancialDataResponse corporateActionsResponse = FinancialDataService.Instance.GetCompanyCorporateActionsOnCurrentThread(companyID);
                    if (corporateActionsResponse.IsSuccess)
                        corporateActionsData = (List<CompanyCorporateActionInfoResponse>)corporateActionsResponse.Result;
                }

                TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate ()
                {
                    financialCorporateActionsControl.HideLoading();
                    if (divedendsData == null || corporateActionsData == null)
                        warningMessageControl.Visible = true;
                    else
                    {
                        warningMessageControl.Visible = false;
                        financialCorporateActionsControl.LoadData(corporateActionsData, divedendsData);
                    }
                }));
            }).BeginInvoke(null, null);
        }

        private void HandleFinancialStatementSelectedType()
        {
            // Sets the type menu's text to the translated selected type and refreshes the window
            // title, whose default form includes that label.
            financialStatementTypeToolbarItem.ItemText = FinancialDataService.Instance.TranslateCompanyFinancialStatementType(companyFinancialReportsProperties.Type);
            // update window title
            UpdateWindowTitle();
        }

        private void HandleFinancialStatementSelectedRange()
        {
            // Labels the range menu with the stored range, passing true as the second argument,
            // unlike the sub-item labels, which pass false for Annual and Int.
            financialStatementRangeToolbarItem.ItemText = FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(companyFinancialReportsProperties.Range, true);
        }

        /// <summary>
        /// Labels whichever period menu fits the current range. For Custom, it shows the stored
        /// custom value, prefixed by the Custom label unless the value equals one of the five fixed
        /// periods.
        /// </summary>
        private void HandleFinancialStatementSelectedPeriod()
        {
            if (FinancialStatementPeriod == CompanyFinancialStatementPeriod.Custom)
            {
                CompanyFinancialStatementPeriod curPeriod;
                // If the stored custom value does not parse, the label is left as it was.
                if (!Enum.TryParse<CompanyFinancialStatementPeriod>(ConversionUtils.ToString(companyFinancialReportsProperties.FinancialReportCustomPeriod), out curPeriod))
                    return;

                if (companyFinancialReportsProperties.Range == CompanyFinancialStatementRange.Annual)
                {
                    string text;
                    // For example, a custom value equal to Year10 is labelled simply as Year10,
                    // while a value matching none of the five fixed periods gets the Custom label
                    // followed by the translation of that raw value.
                    if (!IsDefaultPeriod(curPeriod))
                        text = string.Format("{0} {1}",
                            FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Custom, true),
                            FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(curPeriod, true));
                    else
                        text = FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(curPeriod, true);
                    financialStatementPeriodToolbarItemOnLY.ItemText = text;
                }
                else
                {
                    string text;
                    if (!IsDefaultPeriod(curPeriod))
                        text = string.Format("{0} {1}",
                            FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod.Custom, false),
                            FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(curPeriod, false));
                    else
                        text = FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(curPeriod, false);
                    financialStatementPeriodToolbarItemNotOnLY.ItemText = text;
                }
                return;
            }

            if (companyFinancialReportsProperties.Range == CompanyFinancialStatementRange.Annual)
                financialStatementPeriodToolbarItemOnLY.ItemText = FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(FinancialStatementPeriod, true);
            else
                financialStatementPeriodToolbarItemNotOnLY.ItemText = FinancialDataService.Instance.TranslateCompanyFinancialStatementPeriod(FinancialStatementPeriod, false);
        }

        private void HandleCompanyHumanResourcesSelectedCategory()
        {
            // Both marks are cleared first, so a category other than Management or Board leaves
            // neither checked.
            toolBarHumanResourcesCategoryManamentItem.Checked = false;
            toolBarHumanResourcesCategoryBoardMemberItem.Checked = false;
            switch (companyFinancialReportsProperties.HumanResourcesCategory)
            {
                case CompanyHumanResourcesType.Management:
                    toolBarHumanResourcesCategoryManamentItem.Checked = true;
                    break;
                case CompanyHumanResourcesType.Board:
                    toolBarHumanResourcesCategoryBoardMemberItem.Checked = true;
                    break;
            }
        }

        private void HandleCompanyFinancialReportBarCharVisibilityState()
        {
            // The check mark follows the stored flag, and the same flag is then sent to the view
            // for the current type.
            toolBarFinancialReportBarChartVisibilityItem.Checked = companyFinancialReportsProperties.ReportBarChartVisibility;
            UpdateBarChartVisibility();
        }

        private void HandleCompanyCorporateActionsBarCharVisibilityState()
        {
            // Sets the check mark and the corporate actions view from the same stored flag,
            // keeping the two in step.
            toolBarCorporateActionsBarChartVisibilityItem.Checked = companyFinancialReportsProperties.CorporateActionsBarChartVisibility;
            UpdateCorporateActionsBarChartVisibility();
        }

        /// <summary>
        /// Copies every stored choice onto the toolbar labels, the check marks and the views' bar
        /// chart state, then updates the title. It changes no stored value and starts no load.
        /// </summary>
        private void LoadToolBarProperties()
        {
            HandleFinancialStatementSelectedType();
            HandleFinancialStatementSelectedRange();
            HandleFinancialStatementSelectedPeriod();
            HandleCompanyFinancialReportGrowthState();
            HandleCompanyHumanResourcesSelectedCategory();
            HandleCompanyFinancialReportBarCharVisibilityState();
            HandleCompanyCorporateActionsBarCharVisibilityState();

            UpdateWindowTitle();
        }

        /// <summary>
        /// Returns the number sent to the service. For Custom it is the raw custom value from the
        /// dialog, and for any other period it is the enum's integer value.
        /// </summary>
        private int GetReportSelectedPeriod()
        {
            if (FinancialStatementPeriod == CompanyFinancialStatementPeriod.Custom)
                return companyFinancialReportsProperties.FinancialReportCustomPeriod;
            return (int)FinancialStatementPeriod;
        }
        #endregion Public Handlers

        #region IScreen Members

        public string GetCompanySymbol()
        {
            return CompanySymbol;
        }

        /// <summary>
        /// The active symbol is the company symbol, which may be empty before one is chosen.
        /// </summary>
        public string GetActiveSymbol()
        {
            return GetCompanySymbol();
        }

        #endregion IScreen Members

        #region Push Quotes Methods

        /// <summary>
        /// Note updates are not used by this screen.
        /// </summary>
        public void NotesUpdated(string symbol)
        {
        }

        public void OnMarketOpenReset(string marketAbrv) { }

        public void PrintPreviewScreen()
        {
        }

        public void PrintScreen()
        {
        }

        /// <summary>
        /// Reloads with the current settings and keeps the cached field definitions, because the
        /// symbol does not change.
        /// </summary>
        public void Reset()
        {
            UpdateCompanyFinancialData();
        }

        public void UpdateAutoLinkScreen(string symbol)
        {
            // A linked screen changes the symbol through the setter, so linking to the symbol
            // already shown does nothing.
            CompanySymbol = symbol;
        }

        /// <summary>
        /// Subscribes to at most one symbol. An empty symbol gives an empty set, so nothing is
        /// pushed.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            if (!string.IsNullOrEmpty(CompanySymbol))
            {
                HashSet<string> symbols = new HashSet<string>();
                symbols.Add(CompanySymbol);

                return symbols;
            }

            return new HashSet<string>();
        }

        /// <summary>
        /// Requests the overview's default indicator columns plus TradeDate and Price. The set
        /// removes any repeats.
        /// </summary>
        public HashSet<string> QuoteRealTimeColumns()
        {
            HashSet<string> realTimeColumns = new HashSet<string>();

            foreach (var item in FinancialColumnService.CompanyFinancialOverviewDefaultFinancialIndicators)
                realTimeColumns.Add(item);

            realTimeColumns.Add("TradeDate");
            realTimeColumns.Add("Price");

            return realTimeColumns;
        }

        public string QuoteFilterID()
        {
            // Returns a fixed filter ID for this screen's quote subscription.
            return "CompanyReuirements";
        }

        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            // Updates that arrive after disposal, or before the window handle exists, are ignored,
            // so no control is touched in either state.
            if (IsDisposed || !IsHandleCreated)
                return;

            foreach (QuoteMessage message in updates)
            {
                // Only messages for the current symbol are forwarded, and only to the overview and
                // ratios views, the two views the symbol setter resets.
                if ((message.CompanyInfo != null) && message.CompanyInfo.Symbol == companySymbol)
                {
                    financialOverViewControl.HandleQuoteMessage(message);
                    financialRatiosControl.HandleQuoteMessage(message);
                }
            }
        }

        #endregion Push Quotes Methods

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing is true and the container
            // exists, then lets the base class release the rest.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets font-based scaling, a starting size and a minimum size of 300 by 300. The controls
        /// themselves are created in InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(1066, 631);
            MinimumSize = new Size(300, 300);
            ResumeLayout(false);
        }
    }
}
