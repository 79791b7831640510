/*
 * Builds and drives the flat auto-hide toolbar of the technical strategy reports screen. The
 * toolbar holds a watchlist picker, drop-down items for report type, moving-average report type,
 * moving-average type and interval, and a symbol search box, all added to the screen's
 * panelToolbar. The constructor only stores the screen, and InitFlatToolbar must run before any
 * handler or refresh method, because every control field stays null until then. Each drop-down
 * selection logs an action to the server logger, writes the chosen value onto the screen and calls
 * its LoadReport. The Refresh methods work the other way: they read the screen's
 * TechnicalStrategyReportsProperties and set each item's caption and visibility from it. Picking a
 * symbol in the search box adds it to the linked watchlist and grid when it is missing, after an
 * internet check and a watchlist-ownership check, then selects its row.
 */
using System;
using FenvoVo;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.Forms.MessageBox;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Screens.MarketWatch;

namespace TickerChartLive.Views.Screens.TechnicalStrategyReports
{
    /// <summary>
    /// Holds no report settings of its own, since every selection is pushed to the screen passed to
    /// the constructor. The control fields are public so the screen can reach them, as the Refresh
    /// methods do through TechnicalStrategyReports_AutoHide.
    /// </summary>
    public class TechnicalStrategyReportsScreenAutoHideToolBar
    {
        /// <summary>
        /// Watchlist picker, whose WatchlistSelected event is wired to HandleWatchlistSelected in
        /// InitFlatToolbar.
        /// </summary>
        public WatchlistsFlatAutoHideToolbarItemControl AutoHideToolBar_WatchList;
        public FlatAutoHideToolbarItem AutoHideToolBar_ReportType;
        public FlatAutoHideToolbarSeprator AutoHideToolBar_Interval_Separator;
        public FlatAutoHideToolbarItem AutoHideToolBar_Interval;
        /// <summary>
        /// This separator and AutoHideToolBar_MA_ReportTYPE_Separator are hidden and shown together
        /// with the two MA items by RefreshAutoHide_TechnicalStrategyReportTypeText, so a new
        /// MA-related control needs to join that toggle.
        /// </summary>
        public FlatAutoHideToolbarSeprator AutoHideToolBar_MA_TYPE_Separator;
        public FlatAutoHideToolbarItem AutoHideToolBar_MA_TYPE;
        public FlatAutoHideToolbarSeprator AutoHideToolBar_MA_ReportTYPE_Separator;
        /// <summary>
        /// Second-level report-type choice that is visible only for the ST and Sig_multi report
        /// types. Its sub-items carry ST and Sig_multi as tags.
        /// </summary>
        public FlatAutoHideToolbarItem AutoHideToolBar_MA_ReportTYPE;
        public FlatAutoHideToolbarSeprator AutoHideToolBar_WatchList_Separator;
        public FlatAutoHideToolbarSeprator AutoHideToolBar_AutoCompleteTextBox_Separator;
        /// <summary>
        /// Symbol search box, whose ItemSelected event routes to AutoHideToolBar_ItemSelected.
        /// </summary>
        public CustomAutoCompleteTextBoxControl AutoCompleteTextBox;

        public event EventHandler ReportChanged;

        /// <summary>
        /// Screen that owns panelToolbar, the grid and the report settings. Every handler and
        /// refresh method dereferences it.
        /// </summary>
        private TechnicalStrategyReportsScreen TechnicalStrategyReports;

        public TechnicalStrategyReportsScreenAutoHideToolBar(TechnicalStrategyReportsScreen technicalStrategyReports)
        {
            TechnicalStrategyReports = technicalStrategyReports;
        }

        #region ToolBar

