namespace TickerChartLive.Views.Screens.Trading.CYVIVEL
{
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Views.Dialogs.Trading.CYVIVEL;
    using TickerChartLive_Properties;
    using TickerChartLive.Loaders.Trading.CYVIVEL;
    using TickerChartLive.Services.Trading.CYVIVEL;

    /// <summary>
    /// Singleton docked screen listing the CYVIVEL customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the CYVIVEL service hands them out.
    /// </summary>
    public class CYVIVELMyOrdersScreen : BrokerOrdersScreen<CYVIVELMyOrdersScreen>
    {
        #region Properties
        public override ScreenType Type { get { return ScreenType.CYVIVELMyOrders; } }
        public override Trader TraderType { get { return Trader.CYVIVEL; } }
        #endregion

        #region Methods
        private CYVIVELMyOrdersScreen()
        {
            this.AddOrderAction(TcTextTranslation.ArabizingFormText("{{OrderDetails}}"), order => new CYVIVELOrderDetailsDialog((CYVIVELOrderInfo)order).ShowDialog(this));
        }

        /// <summary>
        /// Called back after a portfolios refresh; the open orders come with it.
        /// </summary>
        public void HandlePortfoliosRefreshed()
        {
            this.FillOrders();
        }

        /// <summary>
        /// Called back after an orders refresh. A failed response is shown to the user only when
        /// asked; the rows are rebuilt from the service either way.
        /// </summary>
        public void HandleOrdersRefreshed(CYVIVELResponse response, bool showMessageToUser)
        {
            CYVIVELService.Instance.ValidateResponse(response, this, showMessageToUser);
            this.FillOrders();
        }

        protected override void FillOrders()
        {
            this.mGrid.Rows.Clear();
            var orders = CYVIVELService.Instance.GetOpenOrders();
            if (orders == null)
                return;
            foreach (var order in orders)
                this.AddOrderRow(order.Symbol, order.Quantity, order.LimitPrice, order.OrderStatus, order);
        }
        #endregion
    }
}
