namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Common;
    using EvteRio.Windows.iGridLib;
    using FenvoVo.CustomControls.CustomGridControl;
    using TickerChartDocking.Docking;
    using TickerChartLive.Services.AuthorizedFeatures;
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Views.Screens.TickerChartDockContent;
    using TickerChartLive_Properties;
    using TickerChartLive.Services.Trading.TradeStation;

    /// <summary>
    /// Singleton docked screen listing the TradeStation customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the TradeStation service hands them out.
    /// </summary>
    public class TradeStationMyOrdersScreen : BrokerOrdersScreen
    {
        #region Fields
        /// <summary>
        /// Holds the one open instance. IsInitialized and Instance() treat a disposed instance the
        /// same as none.
        /// </summary>
        public static TradeStationMyOrdersScreen _Instance;
        #endregion

        #region Properties
        public override ScreenType Type { get { return ScreenType.TradeStationMyOrders; } }
        public override Trader TraderType { get { return Trader.TradeStation; } }
        public static bool IsInitialized
        {
            get { return (_Instance != null) && (!_Instance.IsDisposed); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Opens the single instance on first use or after disposal. Otherwise it only focuses the
        /// existing window.
        /// </summary>
        public static void Instance(DockState dockSituation)
        {
            if (_Instance == null || _Instance.IsDisposed)
            {
                TradeStationMyOrdersScreen form = new TradeStationMyOrdersScreen();
                form.AutoLink = AutoLinkColor.Green;
                TCDockContent.OpenDockableWindow(form, dockSituation);
                _Instance = form;
            }
            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Returns the existing instance, or builds one without docking it.
        /// </summary>
        public static TradeStationMyOrdersScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
                _Instance = new TradeStationMyOrdersScreen();
            return _Instance;
        }

        private TradeStationMyOrdersScreen()
        {
            this.FillOrders();
            this.Disposed += (sender, e) => { if (_Instance == this) _Instance = null; };
        }

        protected override void FillOrders()
        {
            this.mGrid.Rows.Clear();
            var orders = TradeStationService.Instance.Accounts.GetSortedOrders(TradeStationService.Instance.LastUsedAccountName);
            if (orders == null)
                return;
            foreach (var order in orders)
                this.AddOrderRow(order.Symbol, order.Quantity, order.LimitPrice, order.Status);
        }
        #endregion
    }
}
