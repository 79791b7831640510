/*
 * Static helpers shared by the HTTP loaders: a lock-guarded random number source, a proxy built
 * from the application's internet settings, and placeholder substitution in URLs. All three read
 * shared global state, so their results follow whatever ApplicationStateService and GlobalFlags
 * hold at the moment of the call.
 */
using System;
using System.Net;

using Common;
using TickerChartLive.Services.ApplicationProperties;
using System.Net.Http;

namespace TickerChartLive.Loaders.Http
{
    public sealed class BaseHttp
    {
        #region Member Variables

        private static readonly Random baseHttpRandom = new Random();
        private static readonly object baseHttpSync = new object();

        #endregion

        /// <summary>
        /// Random is not thread-safe, so every call goes through one shared instance under
        /// baseHttpSync; the result is a non-negative int below Int32.MaxValue.
        /// </summary>
        public static int RandomNumber()
        {
            lock (baseHttpSync)
            {
                return baseHttpRandom.Next();
            }
        }

        public static WebProxy GetProxyInfo()
        {
            // Returns null when proxy use is off; otherwise the host, port and credentials all
            // come from the same InternetSettings object.
            if (ApplicationStateService.Instance.ApplicationProperties.InternetSettings.IUseProxy)
            {
                WebProxy webproxy = new WebProxy(ApplicationStateService.Instance.ApplicationProperties.InternetSettings.ProxyName, ConversionUtils.ToInt(ApplicationStateService.Instance.ApplicationProperties.InternetSettings.ProxyPort));
                webproxy.Credentials = new NetworkCredential(ApplicationStateService.Instance.ApplicationProperties.InternetSettings.Username, ApplicationStateService.Instance.ApplicationProperties.InternetSettings.Password);
                return webproxy;
            }
            else
            {
                return null;
            }
        }

        public static string FormatUrl(string url)
        {
            // Each placeholder is replaced everywhere it occurs: #LOGIN# by the login user name,
            // #LANG# by the language string, #VERSION# by the application version. A URL without
            // placeholders comes back unchanged.
            return url.Replace("#LOGIN#", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName).Replace("#LANG#", GlobalFlags.ApplicationLanguageString).Replace("#VERSION#", ApplicationStateService.Instance.ApplicationVersion);
        }
    }
}
