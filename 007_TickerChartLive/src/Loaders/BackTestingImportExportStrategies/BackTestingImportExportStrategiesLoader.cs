using System;
using System.Collections.Generic;

using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;

using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.BackTesting;

namespace TickerChartLive.Loaders.BackTestingImportExportStrategies
{
    /// <summary>
    /// Represents the loader for the "BackTesting Import/Export Strategies" feature
    /// </summary>
    public class BackTestingImportExportStrategiesLoader
    {
        /// <summary>
        /// Represents the http requests for the "BackTesting Import/Export Strategies" feature
        /// </summary>
        private BackTestingImportExportStrategiesHttpRequests _httpRequests;

        public BackTestingImportExportStrategiesLoader()
        {
            _httpRequests = new BackTestingImportExportStrategiesHttpRequests();
        }

        /// <summary>
        /// Returns (false, false, false) when an exception is caught; a session expiry gives
        /// IsExpired true with a false value.
        /// </summary>
        public LoaderResponse<bool> UploadSecuredTradingStrategyFile(string fileName,byte[] fileBytes, string receiverEmail)
        {
            try
            {
                // The hash is taken over fileBytes, while the uploaded part comes from fileName,
                // so both must describe the same file or the back end's hash check fails.
                var fileMd5 = CryptographyUtils.ComputeMD5(fileBytes); //Returns the md5 hash code for the file.
                fileMd5 = fileMd5.ToLower();//In the back end the md5 is computed in lower case

                var hashCode = fileMd5 + receiverEmail + "rennoviaBackTestingStrategy";
                hashCode = CryptographyUtils.ComputeMD5(hashCode);//Returns the md5 hash code for the string: fileMd5+RecieverEmail+"rennoviaBackTestingStrategy"
                hashCode = hashCode.ToLower();//In the back end the md5 is computed in lower case


                RequestPerformer performer = new RequestPerformer();
                performer.HttpRequest = _httpRequests.UploadSecuredTradingStrategyFileHttpRequest;
                performer.SessionNeeded = true;

                // A null or empty token makes Perform report an expired session without sending
                // the request.
                performer.Parameters.Add("Authorization", AuthorizationSessionService.Instance.AuthorizationToken);
                performer.Parameters.Add("FilePath", fileName);
                performer.Parameters.Add("ReceiverEmail", receiverEmail);
                performer.Parameters.Add("HashCode", hashCode);
                performer.Perform();

                // The success flag doubles as the returned value, so a failed upload and a failed
                // call read the same.
                var result = new LoaderResponse<bool>(performer.IsSucceed,performer.IsExpired,performer.IsSucceed);
                return result;
            }
            catch(Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<bool>(false, false, false);
        }

        #region Private Classes

        /// <summary>
        /// Represents a class that performs the HTTP Requests in the loaders of this feature
        /// </summary>
        private class RequestPerformer
        {
            /// <summary>
            /// Represents a delegate for the http request that should be performed
            /// </summary>
            /// <param name="args">The arguments for the http request to perform</param>
            /// <returns>Json containing the http response from the back end</returns>
            public delegate JToken Action(Dictionary<string, object> args);


            public bool IsSucceed
            { get; private set; }//Indicates if the http request was done successfully or not
            /// <summary>
            /// Indicates if the user session has been expired. If this flag is true it means the http request was not performed because the user session 
            /// has been expired
            /// </summary>
            public bool IsExpired
            { get; private set; }

            /// <summary>
            /// Represents the http request that will be performed
            /// </summary>
            public Action HttpRequest
            { get; set; }

            /// <summary>
            /// Represents the arguments of the http request that will be performed
            /// </summary>
            public Dictionary<string, object> Parameters
            { get; set; }

            /// <summary>
            /// Indicates if our system need an authenticated session in order to perform the http request or not
            /// </summary>
            public bool SessionNeeded
            { get; set; }

            public RequestPerformer()
            {
                Parameters = new Dictionary<string, object>();
            }

            /// <summary>
            /// Performs the http request and returns the parse json object
            /// </summary>
            /// <returns></returns>
            public JToken Perform()
            {
                JToken data = null;

                try
                {
                    if (HttpRequest != null)
                    {
                        if (SessionNeeded)
                        {
                            //If the authorization token is missing, the session is handled as expired.
                            if (!Parameters.ContainsKey("Authorization") || string.IsNullOrEmpty((string)Parameters["Authorization"]))
                            {
                                OnSessionExpired();
                                // Returning from inside try still runs finally, which computes
                                // IsSucceed and IsExpired from data; here data is null, so both
                                // become false even though expiry was handled.
                                return null;
                            }
                        }

                        data = HttpRequest(Parameters);

                        if (!CheckIsSuccess(data) && CheckIsSessionExpired(data))//If the response is not success and the session is expired
                        {
                            OnSessionExpired();
                            // The finally block still sees the response in data, so IsExpired ends
                            // up true on this path while null is returned.
                            return null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                    // Any failure in the request or parsing leaves data null, so both flags become
                    // false.
                    data = null;
                }
                finally
                {
                    IsSucceed = CheckIsSuccess(data);
                    IsExpired = !IsSucceed && CheckIsSessionExpired(data);
                }

                return data;
            }

            /// <summary>
            /// Indicates if the http request was performed successfully or not
            /// </summary>
            /// <param name="data">The parsed json response from the back end</param>
            /// <returns></returns>
            protected bool CheckIsSuccess(JToken data)
            {
                if (data != null)
                {
                    return string.Equals(ConversionUtils.ToString(data[RemoteCallResponse.JSON_PROPERTY_STATUS]), RemoteCallResponse.JSON_PROPERTY_STATUS_SUCCESS, StringComparison.InvariantCultureIgnoreCase);
                }

                return false;
            }

            /// <summary>
            /// Indicates if the user session has been expired or not
            /// </summary>
            /// <param name="data">The parsed json response from the back end</param>
            /// <returns></returns>
            private bool CheckIsSessionExpired(JToken data)
            {
                // The cast assumes a JSON object; an array or plain value throws here, and inside
                // Perform the catch turns that into a null result.
                if (data != null && ((IDictionary<string, JToken>)data).Keys.Contains(RemoteCallResponse.JSON_PROPERTY_EXPIRED))
                {
                    // Expiry is signalled by the expired property holding the failure status text,
                    // compared without case.
                    return string.Equals(ConversionUtils.ToString(data[RemoteCallResponse.JSON_PROPERTY_EXPIRED]), RemoteCallResponse.JSON_PROPERTY_STATUS_FAILURE, StringComparison.InvariantCultureIgnoreCase);
                }

                return false;
            }

            /// <summary>
            /// Handles the session expiration process
            /// </summary>
            private void OnSessionExpired()
            {
                AuthorizationSessionService.Instance.HandleSessionExpiredOnThisThread();
            }
        }

        #endregion
    }
}
