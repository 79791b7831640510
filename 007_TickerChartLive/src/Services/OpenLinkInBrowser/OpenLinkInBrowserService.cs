using System;
using Common;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.OpenLinkInBrowser;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using System.Diagnostics;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Loaders.Base;
using System.Web;

namespace TickerChartLive.Services.OpenLinkInBrowser
{
    /// <summary>
    /// Calls the service and opens link
    /// </summary>
    public class OpenLinkInBrowserService
    {
        #region Properties

        #region Singelton 
        /// <summary>
        /// Lazily created with no lock, so the first access should come from one thread.
        /// </summary>
        private static OpenLinkInBrowserService instance = null;

        /// <summary>
        /// INSTANCE  
        /// </summary>
        public static OpenLinkInBrowserService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new OpenLinkInBrowserService();
                }
                return instance;
            }
        }
        #endregion Singelton
        
        /// <summary>
        /// Gets or sets the open link in browser loader.
        /// </summary>
        /// <value>
        /// The open link in browser loader.
        /// </value>
        private OpenLinkInBrowserLoader OpenLinkInBrowserLoader { get; set; }
        #endregion

        #region CTOR

        /// <summary>
        /// Prevents a default instance of the <see cref="OpenLinkInBrowserService" /> class from being created.
        /// </summary>
        private OpenLinkInBrowserService()
        {
            OpenLinkInBrowserLoader = new OpenLinkInBrowserLoader();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Opens the website link.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="callBack">The call back.</param>
        public void OpenWebsiteLink(string url, DelegateOpenLinkWithRedirectOnNewThreadCallBack callBack = null)
        {
            // Trial users and offline sessions skip the token request and open the raw URL at
            // once; the callback is still called with true.
            if (GlobalFlags.LoginType == AppLoginType.TrialUser || !ApplicationStateService.Instance.IsConnectedToInternet)
            {
                OpenLinkDirectly(url);
                if (callBack != null)
                    callBack(true);
                return;
            }

            string redirectURL = AppConfiguration.GetInstance.Links.WebsiteRedirectURL;
            OpenLinkRedirect(url, redirectURL, callBack);
        }

        /// <summary>
        /// Opens the link directly.
        /// </summary>
        /// <param name="url">The URL.</param>
        public void OpenLinkDirectly(string url)
        {
            try
            {
                // Process.Start hands the URL to the shell's default browser.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                // On Mac the failure is silent; elsewhere it is logged.
                if (!GlobalFlags.IsMac)
                {
                    ServerLogger.Instance.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Opens the link redirect.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="redirectURL">The redirect URL.</param>
        public void OpenLinkRedirect(string url, string redirectURL, DelegateOpenLinkWithRedirectOnNewThreadCallBack callBack = null)
        {
            // The token is fetched on a thread-pool thread so the UI does not wait on the network.
            new DelegateOpenLinkWithRedirectOnNewThread(OpenLinkWithRedirectOnNewThread).BeginInvoke(url, redirectURL, callBack, null, null);
        }

        /// <summary>
        /// Opens the link with redirect on new thread.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="redirectURL">The redirect URL.</param>
        private void OpenLinkWithRedirectOnNewThread(string url, string redirectURL, DelegateOpenLinkWithRedirectOnNewThreadCallBack callBack)
        {

            LoaderResponse<String> response = OpenLinkInBrowserLoader.GetRedirectAuthenticationToken();
            if (response != null && response.IsSuccess)
            {
                // The target is URL-encoded because it is passed as a value inside the redirect
                // URL.
                string enCodedUrl = HttpUtility.UrlEncode(url);
                // redirectURL is a format string where {0} takes the token and {1} the encoded
                // target; it must contain both placeholders or the result is wrong.
                String finalUrl = string.Format(redirectURL, response.Data, enCodedUrl);
                TcAppSharedMethods.MainForm.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
                {
                    OpenLinkDirectly(finalUrl);
                    if (callBack != null)
                        callBack(true);
                }));
                return;
            }

            TcAppSharedMethods.MainForm.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
            {
                // Expired sessions show no error box here; the callback still gets false.
                if (response == null || !response.IsSessionExpired)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Open Link In Browser", 0), "", TcTextTranslation.ArabizingFormText("Error connecting server", 6)), TcAppSharedMethods.MainForm, false);
                }
                if (callBack != null)
                    callBack(false);
            }));                    
        }

        /// <summary>
        /// Delegate Open Link With Redirect On New Thread Call Back 
        /// </summary>
        /// <param name="isSuccess">Whether the link was opened</param>
        public delegate void DelegateOpenLinkWithRedirectOnNewThreadCallBack(bool isSuccess);

        /// <summary>
        /// Delegate Open Link With Redirect On New Thread 
        /// </summary>
        /// <param name="url"></param>
        /// <param name="redirectURL"></param>
        private delegate void DelegateOpenLinkWithRedirectOnNewThread(string url, string redirectURL, DelegateOpenLinkWithRedirectOnNewThreadCallBack callBack);

        #endregion
    }
}
