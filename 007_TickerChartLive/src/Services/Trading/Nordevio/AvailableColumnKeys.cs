namespace TickerChartLive.Services.Trading.Nordevio
{
    /// <summary>
    /// Keys of the Nordevio portfolio grid's value columns; those the catalogue holds are its own
    /// keys (NordevioAvailableCoumns).
    /// </summary>
    public static class AvailableColumnKeys
    {
        public const string Quantity = OrderGridColumn.NordevioMyPortfolioQuantity;
        public const string Cost = OrderGridColumn.NordevioMyPortfolioCost;
        public const string Nav = OrderGridColumn.NordevioMyPortfolioMarketValue;
        public const string UnrealizedPL = OrderGridColumn.NordevioMyPortfolioProfitLoss;
        public const string AverageCostCurr = OrderGridColumn.NordevioMyPortfolioPrice;
        public const string AverageCost = "NordevioMyPortfolioAverageCost";
        public const string FreeQty = "NordevioMyPortfolioFreeQuantity";
        public const string TodaysPL_Percent = "NordevioMyPortfolioTodaysProfitLossPercent";
    }
}