        /// <summary>
        /// Creates every toolbar control, adds it to panelToolbar in a fixed sequence, then fills
        /// the drop-downs with their sub-items. Captions start empty and are set later by the
        /// Refresh methods. Each call creates new control instances, adds them to the panel and
        /// overwrites the fields.
        /// </summary>
        public void InitFlatToolbar()
        {
            // For Arabic, the panel and each item are switched to right-to-left one by one rather
            // than through a single setting.
            if (Common.GlobalFlags.IsArabic)
            {
                TechnicalStrategyReports.panelToolbar.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            AutoHideToolBar_WatchList = new WatchlistsFlatAutoHideToolbarItemControl(TechnicalStrategyReports);
            AutoHideToolBar_WatchList.WatchlistSelected += HandleWatchlistSelected;
            TechnicalStrategyReports.panelToolbar.Controls.Add(AutoHideToolBar_WatchList);

            AutoHideToolBar_WatchList_Separator = new FlatAutoHideToolbarSeprator();
            TechnicalStrategyReports.panelToolbar.Controls.Add(AutoHideToolBar_WatchList_Separator);

            AutoHideToolBar_ReportType = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
            // The caption stays empty until RefreshAutoHide_TechnicalStrategyReportTypeText fills
            // it from the screen's properties.
            AutoHideToolBar_ReportType.ItemText = "";
            AutoHideToolBar_ReportType.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            AutoHideToolBar_ReportType.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            AutoHideToolBar_ReportType.ItemImage = ObtaRia.Main.CurrentTheme.TechnicalStrategyReports_ReportType;
            if (Common.GlobalFlags.IsArabic)
            {
                AutoHideToolBar_ReportType.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            TechnicalStrategyReports.panelToolbar.Controls.Add(AutoHideToolBar_ReportType);
            // Although it is created right after the report-type item, this separator is the one
            // hidden with the MA report-type item, so the two disappear together.
            AutoHideToolBar_MA_ReportTYPE_Separator = new FlatAutoHideToolbarSeprator();
            TechnicalStrategyReports.panelToolbar.Controls.Add(AutoHideToolBar_MA_ReportTYPE_Separator);

            AutoHideToolBar_MA_ReportTYPE = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();

            AutoHideToolBar_MA_ReportTYPE.ItemText = "";
            AutoHideToolBar_MA_ReportTYPE.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            AutoHideToolBar_MA_ReportTYPE.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            if (Common.GlobalFlags.IsArabic)
            {
                AutoHideToolBar_MA_ReportTYPE.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            TechnicalStrategyReports.panelToolbar.Controls.Add(AutoHideToolBar_MA_ReportTYPE);
            AutoHideToolBar_MA_TYPE_Separator = new FlatAutoHideToolbarSeprator();
            TechnicalStrategyReports.panelToolbar.Controls.Add(AutoHideToolBar_MA_TYPE_Separator);



            AutoHideToolBar_MA_TYPE = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
            AutoHideToolBar_MA_TYPE.ItemText = "";
            AutoHideToolBar_MA_TYPE.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            AutoHideToolBar_MA_TYPE.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            AutoHideToolBar_MA_TYPE.ItemImage = ObtaRia.Main.CurrentTheme.TechnicalStrategyReports_MAType;
            if (Common.GlobalFlags.IsArabic)
            {
                AutoHideToolBar_MA_TYPE.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            TechnicalStrategyReports.panelToolbar.Controls.Add(AutoHideToolBar_MA_TYPE);

            AutoHideToolBar_Interval_Separator = new FlatAutoHideToolbarSeprator();
            TechnicalStrategyReports.panelToolbar.Controls.Add(AutoHideToolBar_Interval_Separator);



            AutoHideToolBar_Interval = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
            AutoHideToolBar_Interval.ItemText = "";
            AutoHideToolBar_Interval.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            AutoHideToolBar_Interval.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            AutoHideToolBar_Interval.ItemImage = ObtaRia.Main.CurrentTheme.TechnicalStrategyReports_Interval;
            if (Common.GlobalFlags.IsArabic)
            {
                AutoHideToolBar_Interval.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            TechnicalStrategyReports.panelToolbar.Controls.Add(AutoHideToolBar_Interval);

            AutoHideToolBar_AutoCompleteTextBox_Separator = new FlatAutoHideToolbarSeprator();
            TechnicalStrategyReports.panelToolbar.Controls.Add(AutoHideToolBar_AutoCompleteTextBox_Separator);

            // The search box takes ExcludedCompanies.Watchlist from the control library, and its
            // width is fixed at 290 regardless of language.
            AutoCompleteTextBox = new CustomAutoCompleteTextBoxControl(FenvoVo.CustomControls.AutoCompleteTextBox.ExcludedCompanies.Watchlist);
            if (Common.GlobalFlags.IsArabic)
            {
                AutoCompleteTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            AutoCompleteTextBox.Width = 290;

            // The placeholder text goes through the same translation helper as the item captions.
            AutoCompleteTextBox.DefaultText = TcTextTranslation.ArabizingFormText(@"{Symbol}", 46);
            AutoCompleteTextBox.ItemSelected += new CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(AutoHideToolBar_ItemSelected);
            TechnicalStrategyReports.panelToolbar.Controls.Add(AutoCompleteTextBox);


            // Each sub-item's tag is the value its handler later casts back from the sender, so
            // the tag type must match the cast. The tags are TechnicalReportType here, a string
            // interval name for the interval menu and TechnicalReport_MA_TYPE for the MA type
            // menu. Popularity maps to ST, which is one of the two types that reveal the MA items.
            AutoHideToolBar_ReportType.AddSubItem(TcTextTranslation.ArabizingFormText("Popularity", 1), TickerChartLive_Properties.TechnicalReportType.ST, new EventHandler(ReportType_MBI_SelectedValueChanged), null);
            AutoHideToolBar_ReportType.AddSubItem(TcTextTranslation.ArabizingFormText("Trend & Index", 5), TickerChartLive_Properties.TechnicalReportType.Classic, new EventHandler(ReportType_MBI_SelectedValueChanged), null);
            AutoHideToolBar_ReportType.AddSubItem(TcTextTranslation.ArabizingFormText("Oscillators", 3), TickerChartLive_Properties.TechnicalReportType.Float, new EventHandler(ReportType_MBI_SelectedValueChanged), null);
            AutoHideToolBar_ReportType.AddSubItem(TcTextTranslation.ArabizingFormText("Resistance Level", 4), TickerChartLive_Properties.TechnicalReportType.One_counter, new EventHandler(ReportType_MBI_SelectedValueChanged), null);
            AutoHideToolBar_ReportType.AddSubItem(TcTextTranslation.ArabizingFormText("Moving Averages", 2), TickerChartLive_Properties.TechnicalReportType.Sig_simple, new EventHandler(ReportType_MBI_SelectedValueChanged), null);

            AutoHideToolBar_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("1 Minute", 10), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneMinute.Name, new EventHandler(Interval_MBI_SelectedValueChanged), null);
            AutoHideToolBar_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("5 Minutes", 35), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FiveMinute.Name, new EventHandler(Interval_MBI_SelectedValueChanged), null);
            AutoHideToolBar_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("15 Minutes", 11), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FifteenMinutes.Name, new EventHandler(Interval_MBI_SelectedValueChanged), null);
            AutoHideToolBar_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("30 Minutes", 12), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.ThirtyMinutes.Name, new EventHandler(Interval_MBI_SelectedValueChanged), null);
            AutoHideToolBar_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("60 Minutes", 13), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.SixtyMinutes.Name, new EventHandler(Interval_MBI_SelectedValueChanged), null);
            AutoHideToolBar_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("4 Hours", 61), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.FourHours.Name, new EventHandler(Interval_MBI_SelectedValueChanged), null);
            // The separator splits the intraday intervals above from the daily, weekly and monthly
            // ones below.
            AutoHideToolBar_Interval.AddSeparator();
            AutoHideToolBar_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("1 Day", 14), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneDay.Name, new EventHandler(Interval_MBI_SelectedValueChanged), null);
            AutoHideToolBar_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("1 Week", 36), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneWeek.Name, new EventHandler(Interval_MBI_SelectedValueChanged), null);
            AutoHideToolBar_Interval.AddSubItem(TcTextTranslation.ArabizingFormText("1 Month", 37), TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance.OneMonth.Name, new EventHandler(Interval_MBI_SelectedValueChanged), null);

