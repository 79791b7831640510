/*
 * Carries a success flag and a token string as event data; both are freely readable and writable
 * by the code raising the event and by its handlers.
 */
using System;


namespace TickerChartLive.Loaders.Trading.CYVIVEL
{
    public class CYVIVELEventArgs : EventArgs
    {
        private bool isSuccess;
        public bool IsSuccess
        {
            get
            {
                return isSuccess;
            }
            set
            {
                isSuccess = value;
            }
        }

        /// <summary>
        /// The token is stored exactly as given, with no check for null or empty values.
        /// </summary>
        private string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }
    }

}
