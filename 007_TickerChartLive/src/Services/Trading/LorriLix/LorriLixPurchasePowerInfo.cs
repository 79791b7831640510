/*
 * Holds one portfolio's buying-power and account figures as plain settable values, filled in and
 * read by callers outside this class. No property is computed from another: purchasing power, net
 * asset, market value and total cost are stored exactly as given. Keeping them consistent with
 * each other is left to whoever sets them. Every numeric value starts at 0 except CurrentCoverage,
 * which is nullable and starts as null.
 */
namespace TickerChartLive.Services.Trading.LorriLix
{
    public class LorriLixPurchasePowerInfo
    {
        /// <summary>
        /// Plain string with no format check; an empty or null value is kept as it is.
        /// </summary>
        private string portfolioNumber;
        private double cashBalance;
        private double transferBalance;
        /// <summary>
        /// Not derived here from cash or transfer balance; whatever is assigned is what is read
        /// back.
        /// </summary>
        private double purchasingPower;
        private double marketValue;
        private double netAsset;
        /// <summary>
        /// Stored as given; nothing in this class sums positions into it, and it is not linked in
        /// code to LorriLixPortfolioTotals.TotalCost.
        /// </summary>
        private double totalCost;
        private double agreedCoverage;
        /// <summary>
        /// Nullable, unlike AgreedCoverage, so a caller can tell a missing current coverage (null)
        /// from a real 0.
        /// </summary>
        private double? currentCoverage;
        private double gradedEquities;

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
        /// The cash balance.
        /// </summary>
        public double CashBalance
        {
            get
            {
                return this.cashBalance;
            }
            set
            {
                this.cashBalance = value;
            }
        }

        /// <summary>
        /// The transfer balance.
        /// </summary>
        public double TransferBalance
        {
            get
            {
                return this.transferBalance;
            }
            set
            {
                this.transferBalance = value;
            }
        }

        /// <summary>
        /// The purchasing power.
        /// </summary>
        public double PurchasingPower
        {
            get
            {
                return this.purchasingPower;
            }
            set
            {
                this.purchasingPower = value;
            }
        }

        /// <summary>
        /// The market value.
        /// </summary>
        public double MarketValue
        {
            get
            {
                return this.marketValue;
            }
            set
            {
                this.marketValue = value;
            }
        }

        /// <summary>
        /// The net asset.
        /// </summary>
        public double NetAsset
        {
            get
            {
                return this.netAsset;
            }
            set
            {
                this.netAsset = value;
            }
        }

        /// <summary>
        /// The total cost.
        /// </summary>
        public double TotalCost
        {
            get
            {
                return this.totalCost;
            }
            set
            {
                this.totalCost = value;
            }
        }

        /// <summary>
        /// The agreed coverage.
        /// </summary>
        public double AgreedCoverage
        {
            get
            {
                return this.agreedCoverage;
            }
            set
            {
                this.agreedCoverage = value;
            }
        }

        /// <summary>
        /// The current coverage.
        /// </summary>
        public double? CurrentCoverage
        {
            // Returns null until a value is assigned; readers must check HasValue or supply a
            // default with ?? before doing arithmetic on it.
            get
            {
                return this.currentCoverage;
            }
            set
            {
                this.currentCoverage = value;
            }
        }

        /// <summary>
        /// The graded equities.
        /// </summary>
        public double GradedEquities
        {
            get
            {
                return this.gradedEquities;
            }
            set
            {
                this.gradedEquities = value;
            }
        }
    }
}
