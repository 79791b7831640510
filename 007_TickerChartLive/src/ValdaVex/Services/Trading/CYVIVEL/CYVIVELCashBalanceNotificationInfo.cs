/*
 * Carries one cash-balance change for the portfolio named by PortfolioId, as six amounts that each
 * sit beside an Update boolean of the same name. Each flag and its amount are separate plain
 * fields with no link between them. Setting an amount does not raise its flag, and raising a flag
 * does not change the amount. A new instance has every flag false, every amount 0.0 and
 * PortfolioId null.
 */
namespace TickerChartLive.Services.Trading.CYVIVEL
{
    public class CYVIVELCashBalanceNotificationInfo
    {
        private string mPortfolioId;
        /// <summary>
        /// An Update flag is the only marker stored beside its amount. While the flag is false, an
        /// amount of 0.0 looks the same as one never filled in.
        /// </summary>
        private bool mUpdateBuyingPower;
        /// <summary>
        /// The value is stored as given, and nothing here recomputes it from the cash, blocked and
        /// booked amounts. A notification can therefore carry a BuyingPower that does not match its
        /// other fields.
        /// </summary>
        private double mBuyingPower;
        private bool mUpdateCashBalance;
        private double mCashBalance;
        private bool mUpdateBookedAmount;
        private double mBookedAmount;
        private bool mUpdateBlockedAmount;
        private double mBlockedAmount;
        private bool mUpdateUnderSettlement;
        private double mUnderSettlement;
        private bool mUpdateAvailableForCashOut;
        /// <summary>
        /// Like every amount here, this is a double, so sums of these values can carry small binary
        /// rounding errors; for example, 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        private double mAvailableForCashOut;
    
        /// <summary>
        /// portfolio Id notification is reffering to
        /// </summary>
        public string PortfolioId
        {
            get { return mPortfolioId; }
            set { mPortfolioId = value; }
        }
        		

        public bool UpdateBuyingPower
        {
            get { return mUpdateBuyingPower; }
            set { mUpdateBuyingPower = value; }
        }
              		
        /// <summary>
        /// TotalBuyingPower = [Cash Balance] - [Block Amount] - [Booked Amount]
        /// </summary>
        public double BuyingPower
        {
            get { return mBuyingPower; }
            set { mBuyingPower = value; }
        }
        
                            		

        public bool UpdateCashBalance
        {
            get { return mUpdateCashBalance; }
            set { mUpdateCashBalance = value; }
        }
        /// <summary>
        /// Cash Account Balance
        /// </summary>
        public double CashBalance
        {
            get { return mCashBalance; }
            set { mCashBalance = value; }
        }
        
                            		

        public bool UpdateBookedAmount
        {
            get { return mUpdateBookedAmount; }
            set { mUpdateBookedAmount = value; }
        }
        /// <summary>
        /// Booked amount for buy orders
        /// </summary>
        public double BookedAmount
        {
            get { return mBookedAmount; }
            set { mBookedAmount = value; }
        }
        
                            		

        public bool UpdateBlockedAmount
        {
            get { return mUpdateBlockedAmount; }
            set { mUpdateBlockedAmount = value; }
        }
        /// <summary>
        /// Blocked amount
        /// </summary>
        public double BlockedAmount
        {
            get { return mBlockedAmount; }
            set { mBlockedAmount = value; }
        }
        
                            		

        public bool UpdateUnderSettlement
        {
            get { return mUpdateUnderSettlement; }
            set { mUpdateUnderSettlement = value; }
        }
        /// <summary>
        /// under settelement after sell the net amount will under settlement for T+1 or T+2
        /// </summary>
        public double UnderSettlement
        {
            get { return mUnderSettlement; }
            set { mUnderSettlement = value; }
        }
        
                            		

        public bool UpdateAvailableForCashOut
        {
            get { return mUpdateAvailableForCashOut; }
            set { mUpdateAvailableForCashOut = value; }
        }
        /// <summary>
        /// available balance after subtracting withdraw limit and Debt
        /// </summary>
        public double AvailableForCashOut
        {
            get { return mAvailableForCashOut; }
            set { mAvailableForCashOut = value; }
        }
        
                            		
    }
}
