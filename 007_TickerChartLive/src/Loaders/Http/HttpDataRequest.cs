/*
 * Describes one HTTP call as a set of settings and runs it through the shared RestSharpService,
 * which receives the whole object. Download writes the returned stream to a file, GetBinary
 * returns raw bytes and Send returns the body text. Each first returns a failure value when
 * BaseURL is empty, or when NeedApplicationToBeConnected is set and ApplicationStateService
 * reports no internet connection. Send and GetBinary log every exception locally before deciding
 * what to do with it. Download logs only exceptions that are neither RestException nor
 * IOException. An IOException becomes a failure value, and a RestException is rethrown unless
 * IsConnectionErrorException accepts it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using TickerChartLive.Services.ApplicationProperties;
using System.Threading;
using Common;
using TickerChartLive.Loaders.Http.TCRestSharp;
using RestSharp;
using Common.ServerLogger;

namespace TickerChartLive.Loaders.Http
{
    public class HttpDataRequest
    {
        public Action<RestSharpLogInfo> LoggingFunction { get; set; }
        public int TimeOut { get; set; }
        public string Accept { get; set; }
        public string BaseURL { get; set; }
        public string PostData { get; set; }
        public bool IgnoreExtraFields { get; set; }
        public string Authorization { get; set; }
        public string BearerAuthorization { get; set; }
        public RequestMethod RequestMethod { get; set; }
        public RequestContentType ContentType { get; set; }
        public bool NeedApplicationToBeConnected { get; set; }
        public List<clsHttpRequestParamsInfo> Params { get; set; }
        public MultiPartParameters MultiPartParameters { get; set; }
        public Dictionary<string, string> ExtraHeaders { get; set; }

        public CancellationTokenSource CancellationTokenSource { get; set; }

        public HttpDataRequest()
        {
            // Params starts as an empty list so callers can add to it right after construction.
            // The other defaults are a GET request, a TimeOut of 120000 and requiring a
            // connection.
            Params = new List<clsHttpRequestParamsInfo>();
            TimeOut = 120000;
            this.RequestMethod = RequestMethod.GET;
            NeedApplicationToBeConnected = true;
        }

        public bool Download(string outputPath)
        {
            try
            {
                if (string.IsNullOrEmpty(this.BaseURL))
                    return false;
                if (NeedApplicationToBeConnected && !ApplicationStateService.Instance.IsConnectedToInternet)
                    return false;
                Stream response = RestSharpService.Instance.DownloadData(this);
                if (response == null)
                    return false;
                // FileMode.Create overwrites any existing file, and FileShare.None keeps other
                // handles out until the copy ends. An IOException from opening or copying ends up
                // as false below.
                using (var file = new FileStream(outputPath, FileMode.Create, FileAccess.Write, FileShare.None))
                    response.CopyTo(file);
                // Success is judged only by the file existing after the copy, so a zero-length
                // response still counts as true.
                if (File.Exists(outputPath))
                    return true;
                return false;
            }
            catch (RestException restException)
            {
                if (IsConnectionErrorException(restException))
                    return false;
                throw;
            }
            catch (IOException) 
            {
                return false;
            }
            catch (Exception e) 
            {
                LogFailedRequestLocally(this.BaseURL, e);
                throw; 
            }
        }

        public byte[] GetBinary()
        {
            try
            {
                // The inner handler logs every failure, including the RestException and
                // IOException that the outer handlers then turn into null or rethrow.
                try
                {
                    if (string.IsNullOrEmpty(this.BaseURL))
                        return null;
                    if (NeedApplicationToBeConnected && !ApplicationStateService.Instance.IsConnectedToInternet)
                        return null;
                    return RestSharpService.Instance.DownloadBinary(this);
                }
                catch (Exception e)
                {
                    LogFailedRequestLocally(this.BaseURL, e);
                    throw;
                }
            }
            catch (RestException restException)
            {
                if (IsConnectionErrorException(restException))
                    return null;
                throw;
            }
            catch (IOException)
            {
                return null;
            }
        }

        public string Send()
        {
            try
            {
                try
                {
                    if (string.IsNullOrEmpty(this.BaseURL))
                        return null;
                    if (NeedApplicationToBeConnected && !ApplicationStateService.Instance.IsConnectedToInternet)
                        return null;
                    return DoExecute();
                }
                catch (Exception e)
                {
                    LogFailedRequestLocally(this.BaseURL, e);
                    throw;
                }
            }
            catch (RestException restException)
            {
                if (IsConnectionErrorException(restException))
                    return null;
                throw;
            }
            catch (IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// Turns the RestSharp response into body text. A transport-level ErrorException becomes a
        /// RestException, while an unsuccessful or 404 status just yields null. Callers of Send
        /// therefore get the same null for an HTTP error as for a request that was never sent.
        /// </summary>
        private string DoExecute()
        {
            RestResponse response = RestSharpService.Instance.Execute(this);
            if (response == null)
                return null;
            if (response.ErrorException != null)
                throw new RestException(response);
            if (!response.IsSuccessful)
                return null;
            if (response.StatusCode == HttpStatusCode.NotFound)
                return null;
            return response.Content;
        }

        /// <summary>
        /// Writes a single line made of the current time, the URL and the full exception text,
        /// separated by four spaces.
        /// </summary>
        private void LogFailedRequestLocally(string baseUrl, Exception ex)
        {
            string errorMessage = string.Format("{0}    {1}    {2}", ConversionUtils.ToString(DateTime.Now), baseUrl, ex.ToString());
            ServerLogger.Instance.LogInfoLocally(errorMessage);
        }

        private bool IsConnectionErrorException(RestException restException)
        {
            return false;
        }
    }
}
