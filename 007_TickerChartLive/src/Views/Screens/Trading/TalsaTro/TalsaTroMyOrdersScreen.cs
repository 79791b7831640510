namespace TickerChartLive.Views.Screens.Trading.TalsaTro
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
    using TickerChartLive.Loaders.Trading.TalsaTro;
    using TickerChartLive.Services.Trading.TalsaTro;

    /// <summary>
    /// Singleton docked screen listing the TalsaTro customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the TalsaTro service hands them out.
    /// </summary>
    public class TalsaTroMyOrdersScreen : BrokerOrdersScreen
    {
        #region Fields
        /// <summary>
        /// Holds the one open instance. IsInitialized and Instance() treat a disposed instance the
        /// same as none.
        /// </summary>
        public static TalsaTroMyOrdersScreen _Instance;
        #endregion

        #region Properties
        public override ScreenType Type { get { return ScreenType.TalsaTroMyOrders; } }
        public override Trader TraderType { get { return Trader.TalsaTro; } }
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
                TalsaTroMyOrdersScreen form = new TalsaTroMyOrdersScreen();
                form.AutoLink = AutoLinkColor.Green;
                TCDockContent.OpenDockableWindow(form, dockSituation);
                _Instance = form;
            }
            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Returns the existing instance, or builds one without docking it.
        /// </summary>
        public static TalsaTroMyOrdersScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
                _Instance = new TalsaTroMyOrdersScreen();
            return _Instance;
        }

        private TalsaTroMyOrdersScreen()
        {
            this.FillOrders();
            this.Disposed += (sender, e) => { if (_Instance == this) _Instance = null; };
        }

        /// <summary>
        /// Called back after a portfolios refresh; the open orders come with it.
        /// </summary>
        public void HandlePortfoliosRefreshed(TalsaTroResponse response)
        {
            this.FillOrders();
        }

        /// <summary>
        /// Called back after an orders refresh. A failed response is shown to the user only when
        /// asked; the rows are rebuilt from the service either way.
        /// </summary>
        public void HandleOrdersRefreshed(TalsaTroResponse response, bool showMessageToUser)
        {
            TalsaTroService.Instance.ValidateResponse(response, this, showMessageToUser);
            this.FillOrders();
        }

        /// <summary>
        /// Drops all displayed orders, so nothing stale remains after the session ends.
        /// </summary>
        public void HandleSessionExpired()
        {
            this.mGrid.Rows.Clear();
        }

        protected override void FillOrders()
        {
            this.mGrid.Rows.Clear();
            var orders = TalsaTroService.Instance.GetOpenOrders();
            if (orders == null)
                return;
            foreach (var order in orders)
                this.AddOrderRow(order.Symbol, order.Quantity, null, order.Status);
        }
        #endregion
    }
}
