namespace TickerChartLive.Views.Screens.Trading.PaperTrading
{
    using Common;
    using TickerChartLive.Services.AuthorizedFeatures;
    using TickerChartLive.Services.Screens;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive_Properties;
    using TickerChartLive.Services.Trading.PaperTrading;
    using TickerChartLive.Views.Dialogs.Trading.PaperTrading;

    /// <summary>
    /// Singleton docked screen listing the PaperTrading customer's orders in a grid, one row per order
    /// (symbol, quantity, price, status), as the PaperTrading service hands them out; it fills again
    /// on each refresh of the account's orders. A row's menu (a double-click runs its first item)
    /// shows the order's details, edits it and cancels it, through the service's own dialogs.
    /// </summary>
    public class PaperTradingMyOrdersScreen : BrokerOrdersScreen<PaperTradingMyOrdersScreen>, IPaperTradingBuyAndSellScreen
    {
        #region Properties
        public override ScreenType Type { get { return ScreenType.PaperTradingMyOrders; } }
        public override Trader TraderType { get { return Trader.None; } }
        #endregion

        #region Methods
        private PaperTradingMyOrdersScreen()
        {
            PaperTradingService.Instance.RegisterBuyAndSellScreen(this);
            this.Disposed += (sender, e) => PaperTradingService.Instance.UnRegisterBuyAndSellScreen(this);
            this.AddOrderAction(TcTextTranslation.ArabizingFormText("{{OrderDetails}}"), order => new PaperTradingOrderDetailsDialog(PaperTradingService.Instance.LastUsedAccountID, (cls_PaperTradingOrderInfo)order).ShowDialog(this));
            this.AddOrderAction(TcTextTranslation.ArabizingFormText("{{EditOrder}}"), order =>
            {
                if (IsAuthorized(FeatureType.TradingEditOrders))
                    PaperTradingService.Instance.OpenBuySellScreenEditMode(PaperTradingService.Instance.LastUsedAccountID, (cls_PaperTradingOrderInfo)Common.ObjectUtils.CloneObject(order));
            });
            this.AddOrderAction(TcTextTranslation.ArabizingFormText("{{CancelOrder}}"), order =>
            {
                if (IsAuthorized(FeatureType.TradingDeleteOrders))
                    new PaperTradingDeleteSeveralOrdersDialog(PaperTradingService.Instance.LastUsedAccountID, new[] { order }).ShowDialog(this);
            });
        }

        /// <summary>Whether the account's market allows the feature; if not, the program's message says why.</summary>
        private bool IsAuthorized(FeatureType feature)
        {
            UnAuthorizedFeatureReason reason;
            if (AuthorizationService.Instance.IsAuthorized(feature, PaperTradingService.Instance.AuthorizedMarketAbrv, out reason))
                return true;
            FeatureReleatedMessages.ShowUnAuthorizedMessage(feature, this, reason, PaperTradingService.Instance.AuthorizedMarketAbrv);
            return false;
        }

        protected override void FillOrders()
        {
            this.mGrid.Rows.Clear();
            var orders = PaperTradingService.Instance.Accounts.GetSortedOrders(PaperTradingService.Instance.LastUsedAccountID);
            if (orders == null)
                return;
            foreach (var order in orders)
                this.AddOrderRow(order.Symbol, order.Quantity, order.Price, order.Status, order);
        }

        public void RefreshOrders(string accountID)
        {
            if (accountID == PaperTradingService.Instance.LastUsedAccountID)
                this.FillOrders();
        }

        public void RefreshPurchasePowerAndPortfolio(string accountID) { }
        public void RefreshPositions(string accountID) { }
        public void RefreshTransactions(string accountID) { }

        public void CloseScreen()
        {
            this.Close();
        }
        #endregion
    }
}
