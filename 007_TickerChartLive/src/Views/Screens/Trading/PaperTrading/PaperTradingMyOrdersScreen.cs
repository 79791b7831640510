namespace TickerChartLive.Views.Screens.Trading.PaperTrading
{
    using TickerChartLive.Services.Screens;
    using TickerChartLive_Properties;
    using TickerChartLive.Services.Trading.PaperTrading;

    /// <summary>
    /// Singleton docked screen listing the PaperTrading customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the PaperTrading service hands them out.
    /// </summary>
    public class PaperTradingMyOrdersScreen : BrokerOrdersScreen<PaperTradingMyOrdersScreen>
    {
        #region Properties
        public override ScreenType Type { get { return ScreenType.PaperTradingMyOrders; } }
        public override Trader TraderType { get { return Trader.None; } }
        #endregion

        #region Methods
        private PaperTradingMyOrdersScreen()
        {
        }

        protected override void FillOrders()
        {
            this.mGrid.Rows.Clear();
            var orders = PaperTradingService.Instance.Accounts.GetSortedOrders(PaperTradingService.Instance.LastUsedAccountID);
            if (orders == null)
                return;
            foreach (var order in orders)
                this.AddOrderRow(order.Symbol, order.Quantity, order.Price, order.Status);
        }
        #endregion
    }
}
