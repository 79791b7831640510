/*
 * Builds a toolbar drop-down for picking a chart interval and passes each pick to a handler
 * supplied by the caller. The constructor styles the item from the current theme, hooks the
 * handler onto IntervalChanged, attaches the item to the parent toolbar and then adds two entries:
 * one day and one minute. Picking an entry runs Interval_MBI_SelectedValueChanged, which reads the
 * entry's Tag as the interval code, rewrites the caption and raises IntervalChanged with that
 * code. Each method catches its own exceptions and logs them instead of throwing.
 */
using System;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.Menu.Toolbar;
using FenvoVo.MovableToolbar;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.FlatToolbarItems
{
    public partial class IntervalFlatToolBarItemControl : FlatToolbarItem
    {
        /// <summary>
        /// Handlers receive the selected entry's Tag string unchanged.
        /// </summary>
        public delegate void IntervalFlatToolbarItem_IntervalChangedEventHandler(string interval);
        public event IntervalFlatToolbarItem_IntervalChangedEventHandler IntervalChanged;

        public IntervalFlatToolBarItemControl(CustomToolbar prnt, IntervalFlatToolbarItem_IntervalChangedEventHandler intervalChanged)
        {
            // One try block covers the whole setup, so an exception at any step, such as a null
            // prnt, is logged and skips every step after it, which can leave an item with no
            // entries.
            try
            {
                // The caption stays empty until the first pick, when the selection handler fills
                // it.
                this.ItemText = "";
                this.ItemTooltip="";
                this.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_ForeColor;
                this.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
                this.ImageTextSpacing = 2;
                this.ItemImage = ObtaRia.Main.CurrentTheme.TechnicalStrategyReports_Interval;
                //
                // Arabic Localization.
                //
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;                    
                }
                //
                // Events.
                //
                if (intervalChanged != null)
                {
                    // A null handler is accepted, and the event then has no subscriber until one
                    // is added later.
                    this.IntervalChanged += intervalChanged;
                }
                //
                // Adding the IntervalItem to parent.
                //
                prnt.MenuItems.Add(this);
                //
                // Intervals
                //
                this.AddIntervals();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        //
        // Add Intervals.
        //
        private void AddIntervals()
        {
            try
            {
                //
                // Interval 1 Day.
                //
                this.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("1 Day", 13), "D", Interval_MBI_SelectedValueChanged, null);
                this.AddSeparator();
                //
                // Interval 1 Minute.
                //
                this.AddToolbarSubItem(TcTextTranslation.ArabizingFormText("1 Minute", 14), "1", Interval_MBI_SelectedValueChanged, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        //
        // Interval Changed.
        //
        private void Interval_MBI_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                //
                // Interval.
                //
                string interval = (string)(((FlatToolbarSubItem)sender).Tag);
                //
                // Text...
                //
                this.ItemText = TcTextTranslation.ArabizingFormText("Interval:", 5) + cls_StrategyBackTesting_Operation.GetIntervalText(interval);
                //
                // Event.
                //
                if (this.IntervalChanged != null)
                {
                    // The event is raised only after the caption is updated, so listeners already
                    // see the new text.
                    this.IntervalChanged(interval);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
