/*
 * Carries proxy settings as a serializable object: a use-proxy flag, a show-password flag, and
 * proxy host, port, user name and password held as plain strings.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable] public class clsApplicationProperties_InternetSettings
    {
        bool useProxy;

        public bool IUseProxy
        {
            get { return useProxy; }
            set { useProxy = value; }
        }

        bool showPassword;

        public bool ShowPassword
        {
            get { return showPassword; }
            set { showPassword = value; }
        }

        string proxyName;

        public string ProxyName
        {
            get { return proxyName; }
            set { proxyName = value; }
        }

        /// <summary>
        /// The port is kept as text, so turning it into a number is left to whoever reads it.
        /// </summary>
        string proxyPort;

        public string ProxyPort
        {
            get { return proxyPort; }
            set { proxyPort = value; }
        }

        string username;

        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        string password;

        public string Password
        {
            get { return password; }
            set { password = value; }
        }


        /// <summary>
        /// Strings start as empty rather than null, so reads before any assignment or load return
        /// "".
        /// </summary>
        public clsApplicationProperties_InternetSettings()
        {
            this.proxyName = "";
            this.proxyPort = "";
            this.username = "";
            this.password = "";
        }
    }
    
}
