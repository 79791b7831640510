/*
 * Sends custom indicator requests to the server and turns their results into LoaderResponse
 * values: format validation, upload, update, a separate Java-server update, listing, deletion on
 * two servers, and a failure-reason log. Each public method builds a fresh DataRequest, takes its
 * MethodName from the shared CustomIndicatorStrategyHttpRequests instance, and adds parameters.
 * All of them except the log method add the session token; the log method sends the user name
 * instead. It then calls Perform and inspects IsSessionExpired and IsSuccess before parsing the
 * result with the shared parser or building a response inline. Any exception is logged and falls
 * through to a failure response, so no method throws to its caller. The two fields are set once in
 * the constructor and only read afterwards, so the methods may be called in any order.
 */
using System;
using System.Collections.Generic;

using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartInd.FormulaCreator;
using Newtonsoft.Json.Linq;
using Common.ServerLogger;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Loaders.CustomIndicatorStrategy
{
    public class CustomIndicatorStrategyLoader
    {
        /// <summary>
        /// Turns raw JToken results into responses; only the validate, upload and list methods use
        /// it, and the others build their responses inline.
        /// </summary>
        private CustomIndicatorStrategyParser customIndicatorStrategyParser;
        /// <summary>
        /// Supplies the server method name for each request; each public method reads exactly one
        /// of its properties.
        /// </summary>
        private CustomIndicatorStrategyHttpRequests customIndicatorStrategyHttpRequests;

        public CustomIndicatorStrategyLoader()
        {
            this.customIndicatorStrategyParser = new CustomIndicatorStrategyParser();
            this.customIndicatorStrategyHttpRequests = new CustomIndicatorStrategyHttpRequests();
        }

        /// <summary>
        /// Success is true only when the parser reports Types.VALID. An expired session gives
        /// INVALID with SESSION_EXPIRED, and any exception gives INVALID with INTERNET_CONNECTION.
        /// </summary>
        public LoaderResponse<CustomIndicatorStrategyResponse> ValidateZenraNixServerFormat(string formulaServerFormat, string paramsInServerFormat)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();

                // Only this request sets a success result type; the other methods leave
                // DataRequest's default in place.
                dataRequest.SuccessResultType = DataRequestSuccessResultType.IS_VALID_TRUE_FALSE;
                dataRequest.MethodName = this.customIndicatorStrategyHttpRequests.ValidateZenraNixServerFormatHttpRequest;
                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("formulaServerFormat", formulaServerFormat);
                dataRequest.Parameters.Add("paramsInServerFormat", paramsInServerFormat);

                // IsSessionExpired and IsSuccess are read only after Perform returns, because they
                // describe this call.
                JToken result = dataRequest.Perform();

                // Expiry is checked before parsing, so an expired session is reported as
                // SESSION_EXPIRED whatever the parser would make of the result.
                if (dataRequest.IsSessionExpired)
                {
                    return new LoaderResponse<CustomIndicatorStrategyResponse>(false, true, new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.SESSION_EXPIRED));
                }

                // The parser receives the raw result, the success flag and both inputs, and
                // decides the response type itself; this method only maps Types.VALID onto the
                // success flag.
                CustomIndicatorStrategyResponse response = this.customIndicatorStrategyParser.ParseValidateZenraNixServerFormatResponse(result, dataRequest.IsSuccess, formulaServerFormat, paramsInServerFormat);

                return new LoaderResponse<CustomIndicatorStrategyResponse>(response.Type == CustomIndicatorStrategyResponse.Types.VALID, dataRequest.IsSessionExpired, response);                
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }

            // Reached only after an exception, since every path inside the try returns; every
            // exception type is reported as INTERNET_CONNECTION.
            return new LoaderResponse<CustomIndicatorStrategyResponse>(false, false, new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.INTERNET_CONNECTION));
        }

        /// <summary>
        /// The upload takes its formula text and parameters from formulaInfo and its title and mID
        /// from zenraNixFormula, so a null in either object throws, is logged, and ends in the
        /// failure response below.
        /// </summary>
        public LoaderResponse<CustomIndicatorStrategyResponse> UploadZenraNixIndicatorToServer(ZenraNixFormula zenraNixFormula, ConvertedFormulaInfo formulaInfo)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();

                dataRequest.MethodName = this.customIndicatorStrategyHttpRequests.UploadZenraNixIndicatorToServerHttpRequest;
                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("webFormula", formulaInfo.Formula);
                dataRequest.Parameters.Add("title", zenraNixFormula.Name);
                dataRequest.Parameters.Add("mID", zenraNixFormula.ClassName);
                dataRequest.Parameters.Add("parameters", formulaInfo.FormulaParams);

                JToken result = dataRequest.Perform();

                if (dataRequest.IsSessionExpired)
                {
                    return new LoaderResponse<CustomIndicatorStrategyResponse>(false, true, new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.SESSION_EXPIRED));
                }

                // The parser gets both input objects, so the response it builds can carry details
                // of the formula that was uploaded.
                CustomIndicatorStrategyResponse response = this.customIndicatorStrategyParser.ParseUploadZenraNixIndicatorToServerResponse(result, dataRequest.IsSuccess, zenraNixFormula, formulaInfo);

                // The second flag is false because the expired-session case has already returned
                // above.
                return new LoaderResponse<CustomIndicatorStrategyResponse>(response.Type == CustomIndicatorStrategyResponse.Types.VALID, false, response);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }

            // Reached only after an exception. Unlike the other methods, this failure response is
            // built by the parser from the same two inputs rather than constructed inline.
            CustomIndicatorStrategyResponse response2 = this.customIndicatorStrategyParser.BuildUploadZenraNixIndicatorToServerInvalidResponse(zenraNixFormula, formulaInfo);

            return new LoaderResponse<CustomIndicatorStrategyResponse>(false, false, response2);
        }

        /// <summary>
        /// Sends the same fields as the upload plus the server id, but does not use the parser. It
        /// succeeds only when Perform returns a non-null result and IsSuccess is true.
        /// </summary>
        public LoaderResponse<CustomIndicatorStrategyResponse> UpdateZenraNixIndicator(ZenraNixFormula zenraNixFormula, ConvertedFormulaInfo formulaInfo, string serverUniqueID)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();

                dataRequest.MethodName = this.customIndicatorStrategyHttpRequests.UpdateZenraNixIndicatorToServerHttpRequest;
                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("webFormula", formulaInfo.Formula);
                dataRequest.Parameters.Add("title", zenraNixFormula.Name);
                dataRequest.Parameters.Add("mID", zenraNixFormula.ClassName);
                dataRequest.Parameters.Add("parameters", formulaInfo.FormulaParams);
                // The id is lower-cased before sending, as in the Java update and both delete
                // calls; a null serverUniqueID throws here and ends as UPDATE_FAILED.
                dataRequest.Parameters.Add("id", serverUniqueID.ToLower());

                JToken result = dataRequest.Perform();

                if (dataRequest.IsSessionExpired)
                {
                    CustomIndicatorStrategyResponse responseInvalid = new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.VALID, CustomIndicatorStrategyResponse.InvalidCodes.SESSION_EXPIRED);

                    // The second flag set to true tells the caller the session expired; the first
                    // flag stays false.
                    return new LoaderResponse<CustomIndicatorStrategyResponse>(false, true, responseInvalid);
                }

                // A null result or a false IsSuccess leaves the try without returning and reaches
                // the UPDATE_FAILED response below.
                if (result != null && dataRequest.IsSuccess)
                {
                    CustomIndicatorStrategyResponse response = new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.VALID, CustomIndicatorStrategyResponse.InvalidCodes.NONE);

                    return new LoaderResponse<CustomIndicatorStrategyResponse>(true, false, response);
                }                
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }

            //base error
            CustomIndicatorStrategyResponse response2 = new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.UPDATE_FAILED);

            return new LoaderResponse<CustomIndicatorStrategyResponse>(false, false, response2);
        }

        /// <summary>
        /// Sends only the token and the lower-cased id, under the name currentIndicatorMID. The
        /// response follows UpdateZenraNixIndicator's pattern but uses a different failure code.
        /// </summary>
        public LoaderResponse<CustomIndicatorStrategyResponse> UpdateZenraNixIndicatorJava(string formulaServerId)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();

                dataRequest.MethodName = this.customIndicatorStrategyHttpRequests.UpdateZenraNixIndicatorJavaHttpRequest;
                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("currentIndicatorMID", formulaServerId.ToLower());

                JToken result = dataRequest.Perform();

                if (dataRequest.IsSessionExpired)
                {
                    CustomIndicatorStrategyResponse responseInvalid = new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.VALID, CustomIndicatorStrategyResponse.InvalidCodes.SESSION_EXPIRED);

                    return new LoaderResponse<CustomIndicatorStrategyResponse>(false, true, responseInvalid);
                }

                // As in UpdateZenraNixIndicator, both a non-null result and IsSuccess are
                // required; otherwise control falls to the failure response below.
                if (result != null && dataRequest.IsSuccess)
                {
                    CustomIndicatorStrategyResponse response = new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.VALID, CustomIndicatorStrategyResponse.InvalidCodes.NONE);

                    return new LoaderResponse<CustomIndicatorStrategyResponse>(true, false, response);
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }

            // Reached when the request fails or throws. The code UPDATE_JAVA_SERVER_FAILED keeps
            // this case distinct from a failure in UpdateZenraNixIndicator.
            CustomIndicatorStrategyResponse response2 = new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.UPDATE_JAVA_SERVER_FAILED);

            return new LoaderResponse<CustomIndicatorStrategyResponse>(false, false, response2);
        }

        /// <summary>
        /// On success the payload is the parsed dictionary; on any failure it is null, so callers
        /// must check the success flag before using the payload.
        /// </summary>
        public LoaderResponse<Dictionary<string, CustomIndicatorStrategyInfo>> GetAllCustomIndicatorsFromServer()
        {
            try
            {
                DataRequest dataRequest = new DataRequest();

                dataRequest.MethodName = this.customIndicatorStrategyHttpRequests.GetAllCustomIndicatorsFromServerHttpRequest;
                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);

                JToken result = dataRequest.Perform();

                // Unlike the update methods, success is tested first and IsSessionExpired is
                // passed through as the second flag, so an expired session and an ordinary failure
                // share one return.
                if (!dataRequest.IsSuccess)
                {                    
                    return new LoaderResponse<Dictionary<string, CustomIndicatorStrategyInfo>>(false, dataRequest.IsSessionExpired, null);
                }

                // The result is not null-checked here; the parser receives whatever Perform
                // returned once IsSuccess is true.
                Dictionary<string, CustomIndicatorStrategyInfo> response = this.customIndicatorStrategyParser.ParseGetAllCustomIndicatorsFromServer(result);

                return new LoaderResponse<Dictionary<string, CustomIndicatorStrategyInfo>>(true, false, response);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }

            // Reached only after an exception, since both paths inside the try return.
            return new LoaderResponse<Dictionary<string, CustomIndicatorStrategyInfo>>(false, false, null);
        }

        /// <summary>
        /// Deletes the formula on the charting server. The compute-server copy is handled
        /// separately by DeleteZenraNixIndicatorJava.
        /// </summary>
        public LoaderResponse<bool> DeleteZenraNixIndicator(string formulaServerId)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();

                dataRequest.MethodName = this.customIndicatorStrategyHttpRequests.DeleteZenraNixIndicatorHttpRequest;
                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("id", formulaServerId.ToLower());

                JToken result = dataRequest.Perform();

                // Success is tested before the result, with session expiry passed through,
                // following the same pattern as the listing method.
                if (!dataRequest.IsSuccess)
                {
                    return new LoaderResponse<bool>(false, dataRequest.IsSessionExpired, false);
                }

                // A successful request that returns a null result falls through to the final false
                // response.
                if (result != null)
                {
                    return new LoaderResponse<bool>(true, false, true);
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }

            // Shared by the exception path and the null-result path; neither of them marks the
            // session as expired.
            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// Deletes on the server reached through DeleteZenraNixIndicatorJavaHttpRequest, sending
        /// the id as mID. It checks expiry before success, the order the update methods use.
        /// </summary>
        public LoaderResponse<bool> DeleteZenraNixIndicatorJava(string formulaServerId)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();

                dataRequest.MethodName = this.customIndicatorStrategyHttpRequests.DeleteZenraNixIndicatorJavaHttpRequest;
                dataRequest.Parameters.Add("token", AuthorizationSessionService.Instance.AuthorizationToken);
                dataRequest.Parameters.Add("mID", formulaServerId.ToLower());

                JToken result = dataRequest.Perform();

                if (dataRequest.IsSessionExpired)
                {                    
                    return new LoaderResponse<bool>(false, true, false);
                }

                // Both a non-null result and IsSuccess are required; any other outcome falls to
                // the final false response.
                if (result != null && dataRequest.IsSuccess)
                {                    
                    return new LoaderResponse<bool>(true, false, true);
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }

            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// Sends the failure reason with the user name from application settings instead of the
        /// session token. Success requires IsSuccess and a non-null result.
        /// </summary>
        public LoaderResponse<bool> SendCustomIndicatorUploadOrUpdateFailReasonLogToServer(string reason)
        {
            try
            {
                DataRequest dataRequest = new DataRequest();

                dataRequest.MethodName = this.customIndicatorStrategyHttpRequests.SendCustomIndicatorUploadOrUpdateFailReasonLogToServerHttpRequest;
                // The user name is read through a chain of properties; a null anywhere along it
                // throws, is logged, and the method returns false.
                dataRequest.Parameters.Add("username", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName);
                dataRequest.Parameters.Add("reason", reason);

                JToken result = dataRequest.Perform();

                if (!dataRequest.IsSuccess)
                {
                    return new LoaderResponse<bool>(false, dataRequest.IsSessionExpired, false);
                }

                if (result != null)
                {
                    return new LoaderResponse<bool>(true, false, true);
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }

            return new LoaderResponse<bool>(false, false, false);
        }
    }
}
