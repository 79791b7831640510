/*
 * Plain data holders for a login result, one account with its group labels, and a pair of account
 * lists for transfers. LorriLixAccountsData creates both lists in its constructor and keeps their
 * setters private. As a result the lists are never null, and callers fill them by adding items
 * rather than by replacing the lists.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Trading.LorriLix
{
    public class LorriLixLoginInfo
    {
        /// <summary>
        /// رقم الهاتف المحمول 
        /// </summary>
        public string MobileNumberLastFourDigits { get; set; }
        /// <summary>
        ///  يرجع true او false تتطلب خاصية فحص هل
        /// </summary>
        public bool IsOTPRequired { get; set; }
        /// <summary>
        /// استخدم هذا الرقم في جميع الطلبات اللاحقة
        /// </summary>
        public string SessionID { get; set; }

        public int RefreshRate { get; set; }
    }

    public class LorriLixAccountInfo
    {
        public string AccountNumber { get; set; }
        public string Currency { get; set; }
        public string AccountType { get; set; }
        public string CustName { get; set; }
        public double Balance { get; set; }
        public string Status { get; set; }
        public string IBAN { get; set; }
        public string Branch { get; set; }
        public string Suffix { get; set; }
        public string CustomerNumber { get; set; }
        public string RawAccountNumber { get; set; }
        /// <summary>
        /// Typed as object, so any value can be stored here and readers must check its runtime type
        /// before using it.
        /// </summary>
        public object OMNIAccountNumber { get; set; }
        /// <summary>
        /// Nullable, unlike Balance, so a missing transfer balance stays null instead of reading as
        /// 0.
        /// </summary>
        public double? TransferBalance { get; set; }
        public LorriLixAccountGroupInfo Group { get; set; }
        public string PortNumber { get; set; }
        public double T0 { get; set; }
        public double T1 { get; set; }
        public double T2 { get; set; }
        public string NickName { get; set; }
    }
    /// <summary>
    /// Group identifier with English and Arabic labels, referenced by LorriLixAccountInfo.Group,
    /// which stays null unless assigned.
    /// </summary>
    public class LorriLixAccountGroupInfo
    {
        public string ID { get; set; }
        public string English { get; set; }
        public string Arabic { get; set; }
    }

    public class LorriLixAccountsData
    {
        public LorriLixAccountsData()
        {
            TransferedFromAccounts = new List<LorriLixAccountInfo>();
            TransferedToAccounts = new List<LorriLixAccountInfo>();
        }


        /// <summary>
        /// الحسابات المحول منها
        /// </summary>
        public List<LorriLixAccountInfo> TransferedFromAccounts { get; private set; }
        /// <summary>
        /// الحسابات المحولة إليها 
        /// </summary>
        public List<LorriLixAccountInfo> TransferedToAccounts { get; private set; }
    }
}
