using System.Linq;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.TechnicalSupport;
using TickerChartLive.Services.ApplicationsSharedMethods;

namespace TickerChartLive.Services.TechnicalSupport
{
    /// <summary>
    /// Sends support messages in the background and reports the loader result on the UI thread.
    /// </summary>
    public class TechnicalSupportService
    {
        #region Delegates

        public delegate void DelegateSendMessageToSupportOnNewThread(string phone, string message, string email, string name, DelegateSendMessageToSupportCallBack callBack);

        public delegate void DelegateSendMessageToSupportCallBack(LoaderResponse<bool> response);

        #endregion

        #region Properties

        #region Singelton 
        /// <summary>
        /// Lazily created with no lock, so the first access should come from one thread.
        /// </summary>
        private static TechnicalSupportService instance = null;

        /// <summary>
        /// INSTANCE  
        /// </summary>
        public static TechnicalSupportService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TechnicalSupportService();
                }
                return instance;
            }
        }

        /// <summary>
        /// Technical support loader
        /// </summary>
        private TechnicalSupportLoader technicalSupportLoader; 
        #endregion Singelton
         
        #endregion

        #region CTOR
        /// <summary>
        /// Prevents a default instance of the <see cref="TechnicalSupportService" /> class from being created.
        /// </summary>
        private TechnicalSupportService()
        {
            technicalSupportLoader = new TechnicalSupportLoader();
        }
        #endregion

        #region methods

        /// <summary>
        /// Sends the message to support.
        /// </summary>
        /// <param name="phone">The phone.</param>
        /// <param name="message">The message.</param>
        /// <param name="email">The email.</param>
        /// <param name="name">The name.</param>
        /// <param name="callBack">The call back.</param>
        public void SendMessageToSupport(string phone, string message, string email, string name, DelegateSendMessageToSupportCallBack callBack)
        {
            // Returns at once; the send runs on a thread-pool thread and the result comes back
            // only through the callback.
            new DelegateSendMessageToSupportOnNewThread(SendMessageToSupportOnNewThread).BeginInvoke(phone, message, email, name, callBack, null, null);
        }

        /// <summary>
        /// Sends the message to support on new thread.
        /// </summary>
        /// <param name="phone">The phone.</param>
        /// <param name="message">The message.</param>
        /// <param name="email">The email.</param>
        /// <param name="name">The name.</param>
        /// <param name="callBack">The call back.</param>
        public void SendMessageToSupportOnNewThread(string phone, string message, string email, string name, DelegateSendMessageToSupportCallBack callBack)
        {
            // This is a blocking network call. It is public, so calling it directly from the UI
            // thread would freeze the form until it finishes.
            LoaderResponse<bool> response = technicalSupportLoader.SendMessageToSupport(phone, message, email, name);
            // The callback is sent to the main form's thread, so handlers may update controls.
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
        }

        #endregion

    }
}
