/*
 * Builds a multipart POST that uploads a strategy file, sends it, and parses the reply body into
 * JSON. The caller's dictionary must hold the keys Authorization, HashCode, ReceiverEmail and
 * FilePath. If any of them is missing, the indexer throws KeyNotFoundException before anything is
 * sent. The hash code is passed on unchanged.
 */
using System.Collections.Generic;

using Newtonsoft.Json.Linq;

using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.AuthorizationSession;
using Common;

namespace TickerChartLive.Loaders.BackTestingImportExportStrategies
{
    /// <summary>
    /// Represents the Http requests for the "BackTesting Import/Export Strategies" feature
    /// </summary>
    public class BackTestingImportExportStrategiesHttpRequests
    {
        public JToken UploadSecuredTradingStrategyFileHttpRequest(Dictionary<string,object> args)
        {
            HttpDataRequest HttpDataRequest = new HttpDataRequest();
            HttpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_UploadSecuredTradingStrategyFile;
            HttpDataRequest.ContentType = RequestContentType.MULTI_PART;
            HttpDataRequest.RequestMethod = RequestMethod.POST;
            HttpDataRequest.Authorization = ConversionUtils.ToString(args["Authorization"]);

            HttpDataRequest.MultiPartParameters = new MultiPartParameters();
            HttpDataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String
            {
                Name = "HashCode",
                Value = ConversionUtils.ToString(args["HashCode"])
            });

            HttpDataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String
            {
                Name = "ReceiverEmail",
                Value = ConversionUtils.ToString(args["ReceiverEmail"])
            });

            // The file part names its file by the FilePath value. It is sent under the field name
            // uploadedFile with a fixed custom content type rather than a standard MIME type.
            HttpDataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_File
            {
                Name = "uploadedFile",
                FilePath = ConversionUtils.ToString(args["FilePath"]),
                ContentType = "RENNOVIAXmlBackTestingStrategy"
            });


            string responseContent = HttpDataRequest.Send();
            return ToJson(responseContent);
        }

        /// <summary>
        /// A null or empty body returns null without parsing. A non-empty body that is not valid
        /// JSON makes JToken.Parse throw.
        /// </summary>
        private JToken ToJson(string data)
        {
            JToken Result = null;
            if (!string.IsNullOrEmpty(data))
            {
                Result = JToken.Parse(data);
            }

            return Result;
        }
    }
}
