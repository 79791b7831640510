/*
 * Carries one holding of one symbol in a portfolio as plain settable values, plus two read-only
 * figures worked out on every read. AverageCostPrice divides the stored total cost by the
 * quantity, and AvailableQuantity subtracts the blocked quantity from the quantity. Neither is
 * stored, so both follow any later change to their inputs. Nothing is validated when values are
 * set.
 */
namespace TickerChartLive.Services.Trading.LorriLix
{
    public class LorriLixPositionInfo
    {
        private string portfolioNumber;
        /// <summary>
        /// Total cost of the whole holding, not a per-unit price; AverageCostPrice divides it by
        /// Quantity.
        /// </summary>
        private double costValue;
        private string symbol;
        private int quantity;
        private int blockedQuantity;

        /// <summary>
        /// The portfolio number.
        /// </summary>
        public string PortfolioNumber
        {
            get
            {
                return this.portfolioNumber;
            }
            set
            {
                this.portfolioNumber = value;
            }
        }

        /// <summary>
        /// The cost value.
        /// </summary>
        public double CostValue
        {
            get
            {
                return this.costValue;
            }
            set
            {
                this.costValue = value;
            }
        }

        /// <summary>
        /// Average Cost Price
        /// </summary>
        public double AverageCostPrice
        {
            get
            {
                // The int Quantity is promoted to double, so no exception is thrown: 1500 over 100
                // gives 15, a zero quantity gives infinity, and zero cost over zero quantity gives
                // NaN.
                return this.CostValue / this.Quantity;
            }
        }

        /// <summary>
        /// The symbol.
        /// </summary>
        public string Symbol
        {
            get
            {
                return this.symbol;
            }
            set
            {
                this.symbol = value;
            }
        }

        /// <summary>
        /// The quantity.
        /// </summary>
        public int Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
            }
        }

        /// <summary>
        /// The blocked quantity.
        /// </summary>
        public int BlockedQuantity
        {
            get
            {
                return this.blockedQuantity;
            }
            set
            {
                this.blockedQuantity = value;
            }
        }

        /// <summary>
        /// The available quantity.
        /// </summary>
        public int AvailableQuantity
        {
            // Example: 100 held with 30 blocked leaves 70; the result is not clamped, so more
            // blocked than held gives a negative number.
            get => this.Quantity - this.BlockedQuantity;
        }
    }
}
