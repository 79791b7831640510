/*
 * Sends alert operations to a remote service and wraps each outcome in a LoaderResponse: loading
 * the current alerts and their history, saving, updating, pausing, resuming and deleting. Each
 * method builds a fresh DataRequest, takes the request name from the shared AlertsHttpRequests
 * instance, adds the session's authorization token, calls Perform and then branches on IsSuccess.
 * The first LoaderResponse argument mirrors that success, the second forwards IsSessionExpired,
 * and the third carries the parsed payload or a fixed value. Any exception is logged through
 * ServerLogger and control falls through to a final return with both flags false. Only the two
 * load methods check feature authorization, and they return before any request is built.
 */
using System;
using Common.AppProperties.Constants.Base.Client;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.Alerts
{
    public class AlertsLoader
    {
        /// <summary>
        /// Supplies the request name for each operation; it is created once in the constructor and
        /// read by all seven methods.
        /// </summary>
        private AlertsHttpRequests httpRequests;

        /// <summary>
        /// Used as an instance only by LoadAlerts, LoadAlertsHistory and SaveAlert to turn response
        /// tokens into results; serialization goes through the static GetAlertInfoAsJson instead.
        /// </summary>
        private AlertsParser alertsParser;

        public AlertsLoader()
        {
            httpRequests = new AlertsHttpRequests();
            alertsParser = new AlertsParser();
        }

        /// <summary>
        /// Returns the parsed alert list when the request succeeds, null with the forwarded session
        /// flag when it fails, and null with both flags false after an exception.
        /// </summary>
        public LoaderResponse<AlertsService.AlertsHolder> LoadAlerts()
        {
            try
            {
                // Without the ALERTS feature the result is marked successful and carries a new
                // empty holder, so callers get an empty set instead of null and no server call is
                // made.
                if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ALERTS))
                {
                    return new LoaderResponse<AlertsService.AlertsHolder>(true, false, new AlertsService.AlertsHolder());
                }

                DataRequest dataRequest = new DataRequest();
                // Marks the expected successful result as an array; the write operations below
                // leave this setting at its default.
                dataRequest.SuccessResultType = DataRequestSuccessResultType.IS_ARRAY_RESPONSE;
                dataRequest.MethodName = httpRequests.LoadAlertsHttpRequest;
                dataRequest.Parameters.Add(AuthorizationSessionService.PARAMETER_AUTHORIZATION_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                JToken jToken = dataRequest.Perform();
                // On failure the payload is null, and IsSessionExpired is passed on so a caller
                // can tell an expired session apart from other errors.
                if (!dataRequest.IsSuccess)
                {
                    return new LoaderResponse<AlertsService.AlertsHolder>(false, dataRequest.IsSessionExpired, null);
                }

                // The token is parsed only after IsSuccess is confirmed; an exception thrown by
                // the parser is caught below and produces the generic failure.
                return new LoaderResponse<AlertsService.AlertsHolder>(true, false, alertsParser.ParseAlerts(jToken));
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            // Reached only when an exception was caught, because every path through the try block
            // returns.
            return new LoaderResponse<AlertsService.AlertsHolder>(false, false, null);
        }

        /// <summary>
        /// Same flow as LoadAlerts, with the history request name and ReadAlertsHistoryFromJson as
        /// the parser; the unauthorized case again yields an empty holder marked successful.
        /// </summary>
        public LoaderResponse<AlertsService.AlertsHistoryHolder> LoadAlertsHistory()
        {
            try
            {
                if (!Common.AuthorizationService.Instance.IsAuthorized(Common.FeatureType.ALERTS))
                {
                    return new LoaderResponse<AlertsService.AlertsHistoryHolder>(true, false, new AlertsService.AlertsHistoryHolder());
                }

                DataRequest dataRequest = new DataRequest();
                dataRequest.SuccessResultType = DataRequestSuccessResultType.IS_ARRAY_RESPONSE;
                dataRequest.MethodName = httpRequests.LoadAlertsHistoryHttpRequest;
                dataRequest.Parameters.Add(AuthorizationSessionService.PARAMETER_AUTHORIZATION_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                JToken jToken = dataRequest.Perform();
                if (!dataRequest.IsSuccess)
                {
                    return new LoaderResponse<AlertsService.AlertsHistoryHolder>(false, dataRequest.IsSessionExpired, null);
                }

                return new LoaderResponse<AlertsService.AlertsHistoryHolder>(true, false, alertsParser.ReadAlertsHistoryFromJson(jToken));
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<AlertsService.AlertsHistoryHolder>(false, false, null);
        }

        /// <summary>
        /// Serializes the alert, sends it as REQUEST_DATA and returns the string that
        /// ParseSaveAlertResponse extracts from the reply; no feature check is made before sending.
        /// </summary>
        public LoaderResponse<string> SaveAlert(TickerChartLive_Properties.clsAlertInfo alertInfo)
        {
            try
            {
                // Serialization happens before the request is built, so an exception here skips
                // the network call and ends in the catch block.
                string alertInfoAsJson = AlertsParser.GetAlertInfoAsJson(alertInfo);
                DataRequest dataRequest = new DataRequest();
                dataRequest.MethodName = httpRequests.SaveAlertHttpRequest;
                dataRequest.Parameters.Add(AuthorizationSessionService.PARAMETER_AUTHORIZATION_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add(OldServicesConstants.RequestParameter.REQUEST_DATA, alertInfoAsJson);
                JToken jToken = dataRequest.Perform();
                if (!dataRequest.IsSuccess)
                {
                    // This exception is only constructed for logging and is never thrown; its
                    // message embeds the exact JSON that was sent.
                    Exception ex = new Exception("Unable to save alert. CompiledValue = " + alertInfoAsJson + ".");
                    Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    return new LoaderResponse<string>(false, dataRequest.IsSessionExpired, null);
                }

                return new LoaderResponse<string>(true, false, alertsParser.ParseSaveAlertResponse(jToken));
            }
            catch (Exception ex2)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
            }

            return new LoaderResponse<string>(false, false, null);
        }

        /// <summary>
        /// The ID travels twice: as its own CRITERIA_ID parameter and inside the serialized alert info.
        /// </summary>
        public LoaderResponse<bool> UpdateAlert(TickerChartLive_Properties.clsAlertInfo alertInfo)
        {
            try
            {
                // The whole alert, including its ID, is serialized before the request is built, so
                // a serialization error prevents any network call.
                string alertInfoAsJson = AlertsParser.GetAlertInfoAsJson(alertInfo);
                DataRequest dataRequest = new DataRequest();
                dataRequest.MethodName = httpRequests.UpdateAlertHttpRequest;
                dataRequest.Parameters.Add(AuthorizationSessionService.PARAMETER_AUTHORIZATION_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add(OldServicesConstants.RequestParameter.CRITERIA_ID, alertInfo.ID);
                dataRequest.Parameters.Add(OldServicesConstants.RequestParameter.REQUEST_DATA, alertInfoAsJson);
                // The returned token is discarded; the outcome depends only on IsSuccess and
                // IsSessionExpired.
                dataRequest.Perform();
                if (!dataRequest.IsSuccess)
                {
                    Exception ex = new Exception("Unable to save alert. CompiledValue = " + alertInfoAsJson + ".");
                    Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                    // The payload is false whenever the request fails, and true only on the
                    // success path below.
                    return new LoaderResponse<bool>(false, dataRequest.IsSessionExpired, false);
                }

                return new LoaderResponse<bool>(true, false, true);
            }
            catch (Exception ex2)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex2);
            }

            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// Sends only the token and the given id as CRITERIA_ID; the id is passed through
        /// unchecked, and the reply body is ignored.
        /// </summary>
        public LoaderResponse<bool> PauseAlert(string id)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();
                dataRequest.MethodName = httpRequests.PauseAlertHttpRequest;
                dataRequest.Parameters.Add(AuthorizationSessionService.PARAMETER_AUTHORIZATION_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add(OldServicesConstants.RequestParameter.CRITERIA_ID, id);
                // Perform's return value is not used here; only the success and session flags feed
                // the response.
                dataRequest.Perform();
                if (!dataRequest.IsSuccess)
                {
                    return new LoaderResponse<bool>(false, dataRequest.IsSessionExpired, false);
                }

                return new LoaderResponse<bool>(true, false, true);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// Same request shape as PauseAlert, differing only in the request name taken from
        /// httpRequests.
        /// </summary>
        public LoaderResponse<bool> ResumeAlert(string id)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();
                dataRequest.MethodName = httpRequests.ResumeAlertHttpRequest;
                dataRequest.Parameters.Add(AuthorizationSessionService.PARAMETER_AUTHORIZATION_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add(OldServicesConstants.RequestParameter.CRITERIA_ID, id);
                dataRequest.Perform();
                if (!dataRequest.IsSuccess)
                {
                    return new LoaderResponse<bool>(false, dataRequest.IsSessionExpired, false);
                }

                return new LoaderResponse<bool>(true, false, true);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<bool>(false, false, true);
        }

        /// <summary>
        /// Same request shape as PauseAlert with the delete request name; the payload is true only
        /// when IsSuccess holds.
        /// </summary>
        public LoaderResponse<bool> DeleteAlert(string id)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();
                dataRequest.MethodName = httpRequests.DeleteAlertHttpRequest;
                dataRequest.Parameters.Add(AuthorizationSessionService.PARAMETER_AUTHORIZATION_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add(OldServicesConstants.RequestParameter.CRITERIA_ID, id);
                dataRequest.Perform();
                if (!dataRequest.IsSuccess)
                {
                    return new LoaderResponse<bool>(false, dataRequest.IsSessionExpired, false);
                }

                return new LoaderResponse<bool>(true, false, true);
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            // Exception path: both flags false and a false payload.
            return new LoaderResponse<bool>(false, false, false);
        }
    }
}
