/*
 * Groups one portfolio's account data: identifying and account codes, currency details, a
 * buying-power object, an account status and a set of positions keyed by string. Each member is a
 * plain get/set pair with no validation, so any value, null included, is stored exactly as given.
 * The constructor starts the positions as an empty dictionary, so callers can iterate or add at
 * once without a null check, unless someone later replaces it through the setter.
 */
using System.Collections.Generic;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Trading.CYVIVEL
{
    /// <summary>
    /// Contains all the information to create the CYVIVEL Portfolio Info.
    /// </summary> 
    public class CYVIVELPortfolioInfo
    {
        private string _gbsCustomerCode;
        private string _emailAddress;
        private string _portfolioId;
        private string _portfolioName;
        private string _securityAccountBranchCode;
        private string _securitySubAccountCode;
        private string _cashAccountCode;
        private string _cashAccountBranchCode;
        private string _currencyCode;
        private string _currencyDescription;
        private CYVIVELCashAccountBuyingPowerInfo _cashAccountBuyingPower;
        private CYVIVELSecurityAccountStatus _securityAccountStatus;
        /// <summary>
        /// Uses the default string comparer, which is ordinal and case-sensitive, so keys that
        /// differ only in case are separate entries; a duplicate key makes Add throw, while the
        /// indexer overwrites the old entry.
        /// </summary>
        private Dictionary<string, CYVIVELPositionInfo> _positions;

        public string GBSCustomerCode
        { 
            get { return _gbsCustomerCode; }
            set { _gbsCustomerCode = value; }
        }
        
        public string EmailAddress
        { 
            get { return _emailAddress; } 
            set { _emailAddress = value; }
        }
        
        public string PortfolioId
        { 
            get { return _portfolioId; } 
            set { _portfolioId = value; }
        }
        
        public string PortfolioName
        { 
            get { return _portfolioName; }
            set { _portfolioName = value; } 
        }
        
        public string SecurityAccountBranchCode
        { 
            get { return _securityAccountBranchCode; } 
            set { _securityAccountBranchCode = value; } 
        }
        
        public string SecuritySubAccountCode
        { 
            get { return _securitySubAccountCode; } 
            set { _securitySubAccountCode = value; } 
        }
        
        public string CashAccountCode
        { 
            get { return _cashAccountCode; }
            set { _cashAccountCode = value; }
        }
        
        public string CashAccountBranchCode
        { 
            get { return _cashAccountBranchCode; } 
            set { _cashAccountBranchCode = value; } 
        }
        
        public string CurrencyCode
        { 
            get { return _currencyCode; }
            set { _currencyCode = value; }
        }
        
        public string CurrencyDescription
        { 
            get { return _currencyDescription; } 
            set { _currencyDescription = value; } 
        }
        
        public CYVIVELCashAccountBuyingPowerInfo CashAccountBuyingPower
        { 
            get { return _cashAccountBuyingPower; }
            set { _cashAccountBuyingPower = value; } 
        }
        
        public CYVIVELSecurityAccountStatus SecurityAccountStatus
        { 
            get { return _securityAccountStatus; } 
            set { _securityAccountStatus = value; } 
        }
        
        /// <summary>
        /// The setter swaps the whole dictionary reference, so code holding the previous instance
        /// keeps seeing the old positions, and assigning null undoes the empty default the
        /// constructor set up.
        /// </summary>
        public Dictionary<string, CYVIVELPositionInfo> Positions
        { 
            get { return _positions; } 
            set { _positions = value; }
        }

        /// <summary>
        /// Only the positions collection is created here; every string field stays null until a
        /// caller sets it.
        /// </summary>
        public CYVIVELPortfolioInfo()
        {
            _positions = new Dictionary<string, CYVIVELPositionInfo>();
        }
    }
}
