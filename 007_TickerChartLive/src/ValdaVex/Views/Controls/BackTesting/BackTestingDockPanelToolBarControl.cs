/*
 * Builds and runs a docked back-testing toolbar. It holds a strategy/indicator menu, an interval
 * picker, a period menu, a watchlist picker, a symbol auto-complete box, a refresh button and a
 * help button. Property setters store the new value and relabel the matching toolbar item. Menu
 * clicks write the chosen value through those setters and then raise IntervalChanged,
 * StrategyTypeChanged, PeriodChanged or RefreshRequested, so handlers already read the new value.
 * The indicator list depends on the current interval, so FillStrategyWatchlists and ReFillPeriods
 * are meant to be called again after the interval changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.Menu;
using FenvoVo.Menu.Toolbar;
using FenvoVo.MovableToolbar;
using ObtaRia;
using Common;
using TickerChartLive;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using TickerChartLive.Views.Dialogs;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Controls.FlatToolbarItems;
using Common.ServerLogger;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.DisableConfuserRenaming;

namespace TickerChartLive.Views.Controls.BackTesting
{
    /// <summary>
    /// Toolbar whose items are all created in the constructor; the public properties may be set
    /// only after that, because every setter except WatchlistId/SectorId before both are set
    /// touches an item built in InitFlatToolbar.
    /// </summary>
    public class BackTestingDockPanelToolBarControl : CustomToolbar
    {
        /// <summary>
        /// Raised by Interval_IntervalChanged only after Interval has been updated, so the handler
        /// and the toolbar label agree.
        /// </summary>
        public event IntervalFlatToolbarItem_IntervalChangedEventHandler IntervalChanged;

        /// <summary>
        ///     ''' <summary>
        ///     ''' call back function 
        ///     ''' </summary>
        ///     ''' <param name="interval">selected interval</param>
        ///     ''' <remarks></remarks>
        ///     ''' 
        public delegate void IntervalFlatToolbarItem_IntervalChangedEventHandler(string interval);

        /// <summary>
        /// Raised after StrategyWatchlistId has been set from the clicked sub-item's Tag.
        /// </summary>
        public event EventHandler StrategyTypeChanged;

        /// <summary>
        /// Raised when the refresh button is clicked; the toolbar itself reloads nothing.
        /// </summary>
        public event EventHandler RefreshRequested;

        /// <summary>
        /// Raised after Period has been set from the clicked sub-item's Tag.
        /// </summary>
        public event EventHandler PeriodChanged;

        /// <summary>
        /// Backing interval; FillLstIndicators compares each strategy's DataInterval against this
        /// field, so it decides which indicators appear in the strategy menu.
        /// </summary>
        private string interval = "1D";

        public string Interval
        {
            get
            {
                return interval;
            }
            set
            {
                // The field is stored before the label is rebuilt, and the label code reads its
                // argument rather than the field.
                interval = value;
                UpdateIntervalItemText(interval);
            }
        }

        /// <summary>
        /// Starts at W, which both branches of ReFillPeriods offer, so no reset is needed on the
        /// first refill.
        /// </summary>
        private EnumPeriods period = EnumPeriods.W;

        public EnumPeriods Period
        {
            get
            {
                return period;
            }
            set
            {
                period = value;
                UpdatePeriodItemText(period);
            }
        }

        /// <summary>
        /// The watchlist label is refreshed only once both ids are non-null, so whichever is
        /// assigned second triggers the first update; the shown name is looked up from the
        /// watchlist id alone.
        /// </summary>
        string _watchlistId, _sectorId;

        public string WatchlistId
        {
            get
            {
                return _watchlistId;
            }
            set
            {
                _watchlistId = value;

                if (_sectorId != null)
                {
                    UpdateWatchListItemText(_watchlistId, _sectorId);
                }
            }
        }

        public string SectorId
        {
            get
            {
                return _sectorId;
            }
            set
            {
                _sectorId = value;

                if (_watchlistId != null)
                {
                    UpdateWatchListItemText(_watchlistId, _sectorId);
                }
            }
        }

        private string _strategyWatchlistId;

        public string StrategyWatchlistId
        {
            get
            {
                return _strategyWatchlistId;
            }
            set
            {
                // Setting this relabels the strategy item; FillStrategyWatchlists also assigns it
                // when it resets a stale indicator selection.
                _strategyWatchlistId = value;
                UpdateStrategyItemText(_strategyWatchlistId);
            }
        }

        private string _selectedSymbol;

        public string SelectedSymbol
        {
            get
            {
                return _selectedSymbol;
            }
            set
            {
                _selectedSymbol = value;
                // Forwards the symbol to the auto-complete box, which must already exist, so this
                // cannot run before InitFlatToolbar.
                m_CustomTxtChart.SetSelectedItem(_selectedSymbol);
            }
        }

        /// <summary>
        /// Toolbar item fields, assigned in InitFlatToolbar; if that method fails partway, the ones
        /// after the failing step stay null.
        /// </summary>
        internal FlatToolbarItem FlatToolBar_Strategy_Loaded_FlatToolbarItem;
        internal FlatToolbarSeparator FlatToolBar_Strategy_Separator;
        internal IntervalFlatToolBarItemControl _FlatToolbarItem_Interval;
        internal FlatToolbarSeparator FlatToolBar_Interval_Separator;
        internal FlatToolbarItem FlatToolBar_Period_FlatToolbarItem;
        internal FlatToolbarSeparator FlatToolBar_Period_Separator;
        internal WatchlistsFlatToolbarItemControl _FlatToolbarItem_Watchlist;
        internal FlatToolbarSeparator FlatToolBar_Watchlist_Separator;
        internal CustomAutoCompleteTextBoxHost m_CustomTxtChart;
        protected FlatToolbarSeparator _FlatToolBar_Refresh_Separator;
        internal FlatToolbarItem FlatToolBar_Refresh_FlatToolbarItem;
        internal HelpButtonFlatToolBarItemControl FlatToolBar_LearnMore_FlatToolbarItem;

        // The dock panels hide these items of the back-testing toolbars; none of them is shown here.
        internal FlatToolbarSeparator ItemSeparator1ExportList;
        internal FlatToolbarItem ItemComboBoxColumns;
        internal FlatToolbarSeparator ItemSeparator1;
        internal FlatToolbarSeparator tsSeparatorSort;
        internal FlatToolbarSeparator ItemSeparator2ConsoleReport;
        internal FlatToolbarItem ItemDropDownReportsType;
        internal FlatToolbarItem ToolStripButtonBacktest;
        internal FlatToolbarItem ToolStripButtonLabMode;
        internal FlatToolbarItem SimpleToolbarTag;
        internal FlatToolbarItem MenuToolbarTag;

        // The dock panels name the tutorial button, the watchlists item and the symbol box so.
        internal HelpButtonFlatToolBarItemControl VideoTutorialButton { get { return FlatToolBar_LearnMore_FlatToolbarItem; } }
        internal HelpButtonFlatToolBarItemControl VideoTutorialItem { get { return FlatToolBar_LearnMore_FlatToolbarItem; } }
        internal HelpButtonFlatToolBarItemControl VideoTutorialTag { get { return FlatToolBar_LearnMore_FlatToolbarItem; } }
        internal HelpButtonFlatToolBarItemControl CommonClients { get { return FlatToolBar_LearnMore_FlatToolbarItem; } }
        internal WatchlistsFlatToolbarItemControl WatchlistsButton { get { return _FlatToolbarItem_Watchlist; } }
        internal WatchlistsFlatToolbarItemControl WatchlistsItem { get { return _FlatToolbarItem_Watchlist; } }
        internal WatchlistsFlatToolbarItemControl CustomeToolbarWatchListsControl { get { return _FlatToolbarItem_Watchlist; } }
        internal WatchlistsFlatToolbarItemControl WatchlistsFlatToolbarItemControl { get { return _FlatToolbarItem_Watchlist; } }
        internal WatchlistsFlatToolbarItemControl MyWatchlistsMenu { get { return _FlatToolbarItem_Watchlist; } }
        internal CustomAutoCompleteTextBoxHost AutoCompleteTextBox { get { return m_CustomTxtChart; } }
        internal CustomAutoCompleteTextBoxHost SymbolAutoComplete { get { return m_CustomTxtChart; } }
        internal CustomAutoCompleteTextBoxHost CustomAutoCompleteTextBoxHost { get { return m_CustomTxtChart; } }
        internal CustomAutoCompleteTextBoxHost MyAutoComplete { get { return m_CustomTxtChart; } }

        /// <summary>
        /// Distinct indicator names for the current interval; FillLstIndicators replaces the list
        /// object each time, so a reference kept by a caller goes stale after a refill.
        /// </summary>
        public List<String> LstIndicators = new List<string>();
        private IContainer components;

        /// <summary>
        /// InitializeComponent runs first so the container and the hidden items exist before the
        /// visible items are built.
        /// </summary>
        public BackTestingDockPanelToolBarControl()
        {
            InitializeComponent();

            InitFlatToolbar();
            // Each visibility change triggers RecalculateSize, so the layout follows the toolbar
            // being shown or hidden.
            VisibleChanged += ctrl_BackTesting_DockPanelToolBar_VisibleChanged;
        }

        /// <summary>
        /// The groups are built in this order: strategy, interval, period, watchlist, symbol box,
        /// refresh, help. A separator is added to Items after each group except refresh and help.
        /// Any exception is logged and not rethrown, so construction still succeeds.
        /// </summary>
        private void InitFlatToolbar()
        {
            try
            {
                // The overflow arrows come from the theme that is current at construction time.
                Overflow_R_Icon = Main.CurrentTheme.Toolbar_Overflow_Right_Image;
                Overflow_L_Icon = Main.CurrentTheme.Toolbar_Overflow_Left_Image;

                //WATCHLIST**********************************************************************************
                FlatToolBar_Strategy_Loaded_FlatToolbarItem = AddMenuItem("", "", Main.CurrentTheme.AutoHideToolbar_StrategyWatch_Image);
                FlatToolBar_Strategy_Separator = new FlatToolbarSeparator();
                Items.Add(FlatToolBar_Strategy_Separator);

                //INTERVALS**********************************************************************************
                _FlatToolbarItem_Interval = new IntervalFlatToolBarItemControl(this, null);
                // The interval control reports a selection through this handler, which updates the
                // label and then re-raises the change outward.
                _FlatToolbarItem_Interval.IntervalChanged += Interval_IntervalChanged;
                FlatToolBar_Interval_Separator = new FlatToolbarSeparator();
                Items.Add(FlatToolBar_Interval_Separator);

                //PERIODS**********************************************************************************
                FlatToolBar_Period_FlatToolbarItem = AddMenuItem("", "", Main.CurrentTheme.DetailedQuote_HideChart);
                FlatToolBar_Period_Separator = new FlatToolbarSeparator();
                Items.Add(FlatToolBar_Period_Separator);

                //WATCHLIST**********************************************************************************
                _FlatToolbarItem_Watchlist = new Watchlist.WatchlistsFlatToolbarItemControl(TcAppSharedMethods.MainForm);
                MenuItems.Add(_FlatToolbarItem_Watchlist);

                 FlatToolBar_Watchlist_Separator = new FlatToolbarSeparator();
                Items.Add(FlatToolBar_Watchlist_Separator);

                //COMBO BOX**********************************************************************************
                m_CustomTxtChart = new CustomAutoCompleteTextBoxHost(TcTextTranslation.ArabizingFormText("ID_24", 46));
                // The symbol box keeps a fixed width and does not stretch.
                m_CustomTxtChart.IsStreched = false;
                m_CustomTxtChart.Width = 290;
                MenuItems.Add(m_CustomTxtChart);

                _FlatToolBar_Refresh_Separator = new FlatToolbarSeparator();
                Items.Add(_FlatToolBar_Refresh_Separator);

                // The refresh button's click goes to AutoHideToolBar_Search_ItemClick, which only
                // raises RefreshRequested.
                FlatToolBar_Refresh_FlatToolbarItem = AddMenuItem(TcTextTranslation.ArabizingFormText("ID_10", 9), "", Main.CurrentTheme.MainMenu_Toolbar_Tools_StrategyBackTesting_Refresh, null, AutoHideToolBar_Search_ItemClick);

                //**********************************************************************************
                FlatToolBar_LearnMore_FlatToolbarItem = new HelpButtonFlatToolBarItemControl(this);

                //**********************************************************************************
                StrategyWatchlistId = FillStrategyWatchlists();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void ctrl_BackTesting_DockPanelToolBar_VisibleChanged(object sender, System.EventArgs e)
        {
            RecalculateSize();
        }

        /// <summary>
        /// Handler for the strategy menu's add entry. If a new strategy watchlist is created, the
        /// watchlist dialog opens on it. If the dialog reports that the selected strategy watchlist
        /// changed, all opened screens are restarted. Exceptions are logged only.
        /// </summary>
        private void AddWatchlistsItem_MBI_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                string newWatchlistID, newWatchlistName;
                // Returns false when no watchlist was created, and then no dialog is shown.
                if (cls_StrategiesWatchlistOperation.CreateNewWatchList(out newWatchlistID, out newWatchlistName, TcAppSharedMethods.MainForm, true))
                {
                    StrategiesWatchlistDialog frm = new StrategiesWatchlistDialog();
                    frm.WatchlistID = newWatchlistID;

                    frm.ShowDialog(TcAppSharedMethods.MainForm);

                    if (frm.IsSelectedStrategyWatchlistChanged)
                    {
                        TcAppSharedMethods.RestartAllOpenedScreens(false);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Same as the add handler but opens the dialog without a preset watchlist id.
        /// </summary>
        private void EditWatchlistsItem_MBI_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                StrategiesWatchlistDialog frm = new StrategiesWatchlistDialog();
                frm.ShowDialog(TcAppSharedMethods.MainForm);

                if (frm.IsSelectedStrategyWatchlistChanged)
                {
                    // Restarting all opened screens is the only way this toolbar's menu is
                    // refreshed after an edit.
                    TcAppSharedMethods.RestartAllOpenedScreens(false);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void Strategy_MBI_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            // The Tag is the id given when the sub-item was added: StrategyID_1/2/3,
            // IndicatorID_<name> or a custom watchlist id.
            StrategyWatchlistId = ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
            if (StrategyTypeChanged != null)
            {
                StrategyTypeChanged(sender, e);
            }
        }

        private void AutoHideToolBar_Search_ItemClick(object sender, System.EventArgs e)
        {
            if (RefreshRequested != null)
            {
                RefreshRequested(sender, e);
            }
        }

        private void Period_MBI_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            // The direct cast works because ReFillPeriods gives every period sub-item an
            // EnumPeriods tag; a sub-item with any other tag would throw here.
            Period = (EnumPeriods)((FlatToolbarSubItem)sender).Tag;
            if (PeriodChanged != null)
            {
                PeriodChanged(sender, e);
            }
        }

        /// <summary>
        ///     ''' change interval of selected symbol data
        ///     ''' </summary>
        ///     ''' <param name="interval">new interval</param>
        ///     ''' <remarks></remarks>
        private void Interval_IntervalChanged(string interval)
        {
            // Goes through the property setter so the interval label is refreshed before listeners
            // are notified.
            Interval = interval;

            if (IntervalChanged != null)
            {
                IntervalChanged(interval);
            }
        }

        /// <summary>
        /// Rebuilds the period menu for the given interval and returns the period after any
        /// adjustment. Only the exact string "D" gets the day list; any other value gets the
        /// long-range list. Setting Period here also relabels the item.
        /// </summary>
        public EnumPeriods ReFillPeriods(string interval)
        {
            // The menu is cleared first so repeated calls never stack duplicate entries.
            FlatToolBar_Period_FlatToolbarItem.MenuItems.Clear();

            // Day list: 1, 3, 5 and 10 days, a separator, then D and W.
            if (interval == "D")
            {
                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_109", 109), EnumPeriods.DAY_1, Period_MBI_SelectedValueChanged);
                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_110", 110), EnumPeriods.DAY_3, Period_MBI_SelectedValueChanged);
                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_111", 111), EnumPeriods.DAY_5, Period_MBI_SelectedValueChanged);
                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_112", 112), EnumPeriods.DAY_10, Period_MBI_SelectedValueChanged);
                FlatToolBar_Period_FlatToolbarItem.AddSeparator();

                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_113", 113), EnumPeriods.D, Period_MBI_SelectedValueChanged);
                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_115", 115), EnumPeriods.W, Period_MBI_SelectedValueChanged);

                // Periods missing from the day list fall back to D. For example, interval "D" with
                // Period QUARTERLY returns D.
                if (Period == EnumPeriods.MONTHLY || Period == EnumPeriods.QUARTERLY || Period == EnumPeriods.Ann_Sem || Period == EnumPeriods.ANNUALLY)
                {
                    Period = EnumPeriods.D;
                }
            }
            else
            {
                // Long-range list: 10 days, a separator, D, W, monthly, quarterly, Ann_Sem and
                // annual.
                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_112", 112), EnumPeriods.DAY_10, Period_MBI_SelectedValueChanged);
                FlatToolBar_Period_FlatToolbarItem.AddSeparator();

                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_113", 113), EnumPeriods.D, Period_MBI_SelectedValueChanged);
                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_115", 115), EnumPeriods.W, Period_MBI_SelectedValueChanged);
                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_116", 116), EnumPeriods.MONTHLY, Period_MBI_SelectedValueChanged);
                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_117", 117), EnumPeriods.QUARTERLY, Period_MBI_SelectedValueChanged);
                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_213", 213), EnumPeriods.Ann_Sem, Period_MBI_SelectedValueChanged);
                FlatToolBar_Period_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_279", 279), EnumPeriods.ANNUALLY, Period_MBI_SelectedValueChanged);

                // Only DAY_1, DAY_3 and DAY_5 are missing here, so they fall back to D, while
                // DAY_10 is kept. For example, Period DAY_3 with any interval other than "D"
                // returns D.
                if (Period == EnumPeriods.DAY_1 || Period == EnumPeriods.DAY_3 || Period == EnumPeriods.DAY_5)
                {
                    Period = EnumPeriods.D;
                }
            }

            return Period;
        }


        /// <summary>
        /// Rebuilds the whole strategy menu from the current interval's indicators and the stored
        /// custom watchlists, and returns the id to select. It returns StrategyID_2 when nothing is
        /// selected. On an exception it logs and returns the current StrategyWatchlistId, which may
        /// be null.
        /// </summary>
        public string FillStrategyWatchlists()
        {
            try
            {
                // Runs before the menu is built so the indicator section reflects the current
                // interval.
                FillLstIndicators();

                FlatToolBar_Strategy_Loaded_FlatToolbarItem.MenuItems.Clear();
                // The default entry is always first and carries the same id that is used as the
                // fallback selection.
                FlatToolBar_Strategy_Loaded_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_10", 10), "StrategyID_2", Strategy_MBI_SelectedValueChanged);

                if (LstIndicators.Count > 0)
                {
                    // The category entry has no tag and no click handler; it only groups the
                    // indicator sub-items.
                    FlatToolbarSubItem indicatorCategory = FlatToolBar_Strategy_Loaded_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_34", 34), null, null);
                    bool isStrategyWatchlistFound = false;

                    if (LstIndicators.Count > 0)
                    {
                        // Sorting puts the non-default indicators in alphabetical order. The
                        // default ones are later added in the fixed order of defaultIndicatorList
                        // instead.
                        LstIndicators.Sort();

                        bool defaultStrategyWatchlistHeaderAdded = false;
                        string[] defaultIndicatorList = { "Correl-Coeff", "Linear Reg", "MACD", "Momentum", "Stochastic", "StochRSI", "Volume" };

                        for (int i = 0; i <= LstIndicators.Count - 1; i++)
                        {
                            string indicator = LstIndicators[i];
                            // Default indicators are skipped in this pass and only flagged, so
                            // they can be grouped after a separator. For example, sorted [ADX,
                            // MACD, RSI] gives ADX and RSI here, then a separator, then MACD.
                            if (Array.IndexOf(defaultIndicatorList, indicator) != -1)
                            {
                                defaultStrategyWatchlistHeaderAdded = true;
                            }
                            else
                            {
                                // The IndicatorID_ prefix is what the reset check below and
                                // Strategy_MBI_SelectedValueChanged rely on to tell indicator
                                // selections apart.
                                string strategyWatchlistId = "IndicatorID_" + indicator;
                                FlatToolbarSubItem strategyMenuItem = new FlatToolbarSubItem();
                                // The sub-items are built by hand so they can take the toolbar's
                                // text direction and the theme's menu colour and font.
                                strategyMenuItem.RightToLeft = this.RightToLeft;
                                strategyMenuItem.ItemText = indicator;
                                strategyMenuItem.Tag = strategyWatchlistId;
                                strategyMenuItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                                strategyMenuItem.TextFont = Main.CurrentTheme.NormalFont;
                                strategyMenuItem.ItemImage = null;
                                strategyMenuItem.Click += Strategy_MBI_SelectedValueChanged;

                                indicatorCategory.MenuItems.Add(strategyMenuItem);

                                // Marks the current selection as still present, so it is not reset
                                // below.
                                if (string.Equals(StrategyWatchlistId, strategyWatchlistId))
                                {
                                    isStrategyWatchlistFound = true;
                                }
                            }
                        }

                        if (defaultStrategyWatchlistHeaderAdded)
                        {
                            // The separator is added only when non-default indicators come before
                            // it, so the group never starts with a separator.
                            if (indicatorCategory.MenuItems.Count() > 0)
                            {
                                indicatorCategory.AddSeparator();
                            }

                            foreach (string indicator in defaultIndicatorList)
                            {
                                // Only defaults actually used by this interval's strategies are
                                // added, in the list's own order rather than sorted.
                                if (LstIndicators.Contains(indicator))
                                {
                                    string strategyWatchlistId = "IndicatorID_" + indicator;
                                    FlatToolbarSubItem strategyMenuItem = new FlatToolbarSubItem();
                                    strategyMenuItem.RightToLeft = this.RightToLeft;
                                    strategyMenuItem.ItemText = indicator;
                                    strategyMenuItem.Tag = strategyWatchlistId;
                                    strategyMenuItem.TextColor = Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
                                    strategyMenuItem.TextFont = Main.CurrentTheme.NormalFont;
                                    strategyMenuItem.ItemImage = null;
                                    strategyMenuItem.Click += Strategy_MBI_SelectedValueChanged;

                                    indicatorCategory.MenuItems.Add(strategyMenuItem);
                                    if (string.Equals(StrategyWatchlistId, strategyWatchlistId))
                                    {
                                        isStrategyWatchlistFound = true;
                                    }
                                }
                            }
                        }
                    }

                    // Only an "IndicatorID_" selection that no longer exists is reset here, and only
                    // when the indicator list is non-empty. A "StrategyID_" selection is left
                    // unchanged.
                    if (StrategyWatchlistId != null && StrategyWatchlistId.StartsWith("IndicatorID_") && !isStrategyWatchlistFound)
                    {
                        StrategyWatchlistId = "StrategyID_2"; //default
                    }
                }

                // These two fixed strategy entries always follow the indicator section.
                FlatToolBar_Strategy_Loaded_FlatToolbarItem.AddSeparator();
                FlatToolBar_Strategy_Loaded_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_11", 11), "StrategyID_1", Strategy_MBI_SelectedValueChanged);
                FlatToolBar_Strategy_Loaded_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_12", 12), "StrategyID_3", Strategy_MBI_SelectedValueChanged);

                List<clsStrategyWatchlistInfo> lstStrategyWatchlists = cls_StrategiesWatchlistOperation.Instance.GetAllAvailableWatchlists();

                // Custom watchlists get their own separated group, tagged with their own ids, only
                // when at least one exists.
                if (lstStrategyWatchlists.Count > 0) //custom watchlist
                {
                    FlatToolBar_Strategy_Loaded_FlatToolbarItem.AddSeparator();

                    foreach (clsStrategyWatchlistInfo strategyWatchlist in lstStrategyWatchlists)
                    {
                        FlatToolBar_Strategy_Loaded_FlatToolbarItem.AddToolbarSubItem(strategyWatchlist.WatchlistName, strategyWatchlist.WatchlistID, Strategy_MBI_SelectedValueChanged);
                    }
                }

                FlatToolBar_Strategy_Loaded_FlatToolbarItem.AddSeparator();

                // The add and edit entries have no tag; their handlers open dialogs instead of
                // changing the selection.
                FlatToolBar_Strategy_Loaded_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_139", 139), null, AddWatchlistsItem_MBI_SelectedValueChanged);
                FlatToolBar_Strategy_Loaded_FlatToolbarItem.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("ID_140", 140), null, EditWatchlistsItem_MBI_SelectedValueChanged);

                // Only a null or empty selection is replaced in the returned value. The field
                // itself is left unchanged here, so the caller must assign the result.
                if (string.IsNullOrEmpty(StrategyWatchlistId))
                {
                    return "StrategyID_2";
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return StrategyWatchlistId;
        }

        /// <summary>
        /// Collects the distinct indicators used by non-secured strategies whose DataInterval
        /// equals the current interval, keeping first-seen order before FillStrategyWatchlists
        /// sorts them.
        /// </summary>
        private void FillLstIndicators()
        {
            LstIndicators = new List<string>();

            // Loops over a copied list of the strategy keys, not over the live dictionary's key
            // collection.
            foreach (string strStrategy in new List<string>(cls_StrategyBackTesting_Operation.Instance.GetAllStrategies().Keys))
            {
                cls_BackTesting_Info StrategyInfo = cls_StrategyBackTesting_Operation.Instance.GetStrategy(strStrategy);

                // Secured strategies and strategies for other intervals add nothing to the list.
                if (!StrategyInfo.IsSecured && StrategyInfo.DataInterval == interval)
                {
                    foreach (string indicator in cls_StrategyBackTesting_Operation.GetUniqueIndicatorInBackTestingInfo(StrategyInfo))
                    {
                        // Contains keeps each name once even when several strategies use the same
                        // indicator.
                        if (!LstIndicators.Contains(indicator))
                        {
                            LstIndicators.Add(indicator);
                        }
                    }
                }
            }
        }

        private void UpdateStrategyItemText(string strategyWatchlist)
        {
            // The label is produced from the id alone, so any id assigned through
            // StrategyWatchlistId, including custom watchlist ids, reaches this lookup.
            FlatToolBar_Strategy_Loaded_FlatToolbarItem.ItemText = cls_StrategyBackTesting_Operation.GetStrategyText(strategyWatchlist);
        }

        private void UpdateIntervalItemText(string interval)
        {
            // The label is the translated prefix followed by the interval's display text.
            _FlatToolbarItem_Interval.ItemText = TcTextTranslation.ArabizingFormText("ID_5", 5) + cls_StrategyBackTesting_Operation.GetIntervalText(interval);
        }

        private void UpdateWatchListItemText(string watchListId, string sectorId)
        {
            // sectorId is accepted but not read; the label shows only the watchlist name.
            _FlatToolbarItem_Watchlist.ItemText = WatchlistsService.Instance.GetWatchlistName(watchListId);
        }

        private void UpdatePeriodItemText(EnumPeriods period)
        {
            // The label is the translated prefix followed by the period's display text.
            FlatToolBar_Period_FlatToolbarItem.ItemText = TcTextTranslation.ArabizingFormText("ID_6", 6) + cls_StrategyBackTesting_Operation.GetPeriodText(period);
        }

        /// <summary>
        /// Disposes the component container only on explicit disposal, then lets the base toolbar
        /// release its own resources.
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
        /// Creates the container and the items that the dock panels hide; none of them is added to
        /// Items here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ItemSeparator1ExportList = new FlatToolbarSeparator();
            this.ItemComboBoxColumns = new FlatToolbarItem();
            this.ItemSeparator1 = new FlatToolbarSeparator();
            this.tsSeparatorSort = new FlatToolbarSeparator();
            this.ItemSeparator2ConsoleReport = new FlatToolbarSeparator();
            this.ItemDropDownReportsType = new FlatToolbarItem();
            this.ToolStripButtonBacktest = new FlatToolbarItem();
            this.ToolStripButtonLabMode = new FlatToolbarItem();
            this.SimpleToolbarTag = new FlatToolbarItem();
            this.MenuToolbarTag = new FlatToolbarItem();
        }
    }
}
