/*
 * Holds login and trading preferences for SeldaBex, keeping the user name and password inside
 * clsXMLEncryptedString wrappers, which are what gets serialized. The plain UserName and Password
 * properties read and write through those wrappers and are never written out themselves. The
 * secured copies are written only when RemmberConnectInfo is null or true. The constructor must
 * create both wrappers before it assigns the plain values, since those setters dereference them.
 */
using System;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Serializable class to hold SeldaBex needed info
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_SeldaBexInfo
    {     
        private clsXMLEncryptedString _SecuredUserName;
        public clsXMLEncryptedString SecuredUserName
        {
            get { return _SecuredUserName; }
            set { _SecuredUserName = value; }
        }

        /// <summary>
        /// Passes straight through to SecuredUserName.DecryptedString with no null guard, so it
        /// throws if SecuredUserName is null.
        /// </summary>
        public string UserName
        {
            get { return SecuredUserName.DecryptedString; }
            set { SecuredUserName.DecryptedString = value; }
        }
        /// <summary>
        /// Dont save Encrypted UserName and Password when user dont want to remmber connection info
        /// </summary>
        public bool ShouldSerializeUserName()
        {
            return false;
        }
        /// <summary>
        /// Follows the XmlSerializer ShouldSerialize convention: null and true both return true,
        /// and only an explicit false drops the element. For example, RemmberConnectInfo = false
        /// leaves the encrypted user name out of the saved output.
        /// </summary>
        public bool ShouldSerializeSecuredUserName()
        {
            if (RemmberConnectInfo != null)
                return RemmberConnectInfo == true;
            return true;
        }

        private clsXMLEncryptedString _SecuredPassword;
        public clsXMLEncryptedString SecuredPassword
        {
            get { return _SecuredPassword; }
            set { _SecuredPassword = value; }
        }

        /// <summary>
        /// Same pass-through as UserName, so SecuredPassword must be non-null before this is read
        /// or set.
        /// </summary>
        public string Password
        {
            get { return SecuredPassword.DecryptedString; }
            set { SecuredPassword.DecryptedString = value; }
        }
        /// <summary>
        /// Dont save Encrypted UserName and Password when user dont want to remmber connection info
        /// </summary>
        public bool ShouldSerializePassword()
        {
            return false;
        }
        /// <summary>
        /// Same rule as ShouldSerializeSecuredUserName, so the user name and password are saved or
        /// skipped together.
        /// </summary>
        public bool ShouldSerializeSecuredPassword()
        {
            if (RemmberConnectInfo != null)
                return RemmberConnectInfo == true;
            return true;
        }

        //---- UserID --------------
        //NOTE: IT MUST BE STORED DIRECTLY WITHOUT ESCAPING
        private string _UserID;
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        /// <summary>
        /// Has three states, null, true and false; the ShouldSerialize methods treat null like
        /// true, and the constructor starts it at null.
        /// </summary>
        private bool? _RemmberConnectInfo;
        public bool? RemmberConnectInfo
        {
            get { return _RemmberConnectInfo; }
            set { _RemmberConnectInfo = value; }
        }

        private bool _AutoLogin;
        public bool AutoLogin
        {
            get { return _AutoLogin; }
            set { _AutoLogin = value; }
        }

        private bool _ShowBuySellFloatingToolbar;
        public bool ShowBuySellFloatingToolbar
        {
            get { return _ShowBuySellFloatingToolbar; }
            set { _ShowBuySellFloatingToolbar = value; }

        }
        private bool _ConnectWithBroker;
        public bool ConnectWithBroker
        {
            get { return _ConnectWithBroker; }
            set { _ConnectWithBroker = value; }
        }
        private string _LastUsedPortfolio;
        public string LastUsedPortfolio
        {
            get { return _LastUsedPortfolio; }
            set { _LastUsedPortfolio = value; }
        }



        public clsApplicationProperties_SeldaBexInfo()
        {
            SecuredUserName = new clsXMLEncryptedString();
            SecuredPassword = new clsXMLEncryptedString();
            LastUsedPortfolio = null;
            ConnectWithBroker = false;
            ShowBuySellFloatingToolbar = true;

            AutoLogin = false;
            RemmberConnectInfo = null;

            // These assignments must stay after the two wrappers are created, because the Password
            // and UserName setters go through them.
            UserID = "";
            Password = "";
            UserName = "";
        }
    }
}
