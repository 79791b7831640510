/*
 * Builds and refreshes the live chart screen's toolbar dropdowns and context menu, and switches
 * the technical-drawing modes on and off. The interval and period dropdowns are rebuilt from
 * ChartIntervalsService and ChartPeriodsService. Each item's Tag holds the IntervalInfo or
 * PeriodInfo that the click handlers and the validation methods later read back.
 * HandleContextMenuItemsState matches check marks, enabled states and the recent-templates list to
 * the chart control, the screen properties and the current CompanyInterval, CompanyIntervalRepeat
 * and PeriodInfo, so it has to run after those are set. The erase, keep and hide drawing toggles
 * share flags on the chart's technical drawings object and the drawings toolbar, and they switch
 * off other active modes before changing their own.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.TextTranslation;
using Common;
using TickerChartLive.Services.ChartPeriods;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive_Properties;
using TickerChartLib;

namespace TickerChartLive.Views.Screens.Chart
{
    /// <summary>
    /// Live chart screen, dynamic partial class file. This file contains
    /// the rest of <see cref="ChartLiveScreen"/> implementation which is
    /// dynamic methods that do not change with the designer window.
    /// </summary>
    public partial class ChartLiveScreen : ChartScreen, IChartCustomIntervals
    {

        #region Methods

        /// <summary>
        /// <para>Description: Fill the intervals items in the intervals menu items
        /// in the toolbar, and gets the intervals items from <see cref="ChartIntervalsService"/>
        /// singleton instance by passing the interval value.</para>
        /// </summary>
        private void FillIntervalsItems()
        {
            // Clearing first means repeated calls rebuild the dropdown instead of appending a
            // second copy of every interval.
            Toolbar_Interval.MenuItems.Clear();

            // All six lists are fetched up front. Enumerating a SortedList's Values yields items
            // in ascending key order, so each group below appears in key order.
            SortedList<int, IntervalInfo> seconedsIntervals = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.SECS);
            SortedList<int, IntervalInfo> minutesIntervals = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.MINS);
            SortedList<int, IntervalInfo> hoursIntervals = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.HOURS);
            SortedList<int, IntervalInfo> daysIntervals = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.DAYS);
            SortedList<int, IntervalInfo> weeksIntervals = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.WEEKS);
            SortedList<int, IntervalInfo> monthIntervals = ChartIntervalsService.Instance.GetChartIntervals(EnumIntervals.MONTHS);

            // Seconds intervals are shown in two groups. This pass takes repeats that are not
            // whole minutes, and the next pass takes whole minutes. For repeats 15, 30, 60 and 120
            // the dropdown gets 15, 30, a separator, then 60 and 120.
            foreach (var interval in seconedsIntervals.Values)
            {
                if (interval.IntervalRepeat % 60 != 0)
                {
                    // Custom intervals get an item with a remove option that is wired to
                    // MBI_RemoveCustomIntervalClick. Built-in intervals get a plain item that only
                    // selects the interval.
                    if (interval.IsCustomInterval)
                        AddToolBarSubItemWithRemoveOption(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click, MBI_RemoveCustomIntervalClick);
                    else
                        AddToolBarSubItem(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click);
                }
            }

            // The separator is added even when the group above it is empty, so an empty group
            // still leaves its separator in place.
            Toolbar_Interval.AddSeparator();

            foreach (var interval in seconedsIntervals.Values)
            {
                // Whole-minute second intervals, such as a repeat of 60 or 120, form their own
                // group between the sub-minute seconds and the minutes list.
                if (interval.IntervalRepeat % 60 == 0)
                {
                    if (interval.IsCustomInterval)
                        AddToolBarSubItemWithRemoveOption(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click, MBI_RemoveCustomIntervalClick);
                    else
                        AddToolBarSubItem(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click);
                }
            }

            Toolbar_Interval.AddSeparator();

            foreach (var interval in minutesIntervals.Values)
            {
                if (interval.IsCustomInterval)
                    AddToolBarSubItemWithRemoveOption(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click, MBI_RemoveCustomIntervalClick);
                else
                    AddToolBarSubItem(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click);
            }

            Toolbar_Interval.AddSeparator();

            foreach (var interval in hoursIntervals.Values)
            {
                if (interval.IsCustomInterval)
                    AddToolBarSubItemWithRemoveOption(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click, MBI_RemoveCustomIntervalClick);
                else
                    AddToolBarSubItem(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click);
            }

            Toolbar_Interval.AddSeparator();

            foreach (var interval in daysIntervals.Values)
            {
                if (interval.IsCustomInterval)
                    AddToolBarSubItemWithRemoveOption(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click, MBI_RemoveCustomIntervalClick);
                else
                    AddToolBarSubItem(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click);
            }

            Toolbar_Interval.AddSeparator();

            // Weeks and months skip the custom check and always get plain items. No separator is
            // added between them, so they read as one group.
            foreach (var interval in weeksIntervals.Values)
            {
                AddToolBarSubItem(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click);
            }

            foreach (var interval in monthIntervals.Values)
            {
                AddToolBarSubItem(Toolbar_Interval, interval.IntervalCaption, interval, MBI_Interval_Click);
            }

            Toolbar_Interval.AddSeparator();

            // The last entry has a null Tag, which ValidateToolBarPeriodItemsEnableState-style Tag
            // checks skip. Its caption comes from Tools.DecryptStaticText passed through
            // TcTextTranslation.ArabizingFormText. FeatureType is set on the returned item, so it
            // has to be assigned after the item is created and attached.
            AddToolBarSubItem(Toolbar_Interval, TcTextTranslation.ArabizingFormText(Tools.DecryptStaticText(nameof(MBI_CustomInterval_Click), 108), 216), null, MBI_CustomInterval_Click).FeatureType = FeatureType.UseCustomizeIntervals;
        }

        /// <summary>
        /// <para>Description: Fills the periods items in the toolbar's period menu
        /// items, and gets the periods items from <see cref="ChartPeriodsService"/>
        /// singleton instance by passing the period value.</para>
        /// </summary>
        public void FillPeriodsItems()
        {
            // The period dropdown is cleared for the same reason as the interval one: this method
            // can run again and must not duplicate items.
            Toolbar_Period.MenuItems.Clear();

            List<PeriodInfo> periods = ChartPeriodsService.Instance.GetChartPeriods();

            // These are the periods after which a separator is inserted. They are compared as int
            // because Contains is called on an int array.
            int[] arr = new[]
            {
                (int)EnumPeriods.DAY_THREE, (int)EnumPeriods.DAY_FIVE,
                (int)EnumPeriods.DAY_NINE, (int)EnumPeriods.DAY_FIFTEEN,
                (int)EnumPeriods.ALL_DAYS_AND_ABOVE
            };

            // Items follow the order of the service's list, not the order of arr. For example, a
            // list ending DAY_THREE, DAY_FIVE produces DAY_THREE, a separator, DAY_FIVE, a
            // separator.
            foreach (var period in periods)
            {
                AddToolBarSubItem(Toolbar_Period, period.PeriodCaption, period, MBI_Period_Click);
                if (arr.Contains((int)period.Period))
                    Toolbar_Period.AddSeparator();
            }

            // The custom period item carries a real PeriodInfo as its Tag, unlike the custom
            // interval item. This means ValidateToolBarPeriodItemsEnableState also sends it
            // through IntervalPeriodMapper instead of skipping it.
            var customPeriod = new PeriodInfo(EnumPeriods.Custom);
            AddToolBarSubItem(Toolbar_Period, TcTextTranslation.ArabizingFormText(Tools.DecryptStaticText(nameof(MBI_CustomPeriod_Click), 108), 321), customPeriod, MBI_CustomPeriod_Click).FeatureType = FeatureType.CustomPeriods;
        }

        /// <summary>
        /// Toggles keep-drawing mode, which flips TechnicalDrawing_LockDrawing. Erase mode is left
        /// first so the two are not active together. Hide mode is not checked here.
        /// </summary>
        private void KeepDrawing()
        {
            if (tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick)
            {
                EraseDrawings();
            }
            // The chart flag is flipped first and the toolbar's KeepDrawings is copied from it, so
            // the toolbar always ends up showing the chart's state.
            tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing = !tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing;
            _TechnicalDrawingsToolbarControl.KeepDrawings = tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing;

        }

        /// <summary>
        /// Toggles drawing visibility. Erase mode is switched off first, and keep mode too if both
        /// the chart and the toolbar report it active.
        /// </summary>
        private void HideDrawing()
        {
            if (tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick)
            {
                EraseDrawings();
            }
            // Calling KeepDrawing here flips the lock off, because this branch only runs when it
            // is currently on.
            if (tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing && _TechnicalDrawingsToolbarControl.KeepDrawings)
            {
                KeepDrawing();
            }
            tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsVisibility = !tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsVisibility;
            // The eye flag is the inverse of visibility, so a checked eye means drawings are
            // hidden. The toolbar's HideDrawings copies that checked state.
            tickerChartControl.TickerChartControl_TechnicalDrawings.ToolBarEyeChecked = !tickerChartControl.TickerChartControl_TechnicalDrawings.DrawingsVisibility;
            _TechnicalDrawingsToolbarControl.HideDrawings = tickerChartControl.TickerChartControl_TechnicalDrawings.ToolBarEyeChecked;

        }

        /// <summary>
        /// Toggles erase-on-click mode. Before switching, hide mode and keep mode are turned off if
        /// both the chart and the toolbar agree they are on.
        /// </summary>
        private void EraseDrawings()
        {
            if (tickerChartControl.TickerChartControl_TechnicalDrawings.ToolBarEyeChecked && _TechnicalDrawingsToolbarControl.HideDrawings)
            {
                HideDrawing();
            }
            if (tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing && _TechnicalDrawingsToolbarControl.KeepDrawings)
            {
                KeepDrawing();
            }
            // RemoveOnClick is read here after the two calls above, and it chooses the branch. If
            // it is on, erase mode is turned off and the hand cursor is restored. Otherwise, erase
            // mode is turned on.
            if (tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick)
            {
                tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick = false;
                tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManagerCursor = Cursors.Hand;
                _TechnicalDrawingsToolbarControl.EraseDrawings = false;
            }
            else
            {
                _TechnicalDrawingsToolbarControl.EraseDrawings = true;
                tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick = true;
                // In erase mode the eraser cursor is set and the chart takes focus. Any drawing
                // operation already in progress is cancelled so it does not continue while
                // erasing.
                tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManagerCursor = tickerChartControl.EraserHoverCursor;
                tickerChartControl.Focus();
                tickerChartControl.TickerChartControl_TechnicalDrawings.ObjectManager.CancelCurrentDrawingOperation();
            }
            // Both branches end by applying the default chart cursor, so the cursor chosen above
            // takes effect straight away.
            tickerChartControl.ApplyCurrentCursor(ChartControl4.ChartCursor.Default);
        }

        /// <summary>
        /// <para>Description: Reduce the size of the last used page until match the
        /// settings value.</para>
        /// </summary>
        private void MaintainLastLoadedChartTemplatesProperty()
        {
            // Removes entries from the end of the list until Count is no more than
            // NumberOFRecentPages, so the first entries are the ones kept. For example, with 7
            // entries and a setting of 5, the entries at indices 6 and then 5 are removed. If
            // Count is already within the limit, nothing changes.
            while (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Count > ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.NumberOFRecentPages)
            {
                ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.RemoveAt(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Count - 1);
            }
        }

        /// <summary>
        /// <para>Description: Validate and change the toolbar interval and period items in the
        /// top right toolbar to the current interval, based on the companyInterval along with
        /// the companyIntervalRepeat.</para>
        /// </summary>
        public void ValidateToolBarIntervalAndPeriodItemText()
        {
            // Both captions are assigned before Validate is called on either toolbar. The interval
            // caption is built by IntervalPeriodMapper from the interval together with its repeat.
            Toolbar_Period.ItemText = this.PeriodInfo.PeriodCaption;
            Toolbar_Interval.ItemText = IntervalPeriodMapper.MapIntervalToText(CompanyInterval, CompanyIntervalRepeat);
            Toolbar_Period.Validate();
            Toolbar_Interval.Validate();
        }

        /// <summary>
        /// <para>Description: Validate the toolbar period item and based on the current
        /// company interval and interval repeat, the valid period items will be enabled
        /// and the invalid period items will be disabled.</para>
        /// </summary>
        public void ValidateToolBarPeriodItemsEnableState()
        {
            // Enables each tagged period item only if IntervalPeriodMapper accepts it for the
            // current interval and repeat. Items with a null Tag are skipped untouched.
            foreach (ToolStripItem item in Toolbar_Period.MenuItems)
            {
                if (item.Tag == null)
                    continue;

                // The cast assumes every tagged item in this dropdown holds a PeriodInfo, which
                // holds for all items FillPeriodsItems adds, including the custom one.
                PeriodInfo periodInfo = (PeriodInfo)item.Tag;
                item.Enabled = IntervalPeriodMapper.IsValidPeriodForCurrentInterval(periodInfo, CompanyInterval, CompanyIntervalRepeat);
            }
        }

        public override void PostUndo()
        {
            // The base undo runs first, so CanRedo and CanUndo report the chart's state after the
            // undo when the buttons are enabled.
            base.PostUndo();
            Toolbar_Redo.Enabled = tickerChartControl.CanRedo();
            Toolbar_Undo.Enabled = tickerChartControl.CanUndo();
        }

        public override void PostRedo()
        {
            // As in PostUndo, both buttons are refreshed, because a redo can change whether undo
            // and redo are each available.
            base.PostRedo();
            Toolbar_Redo.Enabled = tickerChartControl.CanRedo();
            Toolbar_Undo.Enabled = tickerChartControl.CanUndo();
        }

        /// <summary>
        /// <para>Description: Associate the given toolbar item with an indicator item and
        /// an event handler.</para>
        /// </summary>
        private void AddIndicatorItem(FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem parent, string text, object pTag, EventHandler eventH)
        {
            // The created item is not returned. Callers that need it use
            // AddMenuSubItemWithoutImage, which does the same work but returns the item.
            AddMenuSubItem(parent, text, null, pTag, eventH).RemoveImageSpacing();
        }

        private FlatContextMenuSubItem AddMenuSubItemWithoutImage(FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem parent, string text, object pTag, EventHandler eventH)
        {
            var item = AddMenuSubItem(parent, text, null, pTag, eventH);
            item.RemoveImageSpacing();
            return item;
        }

        /// <summary>
        /// The parent may be null. In that case the item is returned unattached and keeps its
        /// default RightToLeft. Text colour and font come from the current theme when the item is
        /// created, so a later theme change does not reach items that already exist.
        /// </summary>
        protected FlatContextMenuSubItem AddMenuSubItem(FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem parent, string text, Image img, object pTag, EventHandler eventH)
        {
            FlatContextMenuSubItem item = new FlatContextMenuSubItem();
            if(parent != null)
                item.RightToLeft = parent.RightToLeft;
            item.ItemText = text;
            item.Tag = pTag;
            item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            item.ItemImage = img;
            item.Click += eventH;
            if (parent != null)
                parent.MenuItems.Add(item);
            return item;
        }

        /// <summary>
        /// Unlike AddMenuSubItem, this method dereferences parent with no check, so it must not be
        /// null. RightToLeft is copied from that parent.
        /// </summary>
        private FlatContextMenuSubItem AddContextMenuSubItem(FlatContextMenuSubItem parent, string text, Image img, object pTag, EventHandler eventH)
        {
            FlatContextMenuSubItem item = new FlatContextMenuSubItem();
            item.RightToLeft = parent.RightToLeft;
            item.ItemText = text;
            item.Tag = pTag;
            item.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            item.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            item.ItemImage = img;
            item.Click += eventH;

            parent.MenuItems.Add(item);

            return item;
        }

        /// <summary>
        /// RightToLeft is set from GlobalFlags.IsArabic rather than copied from the parent. When
        /// the flag is false, the item keeps its default.
        /// </summary>
        private FlatToolbarSubItem AddToolBarSubItem(FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem parent, string text, object pTag, EventHandler eventH)
        {
            FlatToolbarSubItem item = new FlatToolbarSubItem();
            item.ItemText = text;
            item.Tag = pTag;
            item.Click += eventH;
            if (GlobalFlags.IsArabic)
            {
                item.RightToLeft = RightToLeft.Yes;
            }
            if (parent != null)
                parent.MenuItems.Add(item);
            return item;
        }

        /// <summary>
        /// FeatureType is always UseCustomizeIntervals, because this item type is only used for
        /// custom intervals in FillIntervalsItems. The remove-option tooltip is built from
        /// Tools.DecryptStaticText through ArabizingFormText.
        /// </summary>
        private FlatToolBarItemWithRemoveOption AddToolBarSubItemWithRemoveOption(FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem parent, string text, object tag, EventHandler clickEventHandler, EventHandler removeImageClickEventHandler)
        {
            FlatToolBarItemWithRemoveOption item = new FlatToolBarItemWithRemoveOption();
            item.FeatureType = FeatureType.UseCustomizeIntervals;
            item.ItemText = text;
            item.RemoveOptionToolTipText = TcTextTranslation.ArabizingFormText(Common.Tools.DecryptStaticText(nameof(Common.Tools.DecryptStaticText), 108), 24);
            item.Tag = tag;
            // Two handlers are attached: the remove image removes the custom interval, and a click
            // on the item selects it.
            item.RemoveImageClick += removeImageClickEventHandler;
            item.Click += clickEventHandler;
            if (GlobalFlags.IsArabic)
            {
                item.RightToLeft = RightToLeft.Yes;
            }
            if (parent != null)
                parent.MenuItems.Add(item);
            return item;
        }

        /// <summary>
        /// Leaves erase, keep and hide modes in that order, each only if active, before deleting
        /// the current company's drawings.
        /// </summary>
        private void RemoveAllDrawings()
        {
            if (tickerChartControl.TickerChartControl_TechnicalDrawings.RemoveOnClick)
            {
                EraseDrawings();
            }
            if (tickerChartControl.TickerChartControl_TechnicalDrawings.TechnicalDrawing_LockDrawing && _TechnicalDrawingsToolbarControl.KeepDrawings)
            {
                KeepDrawing();
            }
            if (tickerChartControl.TickerChartControl_TechnicalDrawings.ToolBarEyeChecked && _TechnicalDrawingsToolbarControl.HideDrawings)
            {
                HideDrawing();
            }
            tickerChartControl.TickerChartControl_TechnicalDrawings.DeleteThisCompanyTechnicalDrawings();
        }

        private void RemoveAllIndicators()
        {
            tickerChartControl.TickerChartControl_Indicators.RemoveAllIndicators();
        }

        private void HandleContextMenuItemsState()
        {
            // Save is enabled only when the chart was loaded from, or saved to, a template path.
            // Recent is enabled only when the stored list is not empty. This list is checked
            // before HandleContextMenuChartTemplatesItemsState trims it.
            _ContextMenuChart._MBI_ChartTemplates_Save.Enabled = !string.IsNullOrEmpty(CurrentChartTemplatePath);
            _ContextMenuChart._MBI_ChartTemplates_Recent.Enabled = (ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Count > 0);
            _ContextMenuChart._MBI_ChartValuesScreen.Checked = _ChartLiveProperties.ChartValuesScreenVisible;
            _ContextMenuChart._MBI_DataBoxScreen.Checked = _ChartLiveProperties.DataBoxScreenVisible;
            _ContextMenuChart._MBI_AdvanceOptions_OverlayVolume.Checked = tickerChartControl.ShowOverlayVolume;
            _ContextMenuChart._MBI_AdvanceOptions_MoveChart.Checked = tickerChartControl.AllowChartDrag;
            _ContextMenuChart._MBI_AdvanceOptions_PriceLine.Checked = tickerChartControl.ShowPriceLine;
            _ContextMenuChart._MBI_AdvanceOptions_SessionBreaks.Checked = tickerChartControl.ChartControlProperties.Show_Session_Breaks;
            _ContextMenuChart._MBI_AdvanceOptions_YearBreaks.Checked = tickerChartControl.ChartControlProperties.Show_Year_Breaks;
            _ContextMenuChart._MBI_AdvanceOptions_ShowCompanyAnnouncement.Checked = tickerChartControl.ChartControlProperties.Chart_Options_ShowAnnouncementsAnnoutation;
            _ContextMenuChart._MBI_AdvanceOptions_ShowHideMarketDepth.Checked = IsMarketDepthAnnotationShown;
            _ContextMenuChart._MBI_InvertScale.Checked = tickerChartControl.ChartControlProperties.Y_Axis_Invert_Scale;
            // The company summary bar item shows its state through a tick image instead of
            // Checked. Both the normal and hover images are set so the tick stays visible on
            // hover.
            var _IsCompanySummaryBarShown = ChartControlProperties.ShowCompanySummaryBar;
            _ContextMenuChart._MBI_ShowCompanySummaryBar.ItemImage = (_IsCompanySummaryBarShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null);
            _ContextMenuChart._MBI_ShowCompanySummaryBar.ItemHoverImage = (_IsCompanySummaryBarShown ? ObtaRia.Main.CurrentTheme.MainForm_AutoHideContextMenu_TickImage : null);

            // The submenu handlers run after the top-level items. Each rebuilds or rechecks its
            // own submenu from the current chart state.
            HandleContextMenuIntervalItemsState();
            HandleContextMenuPeriodItemsState();
            HandleContextMenuPriceStyleItemsState();
            HandleContextMenuCompareWithItemsState();
            HandleContextMenuChartTemplatesItemsState();
            HandleContextMenuYAxisScalesItemsState();
            HandleContextMenuTradingItemsState();
            HandleContextMenuMagentItemsState();
            HandleContextMenuAlertItemsState();
            HandleContextMenuTradingSessionItemState();
        }

        private void HandleContextMenuIntervalItemsState()
        {
            // Each FlatContextMenuSubItem is unchecked first, then checked only if both Interval
            // and IntervalRepeat match. A 5-minute item stays unchecked while the chart is at 10
            // minutes. Other item types, such as separators, are skipped.
            foreach (object item in _ContextMenuChart._MBI_Interval.DropDownItems)
            {
                if (item is FlatContextMenuSubItem)
                {
                    FlatContextMenuSubItem ib = (FlatContextMenuSubItem)item;
                    ib.Checked = false;
                    if (ib.Tag != null)
                    {
                        IntervalInfo intervalMenuInfo = (IntervalInfo)ib.Tag;
                        if (intervalMenuInfo.Interval == CompanyInterval && intervalMenuInfo.IntervalRepeat == CompanyIntervalRepeat)
                        {
                            ib.Checked = true;
                        }
                    }
                }
            }
        }

        private void HandleContextMenuPeriodItemsState()
        {
            foreach (object item in _ContextMenuChart._MBI_Period.MenuItems.getDropDownItems())
            {
                if (item is FlatContextMenuSubItem)
                {
                    FlatContextMenuSubItem ib = (FlatContextMenuSubItem)item;
                    ib.Checked = false;
                    if (ib.Tag != null)
                    {
                        PeriodInfo periodMenuInfo = (PeriodInfo)ib.Tag;
                        // A period item is both enabled and checked here. Enabling depends on the
                        // current interval, while checking compares only the Period value with the
                        // screen's PeriodInfo.
                        ib.Enabled = IntervalPeriodMapper.IsValidPeriodForCurrentInterval(periodMenuInfo, CompanyInterval, CompanyIntervalRepeat);
                        if (periodMenuInfo.Period == PeriodInfo.Period)
                        {
                            ib.Checked = true;
                        }
                    }
                }
            }
        }

        private void HandleContextMenuCompareWithItemsState()
        {
            // The compare-with submenu is emptied and refilled on every call, so its three fixed
            // items and separator never pile up.
            _ContextMenuChart._MBI_AdvanceOptions_CompareWith.DropDownItems.Clear();
            _ContextMenuChart._MBI_AdvanceOptions_CompareWith.MenuItems.AddRange(new ToolStripItem[] {_ContextMenuChart._MBI_AdvanceOptions_CompareWith_GeneralIndex, _ContextMenuChart._MBI_AdvanceOptions_CompareWith_SectorIndex, new FlatMenuStripSeparator() , _ContextMenuChart._MBI_AdvanceOptions_CompareWith_CompanyIndex});
        }

        private void HandleContextMenuPriceStyleItemsState()
        {
            foreach (object item in _ContextMenuChart._MBI_PriceStyle.MenuItems.getDropDownItems())
            {
                if (item is FlatContextMenuSubItem)
                {
                    FlatContextMenuSubItem ib = (FlatContextMenuSubItem)item;
                    ib.Checked = false;
                    // The Tag is unboxed as StockRenderType, so every tagged item in this submenu
                    // must hold that type. Exactly the item matching the chart's price style ends
                    // up checked.
                    if (ib.Tag != null && (StockRenderType)ib.Tag == tickerChartControl.ChartControlProperties.Chart_PriceStyle_Type)
                    {
                        ib.Checked = true;
                    }
                }
            }
        }

        private void HandleContextMenuChartTemplatesItemsState()
        {
            // The Recent submenu is cleared and the stored list is trimmed to the configured size
            // before any items are built.
            _ContextMenuChart._MBI_ChartTemplates_Recent.MenuItems.Clear();
            MaintainLastLoadedChartTemplatesProperty();
            // The loop walks a copy of the list because entries are removed from the stored list
            // inside it, and removing from the list being enumerated would throw. Because trimming
            // happens first, removing missing files can leave fewer entries than the limit.
            foreach (string pagePath in new ArrayList(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates))
            {
                // Paths whose file no longer exists are removed from the stored list itself, not
                // just left out of the menu.
                if (!File.Exists(pagePath))
                {
                    ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.LastUsedTemplates.Remove(pagePath);
                    continue;
                }
                var pageName = Path.GetFileNameWithoutExtension(pagePath);
                if (!string.IsNullOrEmpty(pageName))
                {
                    FileInfo f = new FileInfo(pageName);
                    // The menu text is the file name without directory or extension, and the Tag
                    // is the full path, which MBI_ChartTemplateLastLoaded_Click receives.
                    FlatContextMenuSubItem item = _ContextMenuChart.CreateMenuSubItemWithoutImage(f.Name, pagePath, MBI_ChartTemplateLastLoaded_Click);
                    item.FeatureType = FeatureType.MaximumNumberOfTempletes;
                    _ContextMenuChart._MBI_ChartTemplates_Recent.MenuItems.Add(item);
                }
            }
        }

        #endregion

    }

}
