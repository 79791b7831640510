/*
 * Runs free column requests for the current session and wraps each outcome in a LoaderResponse.
 * Each public method creates a DataRequest, assigns a method of FreeColumnsLoaderHttpRequests as
 * its MethodName and adds the session's authorization token and its own named parameters. It then
 * calls Perform and checks IsSuccess and IsSessionExpired. Save and update first reshape the
 * column's fields into a list of plain dictionaries so they serialize as a JSON array, and listing
 * hands the received JSON to FreeColumnsLoaderParser. Any exception is logged and turned into a
 * failure response whose session-expired flag is false.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.AppProperties.Constants.Base.Client;
using Common.ServerLogger;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.FreeColumns;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.Free_Columns
{
    public class FreeColumnsLoader
    {
        /// <summary>
        /// Supplies the HTTP calls that DataRequest runs; the parameter keys added below match the
        /// keys these methods read from their args.
        /// </summary>
        FreeColumnsLoaderHttpRequests freeColumnsLoaderHttpRequests;
        /// <summary>
        /// Turns the list reply into FreeColumnInfo objects.
        /// </summary>
        FreeColumnsLoaderParser freeColumnsLoaderParser;

        public FreeColumnsLoader()
        {
            freeColumnsLoaderHttpRequests = new FreeColumnsLoaderHttpRequests();
            freeColumnsLoaderParser = new FreeColumnsLoaderParser();
        }

        public LoaderResponse<string> SaveFreeColumn(FreeColumnInfo freeColumnInfo)
        {
            try
            {
                // The parameter names "Caption", "IsNumeric" and "Fields" must match the keys
                // SaveFreeColumnHttpRequest reads. If one is missing, its dictionary lookup throws
                // and the catch below returns a failure.
                DataRequest request = new DataRequest();
                request.MethodName = freeColumnsLoaderHttpRequests.SaveFreeColumnHttpRequest;
                request.Parameters.Add(OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);

                request.Parameters.Add("Caption", freeColumnInfo.Caption);
                request.Parameters.Add("IsNumeric", freeColumnInfo.IsNumeric);

                // Convert the fields into a valid json format, which is required by http request.

                request.Parameters.Add("Fields", MapFreeColumnIntoValidJsonFormat(freeColumnInfo.Fields));

                JToken resultedJson = request.Perform();

                // On failure the expired-session flag is passed on, so a caller can tell a lapsed
                // session from other errors.
                if (!request.IsSuccess)
                    return new LoaderResponse<string>(false, request.IsSessionExpired, null);

                // The new column's identifier comes from the "Id" property of the reply. A null
                // reply makes this indexer throw, which ends in the catch block.
                string indicatrId = ConversionUtils.ToString(resultedJson["Id"]);

                return new LoaderResponse<string>(true, false, indicatrId);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Reached only after an exception, so the session-expired flag is always false here.
            return new LoaderResponse<string>(false, false, null);
        }

        public LoaderResponse<bool> UpdateFreeColumn(FreeColumnInfo freeColumnInfo)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = freeColumnsLoaderHttpRequests.UpdateFreeColumnHttpRequest;
                request.Parameters.Add(OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);

                // Update needs the column's Id on top of the fields that save sends, and
                // UpdateFreeColumnHttpRequest reads it under the key "Id".
                request.Parameters.Add("Id", freeColumnInfo.Id);
                request.Parameters.Add("Caption", freeColumnInfo.Caption);
                request.Parameters.Add("IsNumeric", freeColumnInfo.IsNumeric);

                // Convert the fields into a valid json format, which is required by http request.

                request.Parameters.Add("Fields", MapFreeColumnIntoValidJsonFormat(freeColumnInfo.Fields));

                request.Perform();

                return request.IsSuccess
                    ? new LoaderResponse<bool>(true, false, true)
                    : new LoaderResponse<bool>(false, request.IsSessionExpired, false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<bool>(false, false, false);
        }

        public LoaderResponse<List<FreeColumnInfo>> GetFreeColumns()
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = freeColumnsLoaderHttpRequests.GetFreeColumnsHttpRequest;
                request.Parameters.Add(OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);

                JToken receivedData = request.Perform();

                // A reply that is not a JSON object becomes null through the as cast. The parser
                // then throws when it indexes that null, and the catch returns a failure.
                return request.IsSuccess
                    ? new LoaderResponse<List<FreeColumnInfo>>(true, false, freeColumnsLoaderParser.ParseFreeColumns(receivedData as JObject))
                    : new LoaderResponse<List<FreeColumnInfo>>(false, request.IsSessionExpired, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<List<FreeColumnInfo>>(false, false, null);
        }

        public LoaderResponse<bool> DeleteFreeColumn(string identifier)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = freeColumnsLoaderHttpRequests.DeleteFreeColumnHttpRequest;
                request.Parameters.Add(OldServicesConstants.RequestParameter.AUTHORIZATION_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);

                // The identifier is passed as given, and the HTTP call converts it to text and
                // posts it as the only body field.
                request.Parameters.Add("Id", identifier);

                request.Perform();

                return request.IsSuccess
                    ? new LoaderResponse<bool>(true, false, true)
                    : new LoaderResponse<bool>(false, request.IsSessionExpired, false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<bool>(false, false, false);
        }

        /// <summary>
        /// Flattens the field dictionary into a list, keeping each entry's own CompanyID and
        /// dropping the dictionary key. A field with CompanyID "A" and Value 5 becomes one
        /// dictionary holding "CompanyID" "A" and "Value" set to 5 converted to text, and it
        /// serializes as a one-element array of objects. An empty dictionary gives an empty list,
        /// while a null one throws and the calling method's catch turns that into a failure.
        /// </summary>
        private List<Dictionary<string, string>> MapFreeColumnIntoValidJsonFormat(Dictionary<string, FreeColumnFieldInfo> fields)
        {
            List<Dictionary<string, string>> freeColumnsMappedIntoValidJsonFormat = new List<Dictionary<string, string>>();

            foreach (FreeColumnFieldInfo freeColumnFieldInfo in fields.Values)
            {
                Dictionary<string, string> value = new Dictionary<string, string>();
                value.Add("CompanyID", freeColumnFieldInfo.CompanyID);
                value.Add("Value", ConversionUtils.ToString(freeColumnFieldInfo.Value));

                freeColumnsMappedIntoValidJsonFormat.Add(value);
            }

            return freeColumnsMappedIntoValidJsonFormat;
        }
    }
}
