namespace TickerChartLive.Views.Screens.Trading.Nordevio
{
    using TickerChartLive.Services.Screens;
    using TickerChartLive_Properties;
    using TickerChartLive.Services.Trading.Nordevio;

    /// <summary>
    /// Singleton docked screen listing the Nordevio customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the Nordevio service hands them out.
    /// </summary>
    public class NordevioMyOrdersScreen : BrokerOrdersScreen<NordevioMyOrdersScreen>
    {
        #region Properties
        public override ScreenType Type { get { return ScreenType.NordevioMyOrders; } }
        public override Trader TraderType { get { return Trader.Nordevio; } }
        #endregion

        #region Methods
        private NordevioMyOrdersScreen()
        {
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
                foreach (var order in portfolio.Orders.All.Values)
                    this.AddOrderRow(order.Symbol, order.Quantity, order.Price, order.StatusType);
            }
        }
        #endregion
    }
}
