using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FenvoVo.Menu.ContextMenu;
using FenvoVo.Menu.FlatMenu;

using ChartControl4;

using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;

namespace TickerChartLive.Views.Controls.Trading.Common.ContextMenu
{
    /// <summary>
    /// Wraps a flat context menu for one order on a chart: edit, cancel and indicator settings. The
    /// order it was last shown for is kept in OrderId.
    /// </summary>
    public class OrderContextMenu
    {
        #region Fields

        private InternalFlatContextMenu m_flatContextMenu;

        private FlatContextMenuSubItem m_contextMenuEdit;

        private FlatContextMenuSubItem m_contextMenuDelete;

        private FlatMenuStripSeparator m_contextMenuSeparator;

        private FlatContextMenuSubItem m_contextMenuSettings;

        private ChartScreen m_chartScreen;

        private TickerChartChartControl m_chartControl;

        #endregion

        #region Public Events

        public event OrderContextMenuOpeningEventHandler OrderContextMenuOpening;

        public event OrderContextMenuClosingEventHandler OrderContextMenuClosing;

        public event EventHandler OrderEditClicked;

        public event EventHandler OrderCancelClicked;

        #endregion

        #region Properties

        /// <summary>
        /// Set on each ShowContextMenu call and kept after the menu closes, so click handlers read
        /// the order last shown for.
        /// </summary>
        public string OrderId { get; private set; }

        #endregion

        #region Constructors and Destructors

        public OrderContextMenu(ChartScreen chartScreen, TickerChartChartControl chartControl)
        {
            this.m_chartScreen = chartScreen;
            this.m_chartControl = chartControl;
            // The menu is built once here; calling BuildContextMenu again makes a new menu and
            // leaves the old one undisposed.
            this.BuildContextMenu();
        }

        #endregion

        #region Methods

        #region Context Menu Management

        /// <summary>
        /// Create the <see cref="FlatContextMenu"/> with its sub item controls.
        /// </summary>
        public void BuildContextMenu()
        {
            this.m_flatContextMenu = new InternalFlatContextMenu();
            this.m_flatContextMenu.Opening += this.ContextMenuOnOpening;
            this.m_flatContextMenu.Closing += this.ContextMenuOnClosing;

            this.m_contextMenuEdit = this.m_flatContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Edit", 121), ObtaRia.Main.CurrentTheme.AlertsCenter_Small_Edit, null, this.ContextMenu_Edit_Click);
            // The Delete item raises OrderCancelClicked, not a delete event.
            this.m_contextMenuDelete = this.m_flatContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Delete", 18), ObtaRia.Main.CurrentTheme.AlertsCenter_Small_Delete, null, this.ContextMenu_Cancel_Click);
            this.m_contextMenuSeparator = this.m_flatContextMenu.AddSeparator();
            this.m_contextMenuSettings = this.m_flatContextMenu.AddMenuItem(TcTextTranslation.ArabizingFormText("Indicator Settings", 312), ObtaRia.Main.CurrentTheme.Settings_Small, null, this.ContextMenu_Settings_Click);
        }

        /// <summary>
        /// Show the wrapped flat context menu for the given order.
        /// </summary>
        /// <param name="orderId"> The unique order id associated with this context menu. </param>
        /// <param name="location"> The location for the flat menu to show. </param>
        public void ShowContextMenu(string orderId, Point location)
        {
            this.OrderId = orderId;
            // The size is forced before each show so the items are measured before the menu is
            // placed.
            this.m_flatContextMenu.EnforecComputeSize();
            // location is taken relative to the chart screen, not the screen origin.
            this.m_flatContextMenu.Show(this.m_chartScreen, location);
        }

        /// <summary>
        /// Open flat context menu event repetition.
        /// </summary>
        /// <param name="sender"> The sender control. </param>
        /// <param name="cancelEventArgs"> The arguments which lead to the CancelEvent occurrence. </param>
        private void ContextMenuOnOpening(object sender, CancelEventArgs cancelEventArgs)
        {
            if (this.OrderContextMenuOpening != null)
            {
                // The CancelEventArgs is passed on as is, so a subscriber can cancel the opening.
                this.OrderContextMenuOpening(sender, cancelEventArgs);
            }
        }

        /// <summary>
        /// Close flat context menu event repetition.
        /// </summary>
        /// <param name="sender"> The sender control. </param>
        /// <param name="e"> The arguments which caused the OnClosing event. </param>
        private void ContextMenuOnClosing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            if (this.OrderContextMenuClosing != null)
            {
                // Subscribers can set Cancel on the closing args to keep the menu open.
                this.OrderContextMenuClosing(sender, e);
            }
        }

        /// <summary>
        /// Edit sub item menu item clicked.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event args. </param>
        private void ContextMenu_Edit_Click(object sender, EventArgs e)
        {
            if (this.OrderEditClicked != null)
            {
                // The sender is the menu item, not this wrapper; handlers read OrderId from this
                // object.
                this.OrderEditClicked(sender, e);
            }
        }

        /// <summary>
        /// Remove Sub Item Menu Item Clicked
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event args. </param>
        private void ContextMenu_Cancel_Click(object sender, EventArgs e)
        {
            if (this.OrderCancelClicked != null)
            {
                this.OrderCancelClicked(sender, e);
            }
        }

        /// <summary>
        /// Settings sub item menu item clicked.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event args. </param>
        private void ContextMenu_Settings_Click(object sender, EventArgs e)
        {
            // No area selected, select the main area
            if (this.m_chartScreen.tickerChartControl.ChartWinControl1.Chart.SelectedArea == null)
            {
                // ShowSeriesProperties needs a selected area, so the main area is used when none
                // is chosen.
                this.m_chartScreen.tickerChartControl.ChartWinControl1.Chart.SelectedArea = this.m_chartScreen.tickerChartControl.ChartWinControl1.Chart.MainArea;
            }
            
            this.m_chartControl.TickerChartControl_Indicators.ShowSeriesProperties();
        }

        #endregion

        /// <summary>
        /// Dispose OrderContextMenu.
        /// </summary>
        public void Dispose()
        {
            // After this the menu is null and ShowContextMenu would throw; only the menu is
            // released, the chart references are left as they are.
            this.m_flatContextMenu.Dispose();
            this.m_flatContextMenu = null;
        }

        #endregion

        #region Delegates

        public delegate void OrderContextMenuClosingEventHandler(
            object sender, 
            ToolStripDropDownClosingEventArgs e);

        public delegate void OrderContextMenuOpeningEventHandler(
            object sender, 
            CancelEventArgs cancelEventArgs);

        #endregion
    }
}
