namespace TickerChartLive.Services.Trading.CYVIVEL
{
    /// <summary>
    /// Plain holder for one cash account's figures; nothing here computes or checks them, so
    /// BuyingPower is not kept in step with the other amounts.
    /// </summary>
    public class CYVIVELCashAccountBuyingPowerInfo
    {
        /// <summary>
        /// Numeric fields default to 0 and the strings to null until a caller sets them.
        /// </summary>
        private double mCashBalance;
        private string mCurrencyCode;
        private double mBuyingPower;
        private double mBookedAmount;
        private double mBlockedAmount;
        private double mUnderSettlement;
        private double mAvailableForCashOut;
        private string mBankAccountNumber;
        /// <summary>
        /// Cash Account Balance
        /// </summary>
        public double CashBalance
        {
            get { return mCashBalance; }
            set { mCashBalance = value; }
        }
            
        /// <summary>
        /// Cash Account Currency
        /// </summary>
        public string CurrencyCode
        {
            get { return mCurrencyCode; }
            set { mCurrencyCode = value; }
        }
            
        /// <summary>
        /// TotalBuyingPower = [Cash Balance] - [Block Amount] - [Booked Amount]
        /// </summary>
        public double BuyingPower
        {
            get { return mBuyingPower; }
            set { mBuyingPower = value; }
        }
            
        /// <summary>
        /// Booked amount for buy orders
        /// </summary>
        public double BookedAmount
        {
            get { return mBookedAmount; }
            set { mBookedAmount = value; }
        }
            
        /// <summary>
        /// Blocked amount
        /// </summary>
        public double BlockedAmount
        {
            get { return mBlockedAmount; }
            set { mBlockedAmount = value; }
        }
            
        /// <summary>
        /// under settelement after sell the net amount will under settlement for T+1 or T+2
        /// </summary>
        public double UnderSettlement
        {
            get { return mUnderSettlement; }
            set { mUnderSettlement = value; }
        }

        /// <summary>
        /// available balance after subtracting withdraw limit and Debt
        /// </summary>
        public double AvailableForCashOut
        {
            get { return mAvailableForCashOut; }
            set { mAvailableForCashOut = value; }
        }
            
        /// <summary>
        /// account bank number for withdraw
        /// </summary>	

        public string BankAccountNumber
        {
            get { return mBankAccountNumber; }
            set { mBankAccountNumber = value; }
        }
            
        
        
	
	
    }
}
