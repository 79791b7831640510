using Common;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Services.DataStreaming;
using Newtonsoft.Json.Linq;
using TickerChartLive.Services.Filter;

namespace TickerChartLive.Loaders.Filter
{
    /// <summary>
    /// This class is responsible for parsing the response from the Filter HTTP Requests
    /// </summary>
    public class FilterParser
    {
        /// <summary>
        /// Parses the response from the GetUserUploadedFilters
        /// </summary>
        /// <param name="jsonData">The Input of the Response from the Server (JSON Data)</param>
        /// <returns>The user uploaded filters</returns>
        public Dictionary<string, UploadedFilterInfo> ParseGetUserUploadedFiltersResponse(JToken jsonData)
        {
            Dictionary<string, UploadedFilterInfo> result = new Dictionary<string, UploadedFilterInfo>();

            // The `as` cast gives null for anything but an array, and items.Count then throws.
            JArray items = jsonData as JArray;
            for(int i = 0; i < items.Count; i++)
            {
                // Missing fields go through ConversionUtils.ToString instead of being
                // dereferenced.
                string id = ConversionUtils.ToString(items[i]["id"]);
                string title = ConversionUtils.ToString(items[i]["title"]);
                // The sorting equation of a plain column is its key, which the filter dialog
                // selects the sorting column by.
                string sortingEquation = ConversionUtils.ToString(items[i]["sortingEquation"]);
                // Filters are keyed by id, so a repeated id keeps the last item; the answer
                // carries no upload date (an upload made here stamps its own).
                result[id] = new UploadedFilterInfo(id, title, sortingEquation, "");
             }
            return result;
        }
    }
}
