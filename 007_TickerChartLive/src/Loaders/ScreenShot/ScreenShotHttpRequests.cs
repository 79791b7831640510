/*
 * Builds a multipart POST to the configured screenshot address, sends it with the caller's
 * authorization token and returns the reply parsed as JSON, or null when the reply body is empty.
 */
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.ScreenShot
{
    public class ScreenShotHttpRequests
    {
        /// <summary>
        /// Upload Screenshotted Image
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public JToken UploadScreenShotImage(Dictionary<string, object> args)
        {
            HttpDataRequest loHttpDataRequest = new HttpDataRequest();

            loHttpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.ScreenShotBasicURL;
            loHttpDataRequest.ContentType = RequestContentType.MULTI_PART;
            loHttpDataRequest.RequestMethod = RequestMethod.POST;
            loHttpDataRequest.Authorization = ConversionUtils.ToString(args["AuthorizationToken"]);

            loHttpDataRequest.MultiPartParameters = new MultiPartParameters();
            // Each args key read here must be present, since the Dictionary indexer throws
            // KeyNotFoundException for a missing key; the "file" part carries the FilePath value
            // as plain text, while the "imageserver" part is the file at ImagePath, labelled
            // image/png.
            loHttpDataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "file", Value = ConversionUtils.ToString(args["FilePath"]) });
            loHttpDataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_File() { Name = "imageserver", FilePath = ConversionUtils.ToString(args["ImagePath"]), ContentType = "image/png" });


            // send request
            string loResponseText = loHttpDataRequest.Send();

            return ToJson(loResponseText);
        }


        /// <summary>
        /// convert data to JToken
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private JToken ToJson(string data)
        {
            JToken loJson = null;

            // A null or empty reply gives null instead of a parse; non-empty text that is not
            // valid JSON makes JToken.Parse throw.
            if (!string.IsNullOrEmpty(data))
            {
                loJson = JToken.Parse(data);
            }

            return loJson;
        }
    }
}
