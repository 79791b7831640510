/*
 * Plain data holders for LorriLix trading: a cash-transfer request with customer, amount,
 * reference and account details, a user profile with names in two languages, and a session-refresh
 * result. The only logic is in the user's Name property, which picks one of the two stored names
 * based on a global language flag. All other members are simple get/set properties with no
 * validation.
 */
namespace TickerChartLive.Services.Trading.LorriLix
{
    public class LorriLixTransferCashRequestInfo
    {
        public string CustomerNumber { get; set; }
        public string CustomerId { get; set; }
        public string UserId { get; set; }
        public double Amount { get; set; }
        public string Channel { get; set; }
        public string RefrenceNumber { get; set; }
        public string IPORefrenceNumber { get; set; }
        public string IPOSymbol { get; set; }
        public string TransferType { get; set; }
        public string GtnCashAccount { get; set; }
        public string GtnPortfolio { get; set; }
        public LorriLixAccountInfo FromAccount { get; set; }
        public LorriLixAccountInfo ToAccount { get; set; }
    }

    public class LorriLixUserInfo
    {
        public string UserID { get; set; }
        public string CustomerNumber { get; set; }
        public string CustomerID { get; set; }
        public string CustomerIdType { get; set; }
        private string _arabicName;
        /// <summary>
        /// ArabicName and EnglishName store their values in plain backing fields, with no checks or
        /// conversion on either side.
        /// </summary>
        public string ArabicName
        {
            get
            {
                return _arabicName;
            }
            set
            {
                _arabicName = value;
            }
        }
        private string _englishName;
        public string EnglishName
        {
            get
            {
                return _englishName;
            }
            set
            {
                _englishName = value;
            }
        }
        /// <summary>
        /// Read-only. It checks Common.GlobalFlags.IsArabic on each access, so the name it returns
        /// follows the flag's current value and not the value at construction. If the chosen name
        /// was never set, it returns null.
        /// </summary>
        public string Name
        {
            get
            {
                if (Common.GlobalFlags.IsArabic)
                    return ArabicName;
                return EnglishName;
            }
        }

        public string Email
        {
            get;
            set;
        }

        public string Mobile
        {
            get;
            set;
        }
    }

    public class RefreshSessionInfo
    {
        public bool IsVaildSession { get; set; }
    }
}
