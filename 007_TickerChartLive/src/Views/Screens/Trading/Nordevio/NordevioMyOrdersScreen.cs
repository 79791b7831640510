namespace TickerChartLive.Views.Screens.Trading.Nordevio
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
    using TickerChartLive.Services.Trading.Nordevio;

    /// <summary>
    /// Singleton docked screen listing the Nordevio customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the Nordevio service hands them out.
    /// </summary>
    public class NordevioMyOrdersScreen : BrokerOrdersScreen
    {
        #region Fields
        /// <summary>
        /// Holds the one open instance. IsInitialized and Instance() treat a disposed instance the
        /// same as none.
        /// </summary>
        public static NordevioMyOrdersScreen _Instance;
        #endregion

        #region Properties
        public override ScreenType Type { get { return ScreenType.NordevioMyOrders; } }
        public override Trader TraderType { get { return Trader.Nordevio; } }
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
                NordevioMyOrdersScreen form = new NordevioMyOrdersScreen();
                form.AutoLink = AutoLinkColor.Green;
                TCDockContent.OpenDockableWindow(form, dockSituation);
                _Instance = form;
            }
            _Instance.FocusSingleInstanceWindow();
        }

        /// <summary>
        /// Returns the existing instance, or builds one without docking it.
        /// </summary>
        public static NordevioMyOrdersScreen InternalInstance()
        {
            if (_Instance == null || _Instance.IsDisposed)
                _Instance = new NordevioMyOrdersScreen();
            return _Instance;
        }

        private NordevioMyOrdersScreen()
        {
            this.FillOrders();
            this.Disposed += (sender, e) => { if (_Instance == this) _Instance = null; };
        }

        /// <summary>
        /// Rebuilds the rows after the portfolios were reloaded from the server.
        /// </summary>
        public void RefreshData()
        {
            this.FillOrders();
        }

        protected override void FillOrders()
        {
            this.mGrid.Rows.Clear();
            if (NordevioService.Instance.Portfolios == null || NordevioService.Instance.Portfolios.Portfolios == null)
                return;
            foreach (var portfolio in NordevioService.Instance.Portfolios.Portfolios)
            {
                if (portfolio.Orders == null)
                    continue;
                foreach (var order in portfolio.Orders.OutStanding.Values)
                    this.AddOrderRow(order.Symbol, order.Quantity, order.Price, order.Type);
            }
        }
        #endregion
    }
}
