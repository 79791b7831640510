/*
 * Wraps a flat context menu with a Sell item, a separator and a Settings item, which is shown over
 * a chart screen for one position. Each call to ShowPositionContextMenu first records the
 * portfolio id and then displays the menu at the given point. The menu's opening, closing and Sell
 * clicks are passed on to subscribers through this class's own events. Settings is handled here by
 * opening the chart's series properties. Dispose releases the menu.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common.ServerLogger;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;
using ObtaRia;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Controls.Trading.Common.ContextMenu
{
    /// <summary>
    /// Built once per chart screen and chart control pair, and reused for every position the menu
    /// is shown for.
    /// </summary>
    public class PositionContextMenu
    {
        #region Public Events

        /// <summary>
        /// Relayed from the inner menu; subscribers may set Cancel on the passed arguments to stop
        /// the menu from opening.
        /// </summary>
        public event OrderContextMenuOpeningEventHandler PositionContextMenuOpening;
        public event OrderContextMenuClosingEventHandler PositionContextMenuClosing;
        /// <summary>
        /// The event arguments carry no position, so handlers read PortfolioId to know which
        /// portfolio Sell applies to.
        /// </summary>
        public event EventHandler PositionSellClicked;

        #endregion

        #region Fields

        /// <summary>
        /// Created by BuildContextMenu in the constructor and set to null by Dispose, so
        /// ShowPositionContextMenu must not be called after Dispose.
        /// </summary>
        private InternalFlatContextMenu _positionContextMenu;
        private FlatContextMenuSubItem _sellContextMenuItem;
        private FenvoVo.Menu.FlatMenu.FlatMenuStripSeparator _separatorMenuItem;
        private FlatContextMenuSubItem _settingsContextMenuItem;

        private ChartScreen _chartScreen;
        private ChartControl4.TickerChartChartControl _chartControl;

        #endregion

        #region Public Properties

        /// <summary>
        /// Holds the id passed to the latest ShowPositionContextMenu call, and keeps it after the
        /// menu closes.
        /// </summary>
        public string PortfolioId { get; private set; }

        #endregion

        #region Public Methods

        public PositionContextMenu(ChartScreen chartScreen, ChartControl4.TickerChartChartControl chartControl)
        {
            _chartScreen = chartScreen;
            _chartControl = chartControl;
            BuildContextMenu();
        }

        #endregion

        #region Private Methods

        private void BuildContextMenu()
        {
            _positionContextMenu = new InternalFlatContextMenu();
            // Subscribed before the items are added, so every opening and closing of the menu
            // reaches the relay handlers.
            _positionContextMenu.Opening += ContextMenuOnOpening;
            _positionContextMenu.Closing += ContextMenuOnClosing;


            _sellContextMenuItem = _positionContextMenu.AddMenuItem(
                TcTextTranslation.ArabizingFormText(
                    "Sell", 292),
                    CurrentTheme.AlertsCenter_Small_Delete,
                    null,
                    ContextMenu_Sell_Click);


            _separatorMenuItem = _positionContextMenu.AddSeparator();

            _settingsContextMenuItem = _positionContextMenu.AddMenuItem(
                TcTextTranslation.ArabizingFormText(
                    "Settings", 312),
                    CurrentTheme.Settings_Small,
                    null,
                    ContextMenu_Settings_Click); ;
        }

        public void ShowPositionContextMenu(string portfolioId, System.Drawing.Point location)
        {
            this.PortfolioId = portfolioId;
            // Runs before every Show, not once at build time, so sizing is redone each time the
            // menu appears.
            this._positionContextMenu.EnforecComputeSize();
            // The location is taken relative to _chartScreen, not the screen.
            this._positionContextMenu.Show(_chartScreen, location);
        }

        #endregion

        #region Event Handlers

        private void ContextMenuOnOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            // The null check keeps opening working when nobody has subscribed; the sender and
            // arguments are passed on unchanged.
            if (PositionContextMenuOpening != null)
            {
                PositionContextMenuOpening(sender, cancelEventArgs);
            }
        }

        private void ContextMenuOnClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (PositionContextMenuClosing != null)
            {
                PositionContextMenuClosing(sender, e);
            }
        }

        private void ContextMenu_Sell_Click(object sender, EventArgs e)
        {
            if (PositionSellClicked != null)
            {
                PositionSellClicked(sender, e);
            }
        }

        private void ContextMenu_Settings_Click(object sender, EventArgs e)
        {
            // When no chart area is selected, the main area becomes the selected one before the
            // series properties are opened.
            if (_chartScreen.chartScreen_CustomControl_ChartScreen_Chart_MainArea.ChartWinControl1.Chart.SelectedArea == null)
                _chartScreen.chartScreen_CustomControl_ChartScreen_Chart_MainArea.ChartWinControl1.Chart.SelectedArea = _chartScreen.chartScreen_CustomControl_ChartScreen_Chart_MainArea.ChartWinControl1.Chart.MainArea;
            _chartControl.TickerChartControl_Indicators.ShowSeriesProperties();
        }

        #endregion



        #region Dispose

        public void Dispose()
        {
            _positionContextMenu.Dispose();
            _positionContextMenu = null;
        }
        #endregion


        #region Public Delegates

        public delegate void OrderContextMenuOpeningEventHandler(object sender, CancelEventArgs cancelEventArgs);

        public delegate void OrderContextMenuClosingEventHandler(object sender, ToolStripDropDownClosingEventArgs e);

        #endregion
    }
}
