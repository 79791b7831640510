namespace TickerChartLive.Views.Screens.Trading.TalsaTro
{
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Views.Dialogs.Trading.TalsaTro;
    using TickerChartLive_Properties;
    using TickerChartLive.Loaders.Trading.TalsaTro;
    using TickerChartLive.Services.Trading.TalsaTro;

    /// <summary>
    /// Singleton docked screen listing the TalsaTro customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the TalsaTro service hands them out. A row's menu (a
    /// double-click runs it) shows the order's details in the broker's own dialog.
    /// </summary>
    public class TalsaTroMyOrdersScreen : BrokerOrdersScreen<TalsaTroMyOrdersScreen>
    {
        #region Properties
        public override ScreenType Type { get { return ScreenType.TalsaTroMyOrders; } }
        public override Trader TraderType { get { return Trader.TalsaTro; } }
        #endregion

        #region Methods
        private TalsaTroMyOrdersScreen()
        {
            this.AddOrderAction(TcTextTranslation.ArabizingFormText("{{OrderDetails}}"), order => new TalsaTroOrderDetailsDialog((TalsaTroOrderInfo)order).ShowDialog(this));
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

        protected override void FillOrders()
        {
            this.mGrid.Rows.Clear();
            var orders = TalsaTroService.Instance.GetOpenOrders();
            if (orders == null)
                return;
            foreach (var order in orders)
                this.AddOrderRow(order.Symbol, order.Quantity, order.Price, order.Status, order);
        }
        #endregion
    }
}
