using System;
using Common;
using ServerLogger = Common.ServerLogger;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.DataStreaming;
using Newtonsoft.Json.Linq;
using TickerChartLive.Services.Filter;

namespace TickerChartLive.Loaders.Filter
{
    /// <summary>
    /// This class is responsible for making the loading operation for the Filters
    /// </summary>
    public class FilterLoader
    {
        private FilterParser parser;
        private FilterHttpRequests httpRequests;
        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        public FilterLoader()
        {
            parser = new FilterParser();
            httpRequests = new FilterHttpRequests();
        }
        #region User Uploaded Filter
        #region Get User Uploaded Filters
        /// <summary>
        /// Gets the user uploaded filters
        /// </summary>
        /// <returns>The Loader Response</returns>
        public LoaderResponse<Dictionary<string, UploadedFilterInfo>> GetUserUploadedFilters()
        {
            try
            {
                DataRequest request = new DataRequest();
                // Success is judged by the response being an array, not by a success flag.
                request.SuccessResultType = DataRequestSuccessResultType.IS_ARRAY_RESPONSE;
                request.MethodName = httpRequests.GetUserUploadedFiltersHttpRequest;
                request.Parameters.Add(GlobalConstants.SYDETIA_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                JToken jsonResult = request.Perform();
                if (!request.IsSuccess)
                    // It return le fail
                    return new LoaderResponse<Dictionary<string, UploadedFilterInfo>>(false, request.IsSessionExpired, null);

                // And Se Success!
                return new LoaderResponse<Dictionary<string, UploadedFilterInfo>>(true, false, parser.ParseGetUserUploadedFiltersResponse(jsonResult));
            }
            catch (Exception e)
            {
                // An exception gives a failed response with no expiry flag and no data.
                ServerLogger.ServerLogger.Instance.LogError(e);
            }
            // And Le Fail!
            return new LoaderResponse<Dictionary<string, UploadedFilterInfo>>(false, false, null);
        }
        #endregion

        #region Upload User Filter
        /// <summary>
        /// Uploads a user filter
        /// </summary>
        /// <param name="identifier">The Identifier</param>
        /// <param name="title">The title</param>
        /// <param name="equation">The equation</param>
        /// <param name="sortingColumn">The Sorting Column</param>
        /// <param name="sortingEquation">The Sorting Equation</param>
        /// <param name="sortingColumnID">The Sorting Column ID</param>
        /// <returns>The Loader Response</returns>
        public LoaderResponse<bool> UploadUserFilter(string identifier, string title, string equation, string sortingColumn, string sortingEquation, string sortingColumnID)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = httpRequests.UploadUserFilterHttpRequest;
                request.Parameters.Add(GlobalConstants.SYDETIA_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                // Parameter keys must match those read in FilterHttpRequests; the sort keys are
                // renamed there.
                request.Parameters.Add("id", identifier);
                request.Parameters.Add("title", title);
                request.Parameters.Add("equation", equation);
                request.Parameters.Add("sortColumn", sortingColumn);
                request.Parameters.Add("sortEquation", sortingEquation);
                request.Parameters.Add("sortColumnID", sortingColumnID);
                // The response body is ignored, and success depends only on the request status.
                request.Perform();
                if (!request.IsSuccess)
                    return new LoaderResponse<bool>(false, request.IsSessionExpired, false);

                // And Se Success!
                return new LoaderResponse<bool>(true, false, true);
            }
            catch (Exception e)
            {
                ServerLogger.ServerLogger.Instance.LogError(e);
            }
            // And Le Fail!
            return new LoaderResponse<bool>(false, false, false);
        }
        #endregion

        #region Delete User Filter
        /// <summary>
        /// Deletes a user filter
        /// </summary>
        /// <param name="id">The User Filter Identifier</param>
        /// <returns>The Loader Response</returns>
        public LoaderResponse<bool> DeleteUserFilter(string id)
        {
            try
            {
                DataRequest request = new DataRequest();
                request.MethodName = httpRequests.DeleteUserFilterHttpRequest;
                request.Parameters.Add(GlobalConstants.SYDETIA_TOKEN, AuthorizationSessionService.Instance.AuthorizationToken);
                request.Parameters.Add("id", id);
                request.Perform();
                // The success flag is also used as the value, so the value equals IsSuccess.
                return new LoaderResponse<bool>(request.IsSuccess, request.IsSessionExpired, request.IsSuccess);
            }
            catch (Exception e)
            {
                // An exception is logged and reported as a failed delete.
                ServerLogger.ServerLogger.Instance.LogError(e);
            }
            // And Le Fail!
            return new LoaderResponse<bool>(false, false, false);
        }
        #endregion
        #endregion

    }
}
