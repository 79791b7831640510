namespace TickerChartLive.Views.Screens.Trading.TradeStation
{
    using TickerChartLive.Services.Screens;
    using TickerChartLive_Properties;
    using TickerChartLive.Services.Trading.TradeStation;

    /// <summary>
    /// Singleton docked screen listing the TradeStation customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the TradeStation service hands them out.
    /// </summary>
    public class TradeStationMyOrdersScreen : BrokerOrdersScreen<TradeStationMyOrdersScreen>
    {
        #region Properties
        public override ScreenType Type { get { return ScreenType.TradeStationMyOrders; } }
        public override Trader TraderType { get { return Trader.TradeStation; } }
        #endregion

        #region Methods
        private TradeStationMyOrdersScreen()
        {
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
