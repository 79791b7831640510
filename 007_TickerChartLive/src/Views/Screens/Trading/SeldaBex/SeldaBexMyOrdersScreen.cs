namespace TickerChartLive.Views.Screens.Trading.SeldaBex
{
    using TickerChartLive.Services.Screens;
    using TickerChartLive_Properties;

    /// <summary>
    /// Singleton docked screen listing the SeldaBex customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the SeldaBex service hands them out.
    /// </summary>
    public class SeldaBexMyOrdersScreen : BrokerOrdersScreen<SeldaBexMyOrdersScreen>
    {
        #region Fields
        private string mPortfolioId;
        #endregion

        #region Properties
        public override ScreenType Type { get { return ScreenType.SeldaBexMyOrders; } }
        public override Trader TraderType { get { return Trader.SeldaBex; } }
        #endregion

        #region Methods
        private SeldaBexMyOrdersScreen()
        {
        }

        /// <summary>
        /// Called for each portfolio after a portfolios update. The SeldaBex service keeps
        /// positions only and hands out no orders, so there is nothing to add to the grid; the
        /// portfolio is remembered as the one last refreshed.
        /// </summary>
        public void RefreshPositions(string portfolioId, bool portfolioChanged)
        {
            if (portfolioChanged || mPortfolioId == null)
                mPortfolioId = portfolioId;
        }

        /// <summary>
        /// The SeldaBex service hands out no orders, so the grid stays empty.
        /// </summary>
        protected override void FillOrders()
        {
        }
        #endregion
    }
}