            // The tags here are TechnicalReport_MA_TYPE values, which
            // MA_TYPE_MBI_SelectedValueChanged casts back.
            AutoHideToolBar_MA_TYPE.AddSubItem(TcTextTranslation.ArabizingFormText("Simple", 15), TickerChartLive_Properties.TechnicalReport_MA_TYPE.Simple, new EventHandler(MA_TYPE_MBI_SelectedValueChanged), null);
            AutoHideToolBar_MA_TYPE.AddSubItem(TcTextTranslation.ArabizingFormText("Exponential", 16), TickerChartLive_Properties.TechnicalReport_MA_TYPE.Exponential, new EventHandler(MA_TYPE_MBI_SelectedValueChanged), null);

            // Both tags here are report types, not MA types: Simple selects ST and Hierarchical
            // selects Sig_multi. This menu therefore switches between the two types that keep the
            // MA items visible.
            AutoHideToolBar_MA_ReportTYPE.AddSubItem(TcTextTranslation.ArabizingFormText("Simple", 19), TickerChartLive_Properties.TechnicalReportType.ST, new EventHandler(MA_ReportTYPE_MBI_SelectedValueChanged), null);
            AutoHideToolBar_MA_ReportTYPE.AddSubItem(TcTextTranslation.ArabizingFormText("Hierarchical", 20), TickerChartLive_Properties.TechnicalReportType.Sig_multi, new EventHandler(MA_ReportTYPE_MBI_SelectedValueChanged), null);

        }

        /// <summary>
        /// Handler for the watchlist picker. It points the screen at the chosen watchlist id, then
        /// reloads with LoadReport(false), the same flag the interval and MA report-type handlers
        /// pass.
        /// </summary>
        public void HandleWatchlistSelected(string watchlistId)
        {
            TechnicalStrategyReports.SetWatchList(watchlistId);
            TechnicalStrategyReports.LoadReport(false);
        }

        /// <summary>
        /// The sender must be a FlatToolbarSubItem whose Tag is a TechnicalReportType, as set up in
        /// InitFlatToolbar. Any other sender or tag throws on the cast.
        /// </summary>
        private void ReportType_MBI_SelectedValueChanged(Object sender, EventArgs e)
        {
            TickerChartLive_Properties.TechnicalReportType TechnicalReportType =
                (TickerChartLive_Properties.TechnicalReportType)((FlatToolbarSubItem)sender).Tag;
            // The switch compares the enum's name as a string, so renaming an enum member silently
            // stops its log entry. A type with no case is still stored and loaded, just not
            // logged.
            switch (TechnicalReportType.ToString())
            {
                case @"ST":
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowSTReport, "", "");
                    break;
                case @"Classic":
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowClassicReport, "", "");
                    break;
                case @"Float":
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowFloatReport, "", "");
                    break;
                case @"One_counter":
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowOne_counterReport, "", "");
                    break;
                case @"Sig_simple":
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowSig_simpleReport, "", "");
                    break;
                case @"Sig_multi":
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowSig_multiReport, "", "");
                    break;
            }
            // Stores the type on the screen and reloads with true, unlike the interval and MA
            // report-type handlers, which pass false.
            TechnicalStrategyReports.TechnicalReport_ReportType = TechnicalReportType;
            TechnicalStrategyReports.LoadReport(true);
        }

        private void Interval_MBI_SelectedValueChanged(Object sender, EventArgs e)
        {
            // The interval travels as a string name taken from the sub-item tag, so it is compared
            // against the Name of each TechnicalStrategyInterval entry rather than an enum.
            string interval = Common.ConversionUtils.ToString(((FlatToolbarSubItem)sender).Tag);
            var intervals = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance;
            // A null interval skips logging but is still written to the screen and loaded below. A
            // name that matches none of the branches is likewise applied without a log entry.
            if (interval != null)
            {
                if (interval == intervals.OneMinute.Name)
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowMinuteReport, "", "");
                else if (interval == intervals.FiveMinute.Name)
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowFiveMinuteReport, "", "");
                else if (interval == intervals.FifteenMinutes.Name)
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowFifteenMinuteReport, "", "");
                else if (interval == intervals.ThirtyMinutes.Name)
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowThirtyMinuteReport, "", "");
                else if (interval == intervals.SixtyMinutes.Name)
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowSixtyMinuteReport, "", "");
                else if (interval == intervals.OneDay.Name)
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowDailyReport, "", "");
                else if (interval == intervals.FourHours.Name)
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowFourHourReport, "", "");
                else if (interval == intervals.OneWeek.Name)
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowWeeklyReport, "", "");
                else if (interval == intervals.OneMonth.Name)
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowMonthlyReport, "", "");
            }
            // For example, picking the 15 Minutes item logs the fifteen-minute action and stores
            // FifteenMinutes.Name here.
            TechnicalStrategyReports.TechnicalReportInterval = interval;
            TechnicalStrategyReports.LoadReport(false);
        }

        /// <summary>
        /// Mirrors the report-type handler for the moving-average type, with the same string-name
        /// switch, and also reloads with true.
        /// </summary>
        private void MA_TYPE_MBI_SelectedValueChanged(Object sender, EventArgs e)
        {
            TickerChartLive_Properties.TechnicalReport_MA_TYPE TechnicalReport_MA_TYPE =
                (TickerChartLive_Properties.TechnicalReport_MA_TYPE)((FlatToolbarSubItem)sender).Tag;
            switch (TechnicalReport_MA_TYPE.ToString())
            {
                case @"Simple":
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_Simple, "", "");
                    break;
                case @"Exponential":
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_Exponential, "", "");
                    break;
            }
            TechnicalStrategyReports.TechnicalReport_MAType = TechnicalReport_MA_TYPE;
            TechnicalStrategyReports.LoadReport(true);
        }

        /// <summary>
        /// Reached from the MA report-type menu. It overwrites the same TechnicalReport_ReportType
        /// as the main report-type menu, but reloads with false.
        /// </summary>
        private void MA_ReportTYPE_MBI_SelectedValueChanged(Object sender, EventArgs e)
        {
            TickerChartLive_Properties.TechnicalReportType TechnicalReportType =
                (TickerChartLive_Properties.TechnicalReportType)((FlatToolbarSubItem)sender).Tag;
            // Only ST and Sig_multi are logged, matching the two sub-items this menu holds.
            switch (TechnicalReportType.ToString())
            {
                case @"ST":
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowSTReport, "", "");
                    break;
                case @"Sig_multi":
                    Common.ServerLogger.ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.TechnicalStrategyReports_ShowSig_multiReport, "", "");
                    break;
            }
            TechnicalStrategyReports.TechnicalReport_ReportType = TechnicalReportType;
            TechnicalStrategyReports.LoadReport(false);
        } 

        /// <summary>
        /// Recomputes the main caption and the MA items' visibility from
        /// TechnicalStrategyReportsProperties rather than from this toolbar's last selection, so it
        /// reflects whatever the screen's properties hold when it is called.
        /// </summary>
        public void RefreshAutoHide_TechnicalStrategyReportTypeText()
        {
            // All four MA controls are hidden first and re-shown only for ST or Sig_multi, so
            // every other report type ends with them hidden. These lines reach the controls
            // through the screen's TechnicalStrategyReports_AutoHide reference instead of this
            // instance's fields.
            TechnicalStrategyReports.TechnicalStrategyReports_AutoHide.AutoHideToolBar_MA_TYPE.Visible = false;
            TechnicalStrategyReports.TechnicalStrategyReports_AutoHide.AutoHideToolBar_MA_TYPE_Separator.Visible = false;
            TechnicalStrategyReports.TechnicalStrategyReports_AutoHide.AutoHideToolBar_MA_ReportTYPE.Visible = false;
            TechnicalStrategyReports.TechnicalStrategyReports_AutoHide.AutoHideToolBar_MA_ReportTYPE_Separator.Visible = false;
            if (TechnicalStrategyReports.TechnicalStrategyReportsProperties.TechnicalStrategyReportType == TickerChartLive_Properties.TechnicalReportType.ST
                || TechnicalStrategyReports.TechnicalStrategyReportsProperties.TechnicalStrategyReportType == TickerChartLive_Properties.TechnicalReportType.Sig_multi)
            {
                TechnicalStrategyReports.TechnicalStrategyReports_AutoHide.AutoHideToolBar_MA_TYPE.Visible = true;
                TechnicalStrategyReports.TechnicalStrategyReports_AutoHide.AutoHideToolBar_MA_TYPE_Separator.Visible = true;
                TechnicalStrategyReports.TechnicalStrategyReports_AutoHide.AutoHideToolBar_MA_ReportTYPE.Visible = true;
                TechnicalStrategyReports.TechnicalStrategyReports_AutoHide.AutoHideToolBar_MA_ReportTYPE_Separator.Visible = true;
            }
            // ST and Sig_multi share the Popularity caption, because Sig_multi is reached through
            // the MA report-type menu under Popularity. A type with no case keeps its previous
            // caption.
            switch (TechnicalStrategyReports.TechnicalStrategyReportsProperties.TechnicalStrategyReportType)
            {
                case TickerChartLive_Properties.TechnicalReportType.ST:
                case TickerChartLive_Properties.TechnicalReportType.Sig_multi:
                    AutoHideToolBar_ReportType.ItemText = TcTextTranslation.ArabizingFormText("Popularity", 1);
                    break;
                case TickerChartLive_Properties.TechnicalReportType.Classic:
                    AutoHideToolBar_ReportType.ItemText = TcTextTranslation.ArabizingFormText("Trend & Index", 5);
                    break;
                case TickerChartLive_Properties.TechnicalReportType.Float:
                    AutoHideToolBar_ReportType.ItemText = TcTextTranslation.ArabizingFormText("Oscillators", 3);
                    break;
                case TickerChartLive_Properties.TechnicalReportType.One_counter:
                    AutoHideToolBar_ReportType.ItemText = TcTextTranslation.ArabizingFormText("Resistance Level", 4);
                    break;
                case TickerChartLive_Properties.TechnicalReportType.Sig_simple:
                    AutoHideToolBar_ReportType.ItemText = TcTextTranslation.ArabizingFormText("Moving Averages", 2);
                    break;
            }
        }

        /// <summary>
        /// Any report type other than Sig_multi shows Simple, including types for which this item
        /// is hidden.
        /// </summary>
        public void RefreshAutoHide_TechnicalStrategy_MA_ReportTypeText()
        {
            if (TechnicalStrategyReports.TechnicalStrategyReportsProperties.TechnicalStrategyReportType == TickerChartLive_Properties.TechnicalReportType.Sig_multi)
            {
                TechnicalStrategyReports.TechnicalStrategyReports_AutoHide.AutoHideToolBar_MA_ReportTYPE.ItemText = TcTextTranslation.ArabizingFormText("Hierarchical", 20);
            }
            else
            {
                TechnicalStrategyReports.TechnicalStrategyReports_AutoHide.AutoHideToolBar_MA_ReportTYPE.ItemText = TcTextTranslation.ArabizingFormText("Simple", 19);
            }
        }

        /// <summary>
        /// Uses the same name matching as the interval handler. A null interval leaves the previous
        /// caption untouched, and so does a name that matches no known interval.
        /// </summary>
        public void RefreshAutoHide_TechnicalReportIntervalText()
        {
            string interval = TechnicalStrategyReports.TechnicalStrategyReportsProperties.TechnicalReportInterval;
            var intervals = TickerChartLive_Properties.Properties.TechnicalStrategyInterval.Instance;
            if (interval == null)
                return;

            if (interval == intervals.OneMinute.Name)
                AutoHideToolBar_Interval.ItemText = TcTextTranslation.ArabizingFormText("1 Minute", 10);
            else if (interval == intervals.FiveMinute.Name)
                AutoHideToolBar_Interval.ItemText = TcTextTranslation.ArabizingFormText("5 Minutes", 35);
            else if (interval == intervals.FifteenMinutes.Name)
                AutoHideToolBar_Interval.ItemText = TcTextTranslation.ArabizingFormText("15 Minutes", 11);
            else if (interval == intervals.ThirtyMinutes.Name)
                AutoHideToolBar_Interval.ItemText = TcTextTranslation.ArabizingFormText("30 Minutes", 12);
            else if (interval == intervals.SixtyMinutes.Name)
                AutoHideToolBar_Interval.ItemText = TcTextTranslation.ArabizingFormText("60 Minutes", 13);
            else if (interval == intervals.OneDay.Name)
                AutoHideToolBar_Interval.ItemText = TcTextTranslation.ArabizingFormText("1 Day", 14);
            else if (interval == intervals.OneWeek.Name)
                AutoHideToolBar_Interval.ItemText = TcTextTranslation.ArabizingFormText("1 Week", 36);
            else if (interval == intervals.OneMonth.Name)
                AutoHideToolBar_Interval.ItemText = TcTextTranslation.ArabizingFormText("1 Month", 37);
            else if (interval == intervals.FourHours.Name)
                AutoHideToolBar_Interval.ItemText = TcTextTranslation.ArabizingFormText("4 Hours", 61);
        }

        /// <summary>
        /// Only Simple and Exponential have captions, and any other value leaves the caption as it
        /// was.
        /// </summary>
        public void RefreshAutoHide_TechnicalReport_MATypeText()
        {
            switch (TechnicalStrategyReports.TechnicalStrategyReportsProperties.TechnicalReport_MAType)
            {
                case TickerChartLive_Properties.TechnicalReport_MA_TYPE.Simple:
                    AutoHideToolBar_MA_TYPE.ItemText = TcTextTranslation.ArabizingFormText("Simple", 15);
                    break;
                case TickerChartLive_Properties.TechnicalReport_MA_TYPE.Exponential:
                    AutoHideToolBar_MA_TYPE.ItemText = TcTextTranslation.ArabizingFormText("Exponential", 16);
                    break;
            }
        }

        #endregion

        #region "   Methods "
        /// <summary>
        /// Search-box handler. A symbol already in the grid skips both blocks and only selects its
        /// row. A new symbol while offline shows an error and stops. A new symbol while online goes
        /// through the ownership check, then the append.
        /// </summary>
        void AutoHideToolBar_ItemSelected(Common.Market.CompanyRowInfo company)
        {
            string symbol = company.Symbol;

            // This first check only guards; the symbol is actually added in the second block,
            // which tests the grid again.
            if (!TechnicalStrategyReports.CustomIGrid1.Rows.KeyExists(symbol))
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(@"Operation Not Permitted", 0),
                        "",
                        TcTextTranslation.ArabizingFormText(@"Connection to server has been lost!", 35)),
                            TechnicalStrategyReports, false);
                    return;
                }
                else
                {
                    // For a watchlist that is not user-made this returns false even after creating
                    // a new watchlist, so the symbol is not added to this screen.
                    if (!IsAbleToAddDeleteCompanies("Add", new string[] { symbol }))
                        return;
                }
            }

            // Reached either when the symbol was already present, which skips this block, or when
            // both guards above passed.
            if (!TechnicalStrategyReports.CustomIGrid1.Rows.KeyExists(symbol))
            {
                // If the watchlist service refuses the append, the grid is left unchanged and
                // nothing is selected.
                if (!WatchlistsService.Instance.AppendWatchlistCompanies(TechnicalStrategyReports, TechnicalStrategyReports.TechnicalStrategyReportsProperties.WatchlistID, new System.Collections.Generic.List<string>() { symbol }))
                    return;

                // The grid row is added only after the service accepts the change, and then the
                // screen is told that the watchlist changed.
                TechnicalStrategyReports.TechnicalStrategyReports_Grid.AddCompany(symbol);
                TechnicalStrategyReports.WatchlistChanged();
            }
            // Selection is cleared so that only the chosen symbol's row ends up selected, and the
            // grid then scrolls that row into view.
            TechnicalStrategyReports.CustomIGrid1.PerformAction(EvteRio.Windows.iGridLib.iGActions.ClearSelection);
            TechnicalStrategyReports.CustomIGrid1.Rows[symbol].Selected = true;
            TechnicalStrategyReports.CustomIGrid1.Rows[symbol].EnsureVisible();
        }

        /// <summary>
        /// Decides whether the screen's own watchlist may be edited. A null WatchlistID or a
        /// user-made watchlist returns true at once. Otherwise the user may create a new watchlist
        /// holding the edited list, and every path through that branch returns false, so the caller
        /// abandons its own edit. addOrDelete is compared only with "Add", and any other value
        /// removes the symbols.
        /// </summary>
        public bool IsAbleToAddDeleteCompanies(string addOrDelete, string[] symbols)
        {
            if (TechnicalStrategyReports.TechnicalStrategyReportsProperties.WatchlistID != null &&
                !TickerChartLive.Services.Watchlist.WatchlistsService.Instance.IsUserMade(TechnicalStrategyReports.TechnicalStrategyReportsProperties.WatchlistID))
            {
                System.Windows.Forms.DialogResult result = FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
                    new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Link to Screen", 0),
                    "",
                    TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("To modify this screen it must be linked to a watchlist, do you want to add a new linked watchlist?", 61))
                        , TechnicalStrategyReports,
                         false);

                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    // Builds the new list from the grid row keys, dropping duplicates. For
                    // example, rows AAA and BBB with an Add of BBB and CCC give AAA, BBB, CCC,
                    // while a delete of BBB gives AAA.
                    System.Collections.Generic.List<string> companies = new System.Collections.Generic.List<string>();
                    foreach (EvteRio.Windows.iGridLib.iGRow item in TechnicalStrategyReports.CustomIGrid1.Rows)
                        if (!companies.Contains(item.Key))
                            companies.Add(item.Key);

                    if (addOrDelete == "Add")
                    {
                        foreach (string symbol in symbols)
                        {
                            if (!companies.Contains(symbol))
                                companies.Add(symbol);
                        }
                    }
                    else
                    {
                        foreach (string symbol in symbols)
                        {
                            if (companies.Contains(symbol))
                                companies.Remove(symbol);
                        }
                    }

                    string watchlistId = TickerChartLive.Services.Watchlist.WatchlistsService.Instance.CreateNewWatchlist(TechnicalStrategyReports, companies, null);
                    // A null or empty id means no watchlist was made, so the second prompt is not
                    // shown.
                    if (string.IsNullOrEmpty(watchlistId))
                    {
                        return false;
                    }

                    result = FenvoVo.Forms.MessageBox.Service.MessageBoxService.ShowMessageBox(
                        new FenvoVo.Forms.MessageBox.Service.YesNoQuestionMessageBoxParams(
                        TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Open Linked Market Watch", 0),
                        "",
                        TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Screen with the linked watchlist is opened in another window. do you want to open it now?", 65))
                            , TechnicalStrategyReports,
                             false);

                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        // The new watchlist opens as a document-docked market watch screen with
                        // the Yellow auto-link colour. This screen itself stays on its old
                        // watchlist.
                        var param = new MarketWatchScreenParams();
                        param.AutoLink = TickerChartDocking.Docking.AutoLinkColor.Yellow;
                        param.DockState = TickerChartDocking.Docking.DockState.Document;
                        param.WatchlistID = watchlistId;
                        TickerChartLive.Services.Screens.DockableScreensService.Instance.OpenDockableWindow(param);
                    }
                }
                return false;
            }
            return true;
        }
        #endregion
    }
}
