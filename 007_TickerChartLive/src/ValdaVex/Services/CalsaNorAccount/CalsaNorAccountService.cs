/*
 * A lazily created, single shared service that forwards account sign-up and password-recovery
 * requests to one loader and returns the loader's responses unchanged. Callers can check whether a
 * username, email or mobile is taken, send and verify one-time codes, add a user and change a
 * password. Two helpers build a Unix-seconds timestamp and a mobile number prefixed with its
 * country code. ValidateResponse turns a failed response into false and can show an error box.
 */
using TickerChartLive.Loaders.TickerChartAccount;
using TickerChartLive.Loaders.TickerChartAccount.Response;
using TickerChartLive_Properties;
using System;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;
using Common;
using FenvoVo.Forms.MessageBox.Service;

namespace TickerChartLive.Services.TickerChartAccount
{
    
    public class TickerChartAccountService
    {

        #region Private Member

        
        /// <summary>
        /// Holds the single instance; it stays null until Instance is first read.
        /// </summary>
        private static TickerChartAccountService m_CalsaNorAccountService = null;
        
        private TickerChartAccountLoader m_CalsaNorAccountLoader;

        #endregion

        #region Public Member
        
        public static TickerChartAccountService Instance
        {
            get {
                // The instance is built on first access, so the constructor's initialization and
                // loader creation happen then rather than at startup.
                if (m_CalsaNorAccountService == null)
                    m_CalsaNorAccountService = new TickerChartAccountService();
                
                return m_CalsaNorAccountService;
            }
        }
        
        /// <summary>
        /// The constructor is private, so Instance is the only way to get the service. It runs the
        /// initialization call before creating the loader that every request method uses.
        /// </summary>
        private TickerChartAccountService ()
        {
            Arabic.Tawqeet.Implementation.Initialize();
            m_CalsaNorAccountLoader = new TickerChartAccountLoader();
        }
        
        public string TimeStampInSeconds
        {
            get {
                // Whole seconds since 1970-01-01 UTC. The local time is converted to UTC first,
                // and the fraction is dropped, so 90.7 seconds after the epoch yields 90.
                DateTime time = DateTime.Now;
                time = time.ToUniversalTime();
                TimeSpan t = (time - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
                return ConversionUtils.ToString(Math.Truncate(t.TotalSeconds), "");
            }
        }
        
        public string GetServerFormattedMobile(string countryCode, string mobile)
        {
            string _result = mobile;

            // we have to concatenate countryCode with mobile
            _result = mobile;
            // The leading plus is removed and the code is joined to the number. For example, "+12"
            // with "345" gives "12345". A null or empty code, or a bare "+", leaves the mobile
            // unchanged.
            if (!string.IsNullOrEmpty (countryCode) && countryCode != "+")
                _result = string.Format ("{0}{1}", countryCode.TrimStart('+'), mobile);

            return _result;
        }
        
        /// <summary>
        /// Returns true only on success. Every failure returns false, but a message box is shown
        /// only for Timeout or ServerError when showFeedBackMessage is set. Other error codes fail
        /// silently.
        /// </summary>
        public bool ValidateResponse (TickerChartAccountRespone response, IWin32Window form, bool showFeedBackMessage)
        {
            if (response.IsSuccess)
                return true;

            switch (response.ErrorCode)
            {
                case CreateAccountErrorCode.Timeout:
                    {
                        if (showFeedBackMessage)
                            MessageBoxService.ShowMessageBox (new ErrorMessageBoxParams (TcTextTranslation.ArabizingFormText ("alert", 0), string.Empty, TcTextTranslation.ArabizingFormText ("social_connection_time_out", 39)), form, false);
                    }
                    break;
                case CreateAccountErrorCode.ServerError:
                    {
                        // For a server error, the response Data is cast to the invalid-response
                        // type to show the server's message. Data of any other type would make
                        // this cast throw.
                        if (showFeedBackMessage)
                            MessageBoxService.ShowMessageBox (new ErrorMessageBoxParams (TcTextTranslation.ArabizingFormText ("error", 0), string.Empty,
                                                                                         ((TickerChartAccountInvalidResponse)response.Data).Message), form, false);
                    }
                    break;
            }

            return false;
        }
        
        /// <summary>
        /// Like the other OnCurrentThread methods, this calls the loader directly on the caller's
        /// thread and returns its response as is.
        /// </summary>
        public TickerChartAccountRespone CheckUserNameIfAlreadyUsedOnCurrentThread(string userName)
        {
            return m_CalsaNorAccountLoader.IsUserNameIsAlreadyExist(userName);
        }
        
        public TickerChartAccountRespone CheckEmailIfAlreadyUsedOnCurrentThread(string email)
        {
            return m_CalsaNorAccountLoader.IsEmailIsAlreadyExist(email);
        }
        
        public TickerChartAccountRespone CheckMobileIfAlreadyUsedOnCurrentThread(string mobile)
        {
            return m_CalsaNorAccountLoader.IsMobileAlreadyExist(mobile);
        }
        
        /// <summary>
        /// The isResend flag, mobile, hash and timestamp are passed to the loader untouched. Any
        /// formatting of the mobile number must be done beforehand.
        /// </summary>
        public TickerChartAccountRespone CreateAccoundSendOTPOnCurrentThread(bool isResend, string mobile, string mobileHash, string timeStamp)
        {
            return m_CalsaNorAccountLoader.CreateAccountSendOTP(isResend, mobile, mobileHash, timeStamp);
        }
        
        public TickerChartAccountRespone CreateAccoundVerifyOTPOnCurrentThread(string code)
        {
            return m_CalsaNorAccountLoader.CreateAccountVerifyOTP(code);
        }
        
        public TickerChartAccountRespone AddUserOnCurrentThread(string userName, string password, string email, string fullName, string country, string mobile)
        {
            return m_CalsaNorAccountLoader.AddUser(userName, password, email, fullName, country, mobile);
        }
        
        public TickerChartAccountRespone ForgetPasswordSendOTPOnCurrentThread (bool isResend, string mobile, string mobileHash, string timeStamp)
        {
            return m_CalsaNorAccountLoader.ForgetPasswordSendOTP(isResend, mobile, mobileHash, timeStamp);
        }
        
        public TickerChartAccountRespone ForgetPasswordVerifyOTPOnCurrentThread(string code)
        {
            return m_CalsaNorAccountLoader.ForgetPasswordVerifyOTP(code);
        }
        
        /// <summary>
        /// This also calls the loader directly on the caller's thread, even though its name lacks
        /// the OnCurrentThread suffix.
        /// </summary>
        public TickerChartAccountRespone ChangeAccountPassword(string newPassword)
        {
            return m_CalsaNorAccountLoader.ChangePassword(newPassword);
        }
        
        #endregion
    }
}
