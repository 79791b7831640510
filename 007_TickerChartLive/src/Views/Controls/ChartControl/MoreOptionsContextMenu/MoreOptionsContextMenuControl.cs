/*
 * Builds one chart context menu in the constructor and reuses it for every formula area it is
 * shown on. Each item's click goes to a private handler, which raises the matching public event
 * with a MoreOptionsContextMenuItemArgs built from the current Area. ShowContextMenu must be
 * called first: it stores the Area, then sets which items and separators are visible, then opens
 * the menu. Every moving-average entry shares one handler and one event, and the args hold only
 * the area, so subscribers can tell those entries apart only by the sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;
using TickerChartLib;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;
using ObtaRia;

namespace TickerChartLive.Views.Controls.ChartControl.MoreOptionsContextMenu
{
    public class MoreOptionsContextMenuControl : InternalFlatContextMenu
    {
        /// <summary>
        /// Each event gets the sender forwarded unchanged plus args built from Area alone; none of
        /// them carries any other data.
        /// </summary>
        public event MoreOptionsContextMenuItemClickedEventHandler MoreOptionsContextMenu_AddAlertClick;
        /// <summary>
        /// Raised for every moving-average sub-item alike, so a subscriber has to read the chosen
        /// average from the sender rather than from the args.
        /// </summary>
        public event MoreOptionsContextMenuItemClickedEventHandler MoreOptionsContextMenu_MovingAverageActivate;
        public event MoreOptionsContextMenuItemClickedEventHandler MoreOptionsContextMenu_RemoveAreaClick;
        public event MoreOptionsContextMenuItemClickedEventHandler MoreOptionsContextMenu_ObjectTreeClick;
        public event MoreOptionsContextMenuItemClickedEventHandler MoreOptionsContextMenu_EditFormulaClick;
        public event MoreOptionsContextMenuItemClickedEventHandler MoreOptionsContextMenu_SettingsClick;

        private FormulaArea _area;
        /// <summary>
        /// Set only by ShowContextMenu once its null checks pass. It is null until the first such
        /// call. When a later call fails those checks, it keeps the previous area, and clicks
        /// report that area.
        /// </summary>
        public FormulaArea Area
        {
            get { return _area; }
            private set { _area = value; }
        }

        private FlatContextMenuSubItem movingAveragesMenuItem;
        /// <summary>
        /// AddAlertMenuItem and settingsMenuItem are internal so code elsewhere in the assembly can
        /// reach them. tsmiAddAlert and tsmiNewIndicator below are read-only properties returning
        /// these same fields.
        /// </summary>
        internal FlatContextMenuSubItem AddAlertMenuItem;
        private FlatContextMenuSubItem removeAreaMenuItem;
        private FlatMenuStripSeparator removeAreaMenuItemSeparator;
        private FlatContextMenuSubItem ObjectTreeMenuItem;
        private FlatMenuStripSeparator ObjectTreeMenuItemSeparator;
        private FlatContextMenuSubItem OptionsRuleMenuItem;
        private FlatMenuStripSeparator OptionsRuleMenuItemSeparator;
        internal FlatContextMenuSubItem settingsMenuItem;
        private FlatMenuStripSeparator settingsMenuItemSeparator;
        internal FlatContextMenuSubItem tsmiAddAlert => AddAlertMenuItem;
        internal FlatContextMenuSubItem tsmiNewIndicator => movingAveragesMenuItem;


        /// <summary>
        /// minContextWidth goes straight to the base menu. The whole item list is built here, so
        /// every field that ShowContextMenu touches is already assigned before it can run.
        /// </summary>
        public MoreOptionsContextMenuControl(int minContextWidth)
            : base(minContextWidth)
        {
            BuildContextMenuChart();
        }

        #region Build Context Menu Chart
        /// <summary>
        /// Items are appended in display order: alert, moving averages, then remove area, object
        /// tree, options rule and settings, each of the last four preceded by its own separator.
        /// Each separator is kept in a field so that ShowContextMenu can hide it together with its
        /// item and leave no stray divider.
        /// </summary>
        private void BuildContextMenuChart()
        {
            #region Add Alert
            AddAlertMenuItem = AddMenuItem(
              TcTextTranslation.ArabizingFormText("Add Alert", 237), Main.CurrentTheme.ChartAlert_16, null, MoreOptionsContextMenu_AddAlert_Click);
            #endregion

            #region Moving Averages
            // Given no click handler of its own; its entries are added by LoadMovingAverages,
            // which relies on this field being assigned on this line first.
            movingAveragesMenuItem = AddMenuItem(
                             TcTextTranslation.ArabizingFormText("Moving Averages", 313), Main.CurrentTheme.Chart_Toolbar_Chart_MovingAverages, null, null);
            LoadMovingAverages();
            #endregion

            #region RemoveAreaSeparator
            removeAreaMenuItemSeparator = AddSeparator();
            #endregion

            #region Remove Area
            removeAreaMenuItem = AddMenuItem(
              TcTextTranslation.ArabizingFormText("Remove Area", 311), Main.CurrentTheme.Chart_Mini_Toolbar_Close_Image, null, MoreOptionsContextMenu_RemoveArea_Click);
            #endregion

            #region OBJ
            ObjectTreeMenuItemSeparator = AddSeparator();

            ObjectTreeMenuItem = AddMenuItem(
              TcTextTranslation.ArabizingFormText("Object Tree", 243), Main.CurrentTheme.Chart_Toolbar_ChartExtra_ObjectTree, null, MoreOptionsContextMenu_ObjectTree_Click);
            #endregion


            #region OptionsRule
            OptionsRuleMenuItemSeparator = AddSeparator();

            OptionsRuleMenuItem = AddMenuItem(
             TcTextTranslation.ArabizingFormText("Edit Options Rule", 314), Main.CurrentTheme.IndicatorBuilder_Icon, null, MoreOptionsContextMenu_EditFormula_Click);
            #endregion

            #region Settings
            settingsMenuItemSeparator = AddSeparator();

            settingsMenuItem = AddMenuItem(
              TcTextTranslation.ArabizingFormText("Settings", 312), Main.CurrentTheme.Chart_Mini_Toolbar_Settings_Image, null, MoreOptionsContextMenu_Settings_Click);
            #endregion
        }

        /// <summary>
        /// Adds fourteen entries under the moving-averages item. Each pairs a translated label with
        /// a short code string and the same activate handler.
        /// </summary>
        private void LoadMovingAverages()
        {

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("Simple (SMA)", 146), "SMA", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("Exponential (EMA)", 147), "EMA", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("Linear Weighted (LWMA)", 148), "LWMA", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("Smoothed (SMMA)", 149), "SMMA", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("Double-Exponential (DEMA)", 150), "DEMA", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
             TcTextTranslation.ArabizingFormText("Double-Exponential Volume (DEMAV)", 151), "DEMAV", MoreOptionsContextMenu_Moving_Average_Activate);


            // The three separators split the entries into groups of six, one, six and one.
            movingAveragesMenuItem.AddSeparator();

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("Triple-Exponential (TEMA)", 152), "TEMA", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddSeparator();

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("Adaptive (Kaufman AMA)", 153), "KAMA", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("True Variable (VIDIA)", 154), "VIDIA", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("Donchian Middle (Median)", 155), "DONMID", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
             TcTextTranslation.ArabizingFormText("Symmetrical Weighted", 156), "SYMMW", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("Sine Weighted", 157), "SINEW", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("Volume Weighted", 158), "VOLMW", MoreOptionsContextMenu_Moving_Average_Activate);

            movingAveragesMenuItem.AddSeparator();

            movingAveragesMenuItem.AddMenuSubItemWithoutImageSpacing(
              TcTextTranslation.ArabizingFormText("Triangular", 159), "TRIMA", MoreOptionsContextMenu_Moving_Average_Activate);
        }
        #endregion

        /// <summary>
        /// With no subscriber attached, a click does nothing; otherwise the area stored by the last
        /// successful ShowContextMenu call is sent along.
        /// </summary>
        private void MoreOptionsContextMenu_AddAlert_Click(object sender, EventArgs e)
        {
            if (MoreOptionsContextMenu_AddAlertClick != null)
            {
                MoreOptionsContextMenu_AddAlertClick(sender, new MoreOptionsContextMenuItemArgs(Area));
            }
        }

        /// <summary>
        /// Every moving-average sub-item funnels through this single handler and its single event.
        /// </summary>
        private void MoreOptionsContextMenu_Moving_Average_Activate(object sender, EventArgs e)
        {
            if (MoreOptionsContextMenu_MovingAverageActivate != null)
            {
                MoreOptionsContextMenu_MovingAverageActivate(sender, new MoreOptionsContextMenuItemArgs(Area));
            }
        }


        private void MoreOptionsContextMenu_RemoveArea_Click(object sender, EventArgs e)
        {
            if (MoreOptionsContextMenu_RemoveAreaClick != null)
            {
                MoreOptionsContextMenu_RemoveAreaClick(sender, new MoreOptionsContextMenuItemArgs(Area));
            }
        }

        private void MoreOptionsContextMenu_ObjectTree_Click(object sender, EventArgs e)
        {
            if (MoreOptionsContextMenu_ObjectTreeClick != null)
            {
                MoreOptionsContextMenu_ObjectTreeClick(sender, new MoreOptionsContextMenuItemArgs(Area));
            }
        }

        private void MoreOptionsContextMenu_EditFormula_Click(object sender, EventArgs e)
        {
            if (MoreOptionsContextMenu_EditFormulaClick != null)
            {
                MoreOptionsContextMenu_EditFormulaClick(sender, new MoreOptionsContextMenuItemArgs(Area));
            }
        }

        private void MoreOptionsContextMenu_Settings_Click(object sender, EventArgs e)
        {
            if (MoreOptionsContextMenu_SettingsClick != null)
            {
                MoreOptionsContextMenu_SettingsClick(sender, new MoreOptionsContextMenuItemArgs(Area));
            }
        }

        /// <summary>
        /// Returns without opening the menu unless chartScreen, the area, its MainFormula and that
        /// formula's ParentFormula are all non-null. The steps below dereference each of these.
        /// </summary>
        public void ShowContextMenu(FormulaArea formulaArea, ChartScreen chartScreen, Point loc)
        {
            if (chartScreen == null || Equals(formulaArea, null) || Equals(formulaArea.MainFormula, null)
                || Equals(formulaArea.MainFormula.ParentFormula, null))
                return;

            Area = formulaArea;



            // Reset to visible first because the same menu object is reused. Without this, once a
            // main area hid these items, a later non-main area would still show no Remove Area
            // entry.
            removeAreaMenuItemSeparator.Visible = true;
            removeAreaMenuItem.Visible = true;

            // For the main area, both the Remove Area entry and its separator are hidden.
            if (Area.IsMain)
            {
                removeAreaMenuItemSeparator.Visible = false;
                removeAreaMenuItem.Visible = false;
            }

            // The formula editor is offered only when the parent formula is not a secured
            // ZenraNix formula for its legend name and its create name starts with "TC_". Both
            // conditions must hold.
            bool visible = (!chartScreen.tickerChartControl.TickerChartControl_Data.DataSourceManager.IsSecuredZenraNixFormula
                (Area.MainFormula.ParentFormula.LegendName)
                && Area.MainFormula.ParentFormula.CreateName.StartsWith(@"TC_"));

            // The item and its separator share one flag, so the divider never shows without its
            // entry. For example, a non-secured parent whose create name is "TC_X" shows both,
            // while one named "MyFormula" hides both.
            OptionsRuleMenuItem.Visible = visible;
            OptionsRuleMenuItemSeparator.Visible = visible;

            // The menu opens only after all visibility flags are settled, positioned with loc and
            // chartScreen passed to the base Show.
            Show(chartScreen, loc);
        }
    }
}
