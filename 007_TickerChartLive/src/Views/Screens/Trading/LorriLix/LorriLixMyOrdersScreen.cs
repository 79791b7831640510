namespace TickerChartLive.Views.Screens.Trading.LorriLix
{
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Views.Dialogs.Trading.LorriLix;
    using TickerChartLive_Properties;
    using TickerChartLive.Loaders.Trading.LorriLix;
    using TickerChartLive.Services.Trading.LorriLix;

    /// <summary>
    /// Singleton docked screen listing the LorriLix customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the LorriLix service hands them out. A row's menu (a
    /// double-click runs it) shows the order's details in the broker's own dialog.
    /// </summary>
    public class LorriLixMyOrdersScreen : BrokerOrdersScreen<LorriLixMyOrdersScreen>
    {
        #region Properties
        public override ScreenType Type { get { return ScreenType.LorriLixMyOrders; } }
        public override Trader TraderType { get { return Trader.LorriLix; } }
        #endregion

        #region Methods
        private LorriLixMyOrdersScreen()
        {
            this.AddOrderAction(TcTextTranslation.ArabizingFormText("{{OrderDetails}}"), order => new LorriLixOrderDetailsDialog((LorriLixOrderInfo)order).ShowDialog(this));
        }

        /// <summary>
        /// Called back after a portfolios refresh; the open orders come with it.
        /// </summary>
        public void HandlePortfoliosRefreshed(LorriLixResponse response)
        {
            this.FillOrders();
        }

        /// <summary>
        /// Called back after an orders refresh. A failed response is shown to the user only for a
        /// real (user-asked) refresh; the rows are rebuilt from the service either way.
        /// </summary>
        public void HandleOrdersRefreshed(LorriLixResponse response, bool real)
        {
            LorriLixService.Instance.ValidateResponse(response, this, real);
            this.FillOrders();
        }

        protected override void FillOrders()
        {
            this.mGrid.Rows.Clear();
            var orders = LorriLixService.Instance.GetAllOpenOrders();
            if (orders == null)
                return;
            foreach (var order in orders)
                this.AddOrderRow(order.Symbol, order.Quantity, order.Price, order.Status, order);
        }
        #endregion
    }
}
