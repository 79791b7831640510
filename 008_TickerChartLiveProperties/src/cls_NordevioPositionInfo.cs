/*
 * Holds a plain position record with id, portfolio, exchange, symbol, quantities and costs as
 * public fields; the empty constructor leaves every field at its default value.
 */
namespace TickerChartLive_Properties
{
    public class cls_NordevioPositionInfo
    {
        public string Id;
        public string PortfolioNumber;
        public string ExchangeCode;
        public string Symbol;
        public int Quantity;
        public int FreeQuantity;
        public double Cost;
        public double AverageCost;

        public cls_NordevioPositionInfo()
        {
        }
    }
}
