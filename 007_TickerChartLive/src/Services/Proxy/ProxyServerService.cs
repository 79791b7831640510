/*
 * Holds the state of one proxy server, shared through a lazily created instance: its base URL, a
 * ping path, the result of the last check and a list of URL patterns. CheckIfRunning and
 * LoadCachedUrls query the server over HTTP and update that state. IsCachedUrl tests a URL against
 * the patterns, and GetRequestCompleteURL builds a proxy address. ResetState returns everything to
 * empty.
 */
using System;
using System.Text.RegularExpressions;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Services.Proxy
{
    public class ProxyServerService
    {
        private static ProxyServerService _instance;
        private string _serverURL;
        private bool _running = false;
        private string _pingURL;
        private List<Regex> _cachedUrls;

        public static ProxyServerService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ProxyServerService();
                }
                return _instance;
            }
        }

        public string ServerURL
        {
            get { return this._serverURL; }
            set { this._serverURL = value; }
        }

        public bool IsRunning
        {
            get { return this._running; }
        }

        public string PingURL
        {
            get { return this._pingURL; }
            set { this._pingURL = value; }
        }

        private ProxyServerService()
        {
            this._cachedUrls = new List<Regex>();
        }

        public void ResetState()
        {
            this.ServerURL = null;
            this.PingURL = null;
            this._running = false;
            this._cachedUrls.Clear();
        }

        public void CheckIfRunning()
        {
            try
            {
                // Cleared before the request, so any failure, including an exception, leaves the
                // service reported as not running.
                this._running = false;
                var pingRequest = new HttpDataRequest();
                pingRequest.TimeOut = 1500;
                pingRequest.BaseURL = this.ServerURL;
                pingRequest.IgnoreExtraFields = true;
                pingRequest.Params.Add(new clsHttpRequestParamsInfo("ping", this.PingURL));

                var result = pingRequest.Send();
                // Only a reply of "1" marks the server running; an empty reply or any other reply
                // leaves it false.
                if (!string.IsNullOrEmpty(result) && result.ToLower() == "1")
                {
                    this._running = true;
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
            finally
            {
                // This runs on every path, so each check logs exactly one running or not-running
                // action.
                if (this._running)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ProxySeverIsRuning, "", "");
                }
                else
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ProxyServerNotRunning, "", "");
            }
        }

        public void LoadCachedUrls(string url)
        {
            try
            {
                // Cleared first, so a failed or empty load leaves no patterns, and IsCachedUrl
                // then returns false for every URL.
                this._cachedUrls.Clear();
                var urlsRequest = new HttpDataRequest();
                urlsRequest.BaseURL = url;
                var result = urlsRequest.Send();

                if (!string.IsNullOrEmpty(result))
                {
                    var cachedUrlsToken = JToken.Parse(result);
                    // The reply is parsed as JSON, and each child token's text becomes a compiled
                    // regular expression. An invalid pattern throws into the catch below and keeps
                    // only the patterns added before it.
                    foreach (JToken file in cachedUrlsToken)
                    {
                        this._cachedUrls.Add(new Regex(file.ToString(), RegexOptions.Compiled));
                    }
                }
                if (this._cachedUrls.Count == 0)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.ProxySeverCachedUrlsEmpty, "", "");
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        public bool IsCachedUrl(string url)
        {
            // Returns true as soon as any pattern matches anywhere in the URL. IsMatch is not
            // anchored unless the pattern itself is.
            foreach (Regex exp in this._cachedUrls)
            {
                if (exp.IsMatch(url))
                {
                    return true;
                }
            }
            return false;
        }

        public string GetRequestCompleteURL(string requestURL)
        {
            // Joins the two parts with a single slash: ServerURL "srv" and "quotes/1" give
            // "srv/quotes/1". A trailing slash on ServerURL would appear doubled.
            return string.Format("{0}/{1}", this.ServerURL, requestURL);
        }
    }
}
