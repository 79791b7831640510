namespace TickerChartLive
{
    public static partial class Settings
    {
        /// <summary>
        /// Short keys of the trading screens that DockContentCreationHelper opens by key; each key is the
        /// screen's class name (a full type name is the other form of key it accepts).
        /// </summary>
        public static class TradingKeyNames
        {
            public const string CYVIVELMyPortfolioScreen = "CYVIVELMyPortfolioScreen";
            public const string NordevioBuyAndSellScreen = "NordevioBuyAndSellScreen";
            public const string NordevioMyOrdersScreen = "NordevioMyOrdersScreen";
            public const string NordevioMyPortfolioScreen = "NordevioMyPortfolioScreen";
            public const string PaperTradingAccountBalanceScreen = "PaperTradingAccountBalanceScreen";
            public const string PaperTradingBuyAndSellScreen = "PaperTradingBuyAndSellScreen";
            public const string PaperTradingMyOrdersScreen = "PaperTradingMyOrdersScreen";
            public const string PaperTradingMyPortfolioScreen = "PaperTradingMyPortfolioScreen";
            public const string SeldaBexBuyAndSellScreen = "SeldaBexBuyAndSellScreen";
            public const string SeldaBexMyOrdersScreen = "SeldaBexMyOrdersScreen";
            public const string SeldaBexMyPortfolioScreen = "SeldaBexMyPortfolioScreen";
        }
    }
}
