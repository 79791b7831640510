/*
 * Sends the HTTP calls that list, upload and delete a user's uploaded filters, and turns each
 * response body into JSON. The loader hands these methods to a DataRequest as its MethodName, and
 * fills the args dictionary with the authorization token and any filter values. Each method builds
 * its own HttpDataRequest, so no state is shared between calls.
 */
using System;
using Common;
using System.Collections.Generic;
using System.Net;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.DataStreaming;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.Filter
{
    /// <summary>
    /// This class is responsible for the HTTP Requests Communications with the Server
    /// </summary>
    public class FilterHttpRequests
    {
        #region User Uploaded Filter
        #region Get User Uploaded Filters
        /// <summary>
        /// Get the user uploaded filters
        /// </summary>
        /// <param name="args">The URL Parameters</param>
        /// <returns>The result (JSON Object)</returns>
        public JToken GetUserUploadedFiltersHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.UserFiltersURL;
            request.NeedApplicationToBeConnected = false;
            // The args indexer throws KeyNotFoundException if the caller did not add the token
            // key; the same holds for every other key read from args here.
            request.Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]);
            // Send returns the raw response text, which ToJson parses; this is a plain request to
            // the filters URL with no body.
            string result = request.Send();
            return ToJson(result);
        }
        #endregion

        #region Upload User Filter
        /// <summary>
        /// Uploads a user filter
        /// </summary>
        /// <param name="args">The URL Parameters</param>
        /// <returns>The result (JSON Object)</returns>
        public JToken UploadUserFilterHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.UserFiltersURL;
            request.RequestMethod = RequestMethod.POST;
            request.ContentType = RequestContentType.JSON;
            request.NeedApplicationToBeConnected = false;
            request.Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]);
            // The args keys differ from the JSON field names: "sortColumn", "sortEquation" and
            // "sortColumnID" go out as "sortingColumn", "sortingEquation" and "sortingColumnID".
            // Every value is first converted to a string.
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("id", ConversionUtils.ToString(args["id"]));
            data.Add("title", ConversionUtils.ToString(args["title"]));
            data.Add("equation", ConversionUtils.ToString(args["equation"]));
            data.Add("sortingColumn", ConversionUtils.ToString(args["sortColumn"]));
            data.Add("sortingEquation", ConversionUtils.ToString(args["sortEquation"]));
            data.Add("sortingColumnID", ConversionUtils.ToString(args["sortColumnID"]));
            request.PostData = JsonConvert.SerializeObject(data, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
            string result = request.Send();
            return ToJson(result);
        }
        #endregion

        #region Delete User Filter
        /// <summary>
        /// Deletes a user filter
        /// </summary>
        /// <param name="args">The URL Parameters</param>
        /// <returns>The result (JSON Object)</returns>
        public JToken DeleteUserFilterHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            // The filter id goes into the URL through the configured format template, so this POST
            // carries no PostData.
            request.BaseURL = string.Format(AppConfiguration.GetInstance.Links.UserFilterDeleteURL, ConversionUtils.ToString(args["id"]));
            request.RequestMethod = RequestMethod.POST;
            request.ContentType = RequestContentType.JSON;
            request.NeedApplicationToBeConnected = false;
            request.Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]);
            string result = request.Send();
            return ToJson(result);
        }
        #endregion
        #endregion

        /// <summary>
        /// Converts a String to a JSON Variable
        /// </summary>
        /// <param name="data">The String</param>
        /// <returns>The JSON Variable</returns>
        private JToken ToJson(string data)
        {
            // A null or empty response gives null rather than a parse error, so callers must
            // handle a null token.
            JToken jsonVariable = null;
            if (!string.IsNullOrEmpty(data))
            {
                // Non-empty text that is not valid JSON makes Parse throw a JsonReaderException,
                // which reaches the caller.
                jsonVariable = JToken.Parse(data);
            }
            return jsonVariable;
        }
    }
}
