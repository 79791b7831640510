using System;
using System.Collections.Generic;

using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.BackTesting;

using Newtonsoft.Json.Linq;

using Common;
using Common.ServerLogger;

namespace TickerChartLive.Loaders.BackTestingAlerts
{
    /// <summary>
    /// Represents the loader for the back testing alerts feature
    /// </summary>
    public class BackTestingAlertsLoader
    {
        /// <summary>
        /// Represents the http requests for the back testing alerts feature
        /// </summary>
        private BackTestingAlertsHttpRequests _httpRequests;

        /// <summary>
        /// Represents the parser for the back testing alerts feature
        /// </summary>
        private BackTestingAlertsParser _parser;

        public BackTestingAlertsLoader()
        {
            _httpRequests = new BackTestingAlertsHttpRequests();
            _parser = new BackTestingAlertsParser();
        }

        /// <summary>
        /// Saves a specific "strategy back testing alert" in the user account
        /// </summary>
        /// <param name="alertInfo">Specifies the "strategy back testing alert" to save</param>
        /// <returns>A flag whose value is true if succeeded</returns>
        public LoaderResponse<bool> SaveBackTestingStrategyAlert(clsStrategyBackTestingAlertInfo alertInfo)
        {
            try
            {

                var performer = new RequestPerformer();
                performer.HttpRequest = _httpRequests.SaveBackTestingStrategyAlertHttpRequest;
                performer.SessionNeeded = true;
                // The "Alerts" value is the application flag and the audio file joined by "-",
                // e.g. "True-bell.wav"; an audio name containing "-" makes the split ambiguous.
                var cryptograpyArray = new string[] { alertInfo.Send_Application ? "True" : "False", ConversionUtils.ToString(alertInfo.AudioFile) };
                var SelectedSymbols = string.Join("-", cryptograpyArray);
               

                performer.Parameters.Add("Authorization", AuthorizationSessionService.Instance.AuthorizationToken);
                performer.Parameters.Add("UserId", cls_StrategyBackTesting_Operation.Instance.UserID);
                 
                // Both branches give the same ID, so an empty ID is passed as it stands into the
                // link.
                performer.Parameters.Add("AlertId", alertInfo.ID==""? "" : alertInfo.ID);
                performer.Parameters.Add("ReceiverEmail", alertInfo.Email);
                performer.Parameters.Add("StrategyId", alertInfo.StrategyId);
                // Lower-case "true"/"false" here, unlike the capitalised "True"/"False" inside the
                // Alerts value.
                performer.Parameters.Add("Send_MobileNotification", alertInfo.Send_MobileNotification ? "true" : "false");
                performer.Parameters.Add("SelectedSymbols", alertInfo.SelectedSymbols);
                performer.Parameters.Add("Alerts", SelectedSymbols);

                var jData = performer.Perform();
                

                // Checked before jData because an expired session can come back with null data.
                if (performer.IsExpired)//If the user session has been expired then we return false value
                {
                    return new LoaderResponse<bool>(false, true, false);
                }

                if (jData == null)//If the response from the back end is invalid
                {
                    // ValidateResponse is handed null so the shared handler reacts to an invalid
                    // back-end response.
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }

                var res = new LoaderResponse<bool>(performer.IsSucceed, performer.IsExpired, performer.IsSucceed);

                return res;
            }
            catch(Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Deletes a specific strategy back testing alert from the user account 
        /// </summary>
        /// <param name="alertId">Specifies the specific alert that should be deleted</param>
        /// <returns>A flag whose value is true if succeeded</returns>
        public LoaderResponse<bool> DeleteBackTestingStrategyAlert(string alertId)
        {
            try
            {
                var performer = new RequestPerformer();
                performer.HttpRequest = _httpRequests.DeleteBackTestingStrategyAlertHttpRequest;
                performer.SessionNeeded = true;

                performer.Parameters.Add("Authorization", AuthorizationSessionService.Instance.AuthorizationToken);
                performer.Parameters.Add("UserId", cls_StrategyBackTesting_Operation.Instance.UserID);
                performer.Parameters.Add("AlertId", alertId);

                var jData = performer.Perform();
                

                if (performer.IsExpired)//If the user session has been expired then we return false value
                {
                    return new LoaderResponse<bool>(false, true, false);
                }

                // A null response reaches here when the request failed or threw; a missing token
                // is handled by the expiry path or falls through to here.
                if (jData == null)//If the response from the back end is invalid
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return new LoaderResponse<bool>(false, false, false);
                }

                if(performer.IsSucceed)
                {
                    return new LoaderResponse<bool>(true, false, true);
                }
                
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// Gets all back testing alerts for the current user
        /// </summary>
        /// <returns>The alerts if succeeded</returns>
        public LoaderResponse<Dictionary<string, clsStrategyBackTestingAlertInfo>> GetAllBackTestingStrategyAlerts()
        {
            try
            {
                var performer = new RequestPerformer();
                performer.HttpRequest = _httpRequests.GetAllBackTestingStrategyAlertsHttpRequest;
                performer.SessionNeeded = true;

               

                performer.Parameters.Add("Authorization", AuthorizationSessionService.Instance.AuthorizationToken);
                performer.Parameters.Add("UserId", cls_StrategyBackTesting_Operation.Instance.UserID);
               
                var jData = performer.Perform();
                

                if (performer.IsExpired)//If the user session has been expired then we return false value
                {
                    return new LoaderResponse<Dictionary<string, clsStrategyBackTestingAlertInfo>>(false, true, null);
                }

                if (jData == null)//If the response from the back end is invalid
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }

                
                if (performer.IsSucceed)
                {                    
                    // Parsing happens only on a success status; a parser exception is caught and
                    // logged, giving null.
                    return new LoaderResponse<Dictionary<string, clsStrategyBackTestingAlertInfo>>(true, false, _parser.ParseAlertsFromJson(jData));
                }
                
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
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
                                return null;
                            }
                        }

                        data = HttpRequest(Parameters);

                        // Expiry is checked only on a non-success response, so a body with both a
                        // success status and an expired flag counts as success.
                        if (!CheckIsSuccess(data) && CheckIsSessionExpired(data))//If the response is not success and the session is expired
                        {
                            OnSessionExpired();
                            return null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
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
                // The cast assumes the response is a JSON object; other JSON shapes throw, and
                // inside Perform that is caught and gives null data.
                if (data != null && ((IDictionary<string, JToken>)data).Keys.Contains(RemoteCallResponse.JSON_PROPERTY_EXPIRED))
                {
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
