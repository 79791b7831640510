/*
 * Carries one position's data for a portfolio and symbol: quantity held, cost value, average cost
 * price, and unsettled buy and sell quantities. All of it sits in plain get/set properties with no
 * validation or derived values.
 */
namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroPositionInfo
    {
        private string m_PortfolioNumber;
        private double m_CostValue;
        private double m_AverageCostPrice;
        private string m_Symbol;
        private int m_Quantity;
        /// <summary>
        /// Unsettled quantities are kept apart from Quantity, and nothing here combines them.
        /// </summary>
        private int m_UnSettledBuyQuantity;
        private int m_UnSettledSellQuantity;

        public string PortfolioNumber { get { return m_PortfolioNumber; } set { m_PortfolioNumber = value; } }

        public double CostValue { get { return m_CostValue; } set { m_CostValue = value; } }

        public double AverageCostPrice { get { return m_AverageCostPrice; } set { m_AverageCostPrice = value; } }

        public string Symbol { get { return m_Symbol; } set { m_Symbol = value; } }

        public int Quantity { get { return m_Quantity; } set { m_Quantity = value; } }

        public int UnSettledBuyQuantity { get { return m_UnSettledBuyQuantity; } set { m_UnSettledBuyQuantity = value; } }

        public int UnSettledSellQuantity { get { return m_UnSettledSellQuantity; } set { m_UnSettledSellQuantity = value; } }
    }
}
