using RestSharp;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.ApplicationProperties;
using Common;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Proxy;
using System.Threading;

namespace TickerChartLive.Loaders.Http.TCRestSharp
{
    /// <summary>
    /// Keeps one RestClient per scheme and host so cookies and connections are reused across
    /// requests to the same server.
    /// </summary>
    public class RestSharpService
    {
        static RestSharpService _instance;
        /// <summary>
        /// Lazy creation without a lock; two threads calling this first at the same moment can each
        /// build an instance.
        /// </summary>
        public static RestSharpService Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new RestSharpService();

                return _instance;
            }
        }

        ConcurrentDictionary<string, RestClient> _HT_RestClient;

        RestSharpService()
        {
            _HT_RestClient = new ConcurrentDictionary<string, RestClient>();
        }

        #region - private functions -

        /// <summary>
        /// ContainsKey and TryAdd are separate steps, so two callers may both build a client;
        /// TryAdd keeps only the first, and both then read that stored one.
        /// </summary>
        RestClient GetClient(string baseURL)
        {
            if (!_HT_RestClient.ContainsKey(baseURL))
            {
                var tmpOptions = new RestClientOptions();
                tmpOptions.BaseUrl = new Uri(baseURL);
                tmpOptions.Proxy = BaseHttp.GetProxyInfo();
                _HT_RestClient.TryAdd(baseURL, new RestClient(tmpOptions));
            }

            return _HT_RestClient[baseURL];
        }

        /// <summary>
        /// Builds the RestRequest from the app-level request description. The signing parameter has
        /// to be added last, because it hashes the URL built from everything added before it.
        /// </summary>
        static RestRequest PrepareRequest(RestClient client, HttpDataRequest httpRequest)
        {
            RestRequest request = new RestRequest("{path}");

            #region - set headers and query parameters -

            request.Timeout = httpRequest.TimeOut;

            Uri oURI = new Uri(httpRequest.BaseURL);

            // The client holds only scheme and host, so the path and any query written into
            // BaseURL travel as the "path" segment without the leading slash.
            request.AddUrlSegment("path", oURI.PathAndQuery.TrimStart(new char[] { '/' }), false);

            if (httpRequest.ExtraHeaders != null)
            {
                foreach (var pHeader in httpRequest.ExtraHeaders)
                {
                    request.AddHeader(pHeader.Key, pHeader.Value);
                }
            }

            // A plain Authorization value wins over a bearer token; only one Authorization header
            // is ever added.
            if (!string.IsNullOrEmpty(httpRequest.Authorization))
            {
                request.AddHeader("Authorization", httpRequest.Authorization);
            }
            else if (!string.IsNullOrEmpty(httpRequest.BearerAuthorization))
            {
                request.AddHeader("Authorization", "Bearer " + httpRequest.BearerAuthorization);
            }

            if (httpRequest.Params.Count > 0)
            {
                foreach (clsHttpRequestParamsInfo prm in httpRequest.Params)
                {
                    request.AddQueryParameter(prm.ParamKey, prm.ParamValue);
                }
            }

            if (!httpRequest.IgnoreExtraFields)
            {                
                foreach (var pExtraParam in GetExtraParams())
                {
                    request.AddQueryParameter(pExtraParam.ParamKey, pExtraParam.ParamValue);
                }

                // BuildUri renders the URL with all query parameters added so far, including the
                // extra ones, so the signature covers them.
                clsHttpRequestParamsInfo pSigningParam = GetSigningParam(client.BuildUri(request).ToString());
                request.AddQueryParameter(pSigningParam.ParamKey, pSigningParam.ParamValue);
            }

            switch (httpRequest.RequestMethod)
            {
                case RequestMethod.POST:
                    request.Method = Method.Post;
                    break;
                case RequestMethod.PUT:
                    request.Method = Method.Put;
                    break;
                case RequestMethod.GET:
                    request.Method = Method.Get;
                    break;
                case RequestMethod.DELETE:
                    request.Method = Method.Delete;
                    break;
                default:
                    break;
            }

            //set content type
            if (httpRequest.RequestMethod != RequestMethod.GET)
            {
                switch (httpRequest.ContentType)
                {
                    case RequestContentType.FORM:
                        request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
                        break;
                    case RequestContentType.TEXT:
                        // The TEXT content type is sent as JSON.
                        request.AddHeader("Content-Type", "application/json");
                        break;
                    default:
                        break;
                }
            }

            // set accept
            if (!string.IsNullOrEmpty(httpRequest.Accept))
            {
                request.AddHeader("Accept", httpRequest.Accept);
            }

            #endregion

            #region - set parameters of post and put -

            if (request.Method == Method.Post || request.Method == Method.Put)
            {
                if (httpRequest.MultiPartParameters != null)
                {
                    // Any multipart parameter list, even an empty one, switches the body to
                    // multipart and causes PostData to be ignored.
                    request.AlwaysMultipartFormData = true;

                    foreach (MultiPartParamterInfo oParamter in httpRequest.MultiPartParameters.LstParamter)
                    {
                        // Exact type checks are used, so subclasses of these parameter types are
                        // skipped.
                        if (oParamter.GetType() == typeof(MultiPartParamters_Image))
                        {
                            MultiPartParamters_Image oImage = (MultiPartParamters_Image)oParamter;
                            request.AddFile(oImage.Name, ConversionUtils.ToByteArray(oImage.Img), oImage.ImageName);
                        }
                        else if (oParamter.GetType() == typeof(MultiPartParamters_File))
                        {
                            MultiPartParamters_File oFile = (MultiPartParamters_File)oParamter;
                            FileInfo oFileInfo = new FileInfo(oFile.FilePath);
                            request.AddFile(oFile.Name, oFileInfo.FullName);
                        }
                        else if (oParamter.GetType() == typeof(MultiPartParamters_String))
                        {
                            MultiPartParamters_String oString = (MultiPartParamters_String)oParamter;
                            request.AddParameter(oString.Name, oString.Value);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(httpRequest.PostData))
                {
                    request.AddBody(httpRequest.PostData);
                }
            }

            #endregion

            return request;
        }

        /// <summary>
        /// When the local proxy is running and caches this URL, the request is rewritten to go to
        /// the proxy and carries the whole signed target URL as one "URL" parameter. It is changed
        /// in place, so the caller's object is changed too.
        /// </summary>
        static void UpdateHttpRequestIfNeeded(HttpDataRequest httpRequest)
        {
            if (!ProxyServerService.Instance.IsRunning)
                return;

            if (!ProxyServerService.Instance.IsCachedUrl(httpRequest.BaseURL))
                return;

            // The proxy path only handles GET; any other method on a cached URL throws instead of
            // going out unsigned or uncached.
            if (httpRequest.RequestMethod != RequestMethod.GET)
                throw new Exception("Only Get is cached for now in tchttpproxy please handle the POST request");

            //create the url
            string strFullURL = GetFullURL(httpRequest);

            httpRequest.BaseURL = ProxyServerService.Instance.ServerURL;
            httpRequest.Params = new List<clsHttpRequestParamsInfo>() { new clsHttpRequestParamsInfo("URL", strFullURL) };
            // The target URL already holds its own extra and signing parameters, so PrepareRequest
            // must not add or sign a second set for the proxy call.
            httpRequest.IgnoreExtraFields = true;            
        }

        /// <summary>
        /// Builds the same URL that PrepareRequest would build, in the same order: request params,
        /// then extra params, then the signature over both.
        /// </summary>
        static string GetFullURL(HttpDataRequest httpRequest)
        {
            #region - parse url query string -

            HttpURL oBaseURI = new HttpURL(httpRequest.BaseURL);

            //httpRequest parameters
            oBaseURI.AppendExtraQueryStringParameters(httpRequest.Params);
            if (httpRequest.IgnoreExtraFields)
            {
                string strURL = oBaseURI.ToString();
                return strURL;
            }

            //extra parameters
            List<clsHttpRequestParamsInfo> lstExtraParams = GetExtraParams();
            oBaseURI.AppendExtraQueryStringParameters(lstExtraParams);

            //signing
            clsHttpRequestParamsInfo pSigningParam = GetSigningParam(oBaseURI.ToString());
            oBaseURI.AppendExtraQueryStringParameters(pSigningParam);

            #endregion

            return oBaseURI.ToString();
        }

        /// <summary>
        /// The order of keys is part of the signed URL, so adding or reordering entries changes
        /// every signature. More than one ClientType entry can be added if several flags are set.
        /// </summary>
        static List<clsHttpRequestParamsInfo> GetExtraParams()
        {
            List<clsHttpRequestParamsInfo> lstHttpRequestParamsInfo = new List<clsHttpRequestParamsInfo>();

            //version number
            lstHttpRequestParamsInfo.Add(new clsHttpRequestParamsInfo("VersionNumber", ApplicationStateService.Instance.ApplicationVersion));

            if (GlobalFlags.IsTrendPlus)
                lstHttpRequestParamsInfo.Add(new clsHttpRequestParamsInfo("ClientType", "TrendPlus"));

            if (GlobalFlags.IsQuant)
                lstHttpRequestParamsInfo.Add(new clsHttpRequestParamsInfo("ClientType", "Quant"));

            if (GlobalFlags.IsMac)
                lstHttpRequestParamsInfo.Add(new clsHttpRequestParamsInfo("ClientType", "Mac"));

            //other params
            lstHttpRequestParamsInfo.Add(new clsHttpRequestParamsInfo("time", ConversionUtils.ToString(BaseHttp.RandomNumber())));
            lstHttpRequestParamsInfo.Add(new clsHttpRequestParamsInfo("clientDate", AuthorizationSessionService.Instance.CurrentServerDate.StringDate));

            return lstHttpRequestParamsInfo;
        }

        /// <summary>
        /// The signature is the lowercase MD5 of a prefix value followed by the URL from "dll"
        /// onward, with any earlier 32-character "sn=" value removed first, so signing a URL again
        /// gives the same result. IndexOf returns -1 when "dll" is absent, and Remove then throws.
        /// </summary>
        static clsHttpRequestParamsInfo GetSigningParam(string fullURL)
        {
            string strClear = System.Text.RegularExpressions.Regex.Replace(fullURL, "sn=[a-z0-9]{32,32}&", "");
            strClear = System.Text.RegularExpressions.Regex.Replace(strClear, "sn=[a-z0-9]{32,32}", "");
            strClear = strClear.Remove(0, strClear.IndexOf("dll"));

            string md5 = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.TickerChartLoader_SName + strClear;
            string strMD5 = CryptographyUtils.ComputeMD5(md5).ToLower();
            return new clsHttpRequestParamsInfo("sn", strMD5);
        }

        static string GetBaseURL(HttpDataRequest httpRequst)
        {
            Uri oURL = new Uri(httpRequst.BaseURL);
            string strBaseURL = (oURL.GetLeftPart(UriPartial.Authority) + "/");
            return strBaseURL;
        }

        #endregion

        #region - public functions -

        /// <summary>
        /// Sends the request synchronously. When a logging function is set, the log entry is built
        /// in finally, so it is written even when Execute throws, with response possibly null.
        /// </summary>
        public RestResponse Execute(HttpDataRequest httpRequest)
        {
            UpdateHttpRequestIfNeeded(httpRequest);

            string strBaseURL = GetBaseURL(httpRequest);

            RestClient client = GetClient(strBaseURL);

            RestRequest request = PrepareRequest(client, httpRequest);

            if (request == null)
                return null;

            var start = DateTime.Now;
            RestSharpLogInfo pLogInfo = null;
            if (httpRequest.LoggingFunction != null)
            {
                pLogInfo = new RestSharpLogInfo();
                pLogInfo.Request = new RequestLogInfo(client, request);
            }
            RestResponse response = null;
            try
            {
                if (httpRequest.CancellationTokenSource != null)
                {
                    response = client.Execute(request, httpRequest.CancellationTokenSource.Token);
                }
                else
                {
                    response = client.Execute(request);
                }
            }
            finally
            {
                if (httpRequest.LoggingFunction != null)
                {
                    // Elapsed wall-clock time, cut to whole milliseconds.
                    pLogInfo.DurationInMillis = (int)((DateTime.Now - start).TotalMilliseconds);
                    pLogInfo.Response = new ResponseLogInfo(client, request, response);
                    httpRequest.LoggingFunction(pLogInfo);
                }
            }
            return response;
        }

        public System.IO.Stream DownloadData(HttpDataRequest httpRequest)
        {
            UpdateHttpRequestIfNeeded(httpRequest);

            string strBaseURL = GetBaseURL(httpRequest);

            RestClient client = GetClient(strBaseURL);

            RestRequest request = PrepareRequest(client, httpRequest);

            if (request == null)
                return null;

            if(httpRequest.CancellationTokenSource != null)
            {
                return client.DownloadStream(request, httpRequest.CancellationTokenSource.Token);
            }
            else
            {
                return client.DownloadStream(request);
            }
        }

        public byte[] DownloadBinary(HttpDataRequest httpRequest)
        {
            UpdateHttpRequestIfNeeded(httpRequest);

            string strBaseURL = GetBaseURL(httpRequest);

            RestClient client = GetClient(strBaseURL);

            RestRequest request = PrepareRequest(client, httpRequest);

            if (request == null)
                return null;

            return client.DownloadData(request);
        }

        public void HandleProxySettingsChanged()
        {
            // A client takes its proxy only when it is built, so each one is built again on its
            // options with the new proxy setting and its own cookies, which are kept.
            foreach (var pKeyValue in _HT_RestClient)
            {
                RestClient pRestClient = pKeyValue.Value;
                pRestClient.Options.Proxy = BaseHttp.GetProxyInfo();
                pRestClient.Options.CookieContainer = pRestClient.CookieContainer;
                _HT_RestClient[pKeyValue.Key] = new RestClient(pRestClient.Options);
            }
        }

        /// <summary>
        /// Drops and disposes every cached client. On reconnect, the broker's client is kept when
        /// the broker needs its REST cookies to survive, so its session stays alive.
        /// </summary>
        public void HandleApplicatonDisconnect(DisconnectReason reason)
        {
            string strBrokerBaseUrl = string.Empty;
            if(reason == DisconnectReason.ReConnect)
            {
                if (BrokersController.IsConnectedWithBroker() && BrokersController.NeedMaintainRestCookiesOnDisconnect())
                    strBrokerBaseUrl = BrokersController.GetBrokerBaseUrl();
            }

            RestClient objDontRemoveClient = null;
            if (!string.IsNullOrEmpty(strBrokerBaseUrl))
            {
                // GetClient creates the client if it is missing, so the kept entry always exists
                // after this.
                objDontRemoveClient = GetClient(strBrokerBaseUrl);
            }

            // ConcurrentDictionary allows removal while it is being enumerated, so this loop does
            // not throw.
            foreach (var pKeyValue in _HT_RestClient)
            {
                var pKey = pKeyValue.Key;
                if (pKeyValue.Value != objDontRemoveClient)
                {
                    RestClient objDispose;
                    if (_HT_RestClient.TryRemove(pKey, out objDispose))
                    {
                        objDispose.Dispose();
                    }
                }
            }
        }

        #endregion
    }
}
