/*
 * Holds the string keys of the Nordevio orders and portfolio columns as consts whose values equal
 * their names, so a key read back from data names its constant directly. AvailableColumnKeys and
 * GridColumnsKeys copy several portfolio keys from here, so changing a value here changes those
 * keys as well.
 */
namespace TickerChartLive.Services.Trading.Nordevio
{
    /// <summary>
    /// Keys of the Nordevio orders and portfolio grids' columns in NordevioAvailableCoumns, and the
    /// window names their headers are translated under.
    /// </summary>
    public static class OrderGridColumn
    {
        /// <summary>
        /// These two are not column keys. Every key below begins with NordevioMyOrders or
        /// NordevioMyPortfolio.
        /// </summary>
        public const string NordevioMyOrders = "NordevioMyOrders";
        public const string Status = "Status";

        public const string NordevioMyOrdersDate = "NordevioMyOrdersDate";
        public const string NordevioMyOrdersTime = "NordevioMyOrdersTime";
        public const string NordevioMyOrdersType = "NordevioMyOrdersType";
        public const string NordevioMyOrdersSymbol = "NordevioMyOrdersSymbol";
        public const string NordevioMyOrdersName = "NordevioMyOrdersName";
        public const string NordevioMyOrdersSide = "NordevioMyOrdersSide";
        public const string NordevioMyOrdersQuantity = "NordevioMyOrdersQuantity";
        public const string NordevioMyOrdersPrice = "NordevioMyOrdersPrice";
        public const string NordevioMyOrdersStatus = "NordevioMyOrdersStatus";

        /// <summary>
        /// Portfolio keys: AvailableColumnKeys reuses five of them, and GridColumnsKeys reuses
        /// Symbol and Name.
        /// </summary>
        public const string NordevioMyPortfolioSymbol = "NordevioMyPortfolioSymbol";
        public const string NordevioMyPortfolioName = "NordevioMyPortfolioName";
        public const string NordevioMyPortfolioCode = "NordevioMyPortfolioCode";
        public const string NordevioMyPortfolioQuantity = "NordevioMyPortfolioQuantity";
        public const string NordevioMyPortfolioPrice = "NordevioMyPortfolioPrice";
        public const string NordevioMyPortfolioCost = "NordevioMyPortfolioCost";
        public const string NordevioMyPortfolioMarketValue = "NordevioMyPortfolioMarketValue";
        public const string NordevioMyPortfolioProfitLoss = "NordevioMyPortfolioProfitLoss";
    }
}
