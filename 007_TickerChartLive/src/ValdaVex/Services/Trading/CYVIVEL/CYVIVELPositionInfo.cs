/*
 * Holds one position in a symbol within a portfolio: its cost value, average cost price and four
 * quantities. All are plain stored fields with no rule among them.
 */
namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELPositionInfo
    {
        private string mPortfolioId;
        /// <summary>
        /// CostValue and AverageCostPrice are stored separately, and nothing recomputes one from
        /// the other and Quantity. For example, 10 shares at an average of 5.0 show a cost of 50.0
        /// only if both values are assigned.
        /// </summary>
        private double mCostValue;
        private double mAverageCostPrice;
        private string mSymbol;
        /// <summary>
        /// The integer quantities default to 0 and accept any int, including negative values.
        /// </summary>
        private int mBlockedQuantity;
        private int mBlockedQuantityForSellOrders;
        private int mQuantity;
        private int mAvailableQuantity;

        public string PortfolioId
        {
            get { return mPortfolioId; }
            set { mPortfolioId = value; }
        }
        		

        public double CostValue
        {
            get { return mCostValue; }
            set { mCostValue = value; }
        }
        		
		
        public double AverageCostPrice
        {
            get { return mAverageCostPrice; }
            set { mAverageCostPrice = value; }
        }
        		
		
        public string Symbol
        {
            get { return mSymbol; }
            set { mSymbol = value; }
        }
        		
		
        public int BlockedQuantity
        {
            get { return mBlockedQuantity; }
            set { mBlockedQuantity = value; }
        }
        		
		
        public int BlockedQuantityForSellOrders
        {
            get { return mBlockedQuantityForSellOrders; }
            set { mBlockedQuantityForSellOrders = value; }
        }
        		
		
        public int Quantity
        {
            get { return mQuantity; }
            set { mQuantity = value; }
        }
        		
		
        public int AvailableQuantity
        {
            get { return mAvailableQuantity; }
            set { mAvailableQuantity = value; }
        }
        		
    }
}
