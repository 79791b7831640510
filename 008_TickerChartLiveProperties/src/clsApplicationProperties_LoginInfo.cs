/*
 * Holds serializable login details and alert-delivery choices. UserName and UserPassword keep no
 * value of their own: they read and write the DecryptedString of two clsXMLEncryptedString
 * objects, and their ShouldSerialize methods return false so XmlSerializer writes only those
 * secured objects.
 */
using System;
using T = Common.AppLoginType;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsApplicationProperties_LoginInfo
    {
        /// <summary>
        /// The constructor leaves this null, so no login type is set until one is assigned.
        /// </summary>
        public T? LastLoginType { get; set; }

        public string UserName
        {
            get { return this.SecuredUserName.DecryptedString; }
            set { this.SecuredUserName.DecryptedString = value; }
        }

        public string UserPassword
        {
            get { return this.SecuredUserPassword.DecryptedString; }
            set { this.SecuredUserPassword.DecryptedString = value; }
        }
        /// <summary>
        /// XmlSerializer calls these to decide whether to write a property; returning false keeps
        /// the plain name and password out of the output.
        /// </summary>
        public bool ShouldSerializeUserName() { return false; }
        public bool ShouldSerializeUserPassword() { return false; }

        public clsXMLEncryptedString SecuredUserName { get; set; }
        public clsXMLEncryptedString SecuredUserPassword { get; set; }
        public string UserEmail { get; set; }
        public string UserNumber { get; set; }
        public int CountryCode { get; set; }
        public string FullCountryCode { get; set; }
        public int UserPreferdAlertAudio { get; set; }
        public bool UserPrefreToAlertByPopup { get; set; }
        public bool UserPrefreToAlertByEmail { get; set; }
        public bool UserPrefreToAlertBySMS { get; set; }
        public bool UserPrefreToAlertByMobileApp { get; set; }


        /// <summary>
        /// For internal use only. to avoid any error with ibank user. It works only with nordevio User. it changes the password and user name but as (encrypted with previous key).
        /// </summary>
        public bool NeedToResetUserNameAndPassword { get; set; }

        public clsApplicationProperties_LoginInfo()
        {
            // These must exist before UserPassword and UserName are set below, because those
            // setters go through them; swapping the order would throw NullReferenceException.
            this.SecuredUserName = new clsXMLEncryptedString();
            this.SecuredUserPassword = new clsXMLEncryptedString();
            this.UserPreferdAlertAudio = -1;
            this.CountryCode = -1;
            this.FullCountryCode = "+966";
            this.UserNumber = "";
            this.UserEmail = "";
            this.UserPassword = "";
            this.UserName = "";
            this.UserPrefreToAlertByPopup = true;
            this.UserPrefreToAlertByEmail = false;
            this.UserPrefreToAlertBySMS = false;
            this.UserPrefreToAlertByMobileApp = false;
        }
    }
}
