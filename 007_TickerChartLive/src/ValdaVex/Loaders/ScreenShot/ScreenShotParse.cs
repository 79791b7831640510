using Common;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TickerChartLive.Loaders.ScreenShot
{
    /// <summary>
    /// This class is responsible for parsing the response from the Screen Shot HTTP Requests
    /// </summary>
    public class ScreenShotParse
    {
        /// <summary>
        /// Parses the response from the UploadScreenShotImage HTTP Request
        /// </summary>
        /// <param name="jsonData">The Input of the Response from the Server (JSON Data)</param>
        /// <returns>The uploaded file URI</returns>
        public string ParseUploadScreenShotImageResponse(JToken jsonData)
        {
            // A missing "fileUrl" key gives a null token, which goes through
            // ConversionUtils.ToString rather than being dereferenced here.
            return ConversionUtils.ToString(jsonData["fileUrl"]);
        }        
    }
}
