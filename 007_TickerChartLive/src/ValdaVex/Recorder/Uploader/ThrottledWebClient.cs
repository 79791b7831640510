/*
 * Wraps a WebClient so that uploads can be held to a bytes-per-second cap, and builds signed
 * request URLs for the server's upload calls. Each UploadData overload first passes the payload
 * size to Throttle. Throttle keeps a running byte count since a start tick and sleeps whenever the
 * average rate goes above the cap; Reset restarts that window once more than a second has passed.
 * The HttpDataRequest overload builds its URL with GetFullURL, which appends the request's own
 * parameters, then the fields from GetExtraParams, then a secured_code MD5 taken over the URL
 * built so far.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.ApplicationProperties;
using System.Text.RegularExpressions;

namespace TickerChartLive.Recorder.Uploader
{
    public class ThrottledWebClient
    {
        /// <summary>
        /// Value of MaximumBytesPerSecond that means no limit; Throttle treats any cap at or below
        /// zero the same way.
        /// </summary>
        public const long Infinite = 0;

        private WebClient baseClient;
        private long maximumBytesPerSecond;

        protected long CurrentMilliseconds {
            // Environment.TickCount is an int count of milliseconds since system start that wraps
            // after about 24.9 days; elapsed times here are differences of it.
            get { return Environment.TickCount; }
        }

        // total bytes written at the moment
        private long byteCount;

        // when the counting started
        private long byteCountStartMilliseconds;

        // number of bytes allowed per second.
        // setting it to 0 disables throttling
        public long MaximumBytesPerSecond 
        {
            get { return maximumBytesPerSecond; }
            set { 
                // A new cap calls Reset, which restarts the counting window only if more than a
                // second has passed; setting the same value does nothing.
                if (MaximumBytesPerSecond != value) {
                    maximumBytesPerSecond = value;
                    Reset();
                }
            }
        }

        // basic constructor
        public ThrottledWebClient(WebClient baseClient)
            : this(baseClient, Infinite) { }

        // bandwidth-throttled constructor
        public ThrottledWebClient(WebClient baseClient, long maximumBytesPerSecond) {
            if (baseClient == null)
                throw new ArgumentNullException("baseClient");
            this.baseClient = baseClient;
            this.maximumBytesPerSecond = maximumBytesPerSecond;
            // The window starts at construction, so the first Throttle call measures against the
            // time since the client was made.
            this.byteCountStartMilliseconds = CurrentMilliseconds;
            this.byteCount = 0;
        }

        public byte[] UploadData(String address, byte[] data) 
        {
            // The throttle runs before the send and uses the size about to go out, so any sleep
            // delays this request rather than the next one.
            Throttle(data.Length);
            return baseClient.UploadData(address, data);
        }

        public byte[] UploadData(Uri address, byte[] data) {
            Throttle(data.Length);
            return baseClient.UploadData(address, data);
        }

        public byte[] UploadData(String address, String method, byte[] data) {
            Throttle(data.Length);
            return baseClient.UploadData(address, method, data);
        }

        public byte[] UploadData(Uri address, String method, byte[] data) {
            Throttle(data.Length);
            return baseClient.UploadData(address, method, data);
        }

        /// <summary>
        /// Builds the signed URL and sends buffer through the throttled string overload. Errors are
        /// logged locally with the base URL and stack trace, then rethrown with throw; so callers
        /// still get the original exception.
        /// </summary>
        public byte[] UploadData(HttpDataRequest reqInfo, byte[] buffer)
        {
            byte[] retVal;

            try {
                string fullURL = GetFullURL(reqInfo);

                byte[] body = UploadData(fullURL, buffer);
                // An empty reply becomes a new empty array; any other reply is returned as it
                // came.
                retVal= body.Length == 0 ? new byte[0] : body;
            }
            catch (Exception ex)
            {
                string sMessage = 
                    string.Format("{0}  Error in HttpDataLoader.HttpGetData() -> base_url = {1}; Msg = {2}{3}", 
                    Common.ConversionUtils.ToString(DateTime.Now), 
                    reqInfo.BaseURL, 
                    ex.Message, 
                    ex.StackTrace);
                
                Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(sMessage);
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Adds the size to the window's byte count and, if the average rate since the window began
        /// is above the cap, sleeps until the count fits the cap. Example: with a cap of 1000 B/s
        /// and 5000 bytes counted after 2000 ms, the rate is 2500 B/s, so it sleeps 5000*1000/1000
        /// - 2000 = 3000 ms and then calls Reset.
        /// </summary>
        protected void Throttle(int bufferSizeInBytes) {

            // zero does not throttle
            if (maximumBytesPerSecond <= 0 || bufferSizeInBytes <= 0)
                return;

            byteCount += bufferSizeInBytes;

            long elapsedMilliseconds = CurrentMilliseconds - byteCountStartMilliseconds;
            // Skips the rate check when no time has passed, which avoids dividing by zero.
            if (elapsedMilliseconds > 0) {
                // calculate the current bps
                long bps = byteCount * 1000 / elapsedMilliseconds;

                // If the bps are more then the maximum bps, try to throttle
                if (bps > maximumBytesPerSecond) {

                    // calculate the exact amount of milliseconds to sleep
                    int neededMilliseconds = (int)(byteCount * 1000 / maximumBytesPerSecond - elapsedMilliseconds);
                    // Sleeps of 0 or 1 ms are skipped, and Reset is reached only after a real
                    // sleep.
                    if (neededMilliseconds > 1)
                    {
                        // sleeping ...
                        try
                        {
                            Thread.Sleep(neededMilliseconds);
                        }
                        catch (ThreadAbortException)
                        {
                            // no problem
                        }
                        Reset();
                    }
                }
            }
        }

        // resets the byte counter & timer every second,
        // to make the throttle more adaptive
        protected void Reset() {
            // prevent too many resets
            if (CurrentMilliseconds - byteCountStartMilliseconds > 1000) 
            {
                byteCount = 0;
                byteCountStartMilliseconds = CurrentMilliseconds;
                return;
            }
        }

        /// <summary>
        /// Order matters. The hash covers the URL after the request parameters and extra fields are
        /// added, and secured_code is appended last so it is not part of the hashed text. With
        /// IgnoreExtraFields set, the URL carries only the request's own parameters and no
        /// signature.
        /// </summary>
        private static string GetFullURL(HttpDataRequest httpRequest)
        {
            HttpURL url = new HttpURL(httpRequest.BaseURL);
            url.AppendExtraQueryStringParameters(httpRequest.Params);

            if (httpRequest.IgnoreExtraFields) 
            {
                return url.ToString();
            }

            var extraParams = GetExtraParams();
            url.AppendExtraQueryStringParameters(extraParams);

            //the url is compleate so we need to signing it to protect the app from damning.
            var signingParam = GetSigningParam(url.ToString());

            url.AppendExtraQueryStringParameters(signingParam);
            return url.ToString();
        }

        /// <summary>
        /// Adds appver, chart parameters chosen by global flags, a random number, and the server's
        /// current date as req_date. IsQuant and IsMac each add an Unlimited_numOfCharts entry, so
        /// with both set the list holds two entries of that name.
        /// </summary>
        private static List<clsHttpRequestParamsInfo> GetExtraParams()
        {
            List<clsHttpRequestParamsInfo> retVal = new List<clsHttpRequestParamsInfo>();

            retVal.Add(new clsHttpRequestParamsInfo("appver", ApplicationStateService.Instance.ApplicationVersion));
            
            if (Common.GlobalFlags.IsTrendPlus)
            {
                retVal.Add(new clsHttpRequestParamsInfo("NumOfCharts", "2"));
            }
            if (Common.GlobalFlags.IsQuant)
            {
                retVal.Add(new clsHttpRequestParamsInfo("Unlimited_numOfCharts", "sbcs2"));
            }
            if (Common.GlobalFlags.IsMac)
            {
                retVal.Add(new clsHttpRequestParamsInfo("Unlimited_numOfCharts", "mac5"));
            }

            retVal.Add(new clsHttpRequestParamsInfo("random", Common.ConversionUtils.ToString(BaseHttp.RandomNumber())));

            string currentDate = AuthorizationSessionService.Instance.CurrentServerDate.StringDate;
            retVal.Add(new clsHttpRequestParamsInfo("req_date", currentDate));

            return retVal;
        }

        private static clsHttpRequestParamsInfo GetSigningParam(string fullURL)
        {
            // Strips everything up to the last /api/CommandService/ (the .* is greedy) and any
            // event_timestamp parameter, so neither goes into the hash.
            string toScramble = Regex.Replace(fullURL, "http://(.*)/api/CommandService/", "");
            toScramble = Regex.Replace(toScramble, "&event_timestamp(=[^&]*)?(?=&|$)", "");

            // Keeps the text from TCServer.aspx onward; if that name is absent, IndexOf gives -1
            // and Remove throws ArgumentOutOfRangeException.
            toScramble = toScramble.Remove(0, toScramble.IndexOf("TCServer.aspx"));

            // MD5 over the loader's SName followed by that text, lowercased and sent as
            // secured_code.
            string scrambled = Common.CryptographyUtils.ComputeMD5(ApplicationStateService.Instance.TickerChartLoader_SName +
                toScramble).ToLower();

            return new clsHttpRequestParamsInfo("secured_code", scrambled);
        }
    }
}
