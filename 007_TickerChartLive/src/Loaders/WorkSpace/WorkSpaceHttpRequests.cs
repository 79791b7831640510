/*
 * Builds two multipart POST requests for uploading workspace files, each sending an authorization
 * token and a signature string alongside the file. The secured upload also sends a receiver email
 * and a request name. The silent upload sends only the signature and the file. Both send
 * synchronously and parse the reply like the other loaders' request classes.
 */
using Common;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.AuthorizationSession;

namespace TickerChartLive.Loaders.WorkSpace
{
    public class WorkSpaceHttpRequests
    {
        public JToken UploadSecuredWorkSpaceFileHttpRequest(Dictionary<string, object> args)
        {
            var request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_UploadSecuredMarketWatchPage;
            request.ContentType = RequestContentType.MULTI_PART;
            request.RequestMethod = RequestMethod.POST;
            request.Authorization = ConversionUtils.ToString(args[Constants.AUTHORIZATION_KEY]);
            request.MultiPartParameters = new MultiPartParameters();
            // Parts are added in this order: signature, receiver email, request name, and finally
            // the file.
            request.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = Constants.USER_SIGNATURE_KEY, Value = ConversionUtils.ToString(args[Constants.USER_SIGNATURE_KEY]) });
            request.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = Constants.RECEIVER_EMAIL_KEY, Value = ConversionUtils.ToString(args[Constants.RECEIVER_EMAIL_KEY]) });
            request.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = Constants.REQUEST_NAME_KEY, Value = ConversionUtils.ToString(args[Constants.REQUEST_NAME_KEY]) });
            // The file part's content comes from the path stored under FILE_PATH_KEY. It is sent
            // as an octet stream under WORKSPACE_FILE_KEY, while the display name travels
            // separately in REQUEST_NAME_KEY.
            request.MultiPartParameters.LstParamter.Add(new MultiPartParamters_File() { Name = Constants.WORKSPACE_FILE_KEY, FilePath = ConversionUtils.ToString(args[Constants.FILE_PATH_KEY]), ContentType = Constants.CONTENT_TYPE_OCTET_STREAM });
            string data = request.Send();
            return ToJson(data);
        }

        public JToken UploadWorkSpaceSilentlyHttpRequest(Dictionary<string, object> args)
        {
            var request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_UploadWorkSpaceSilently;
            request.ContentType = RequestContentType.MULTI_PART;
            request.RequestMethod = RequestMethod.POST;
            request.Authorization = ConversionUtils.ToString(args[Constants.AUTHORIZATION_KEY]);
            request.MultiPartParameters = new MultiPartParameters();
            request.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = Constants.USER_SIGNATURE_KEY, Value = ConversionUtils.ToString(args[Constants.USER_SIGNATURE_KEY]) });
            // The file path for this part is taken from the REQUEST_NAME_KEY argument, which
            // WorkSpaceLoader.UploadWorkSpaceSilently fills with its fileName. No separate name
            // part is sent.
            request.MultiPartParameters.LstParamter.Add(new MultiPartParamters_File() { Name = Constants.WORKSPACE_FILE_KEY, FilePath = ConversionUtils.ToString(args[Constants.REQUEST_NAME_KEY]), ContentType = Constants.CONTENT_TYPE_OCTET_STREAM });
            string data = request.Send();
            return ToJson(data);
        }

        /// <summary>
        /// Returns null for an empty reply. Otherwise the reply is parsed as JSON, and parsing
        /// throws on malformed text.
        /// </summary>
        private JToken ToJson(string data)
        {
            JToken token = null;
            if (!string.IsNullOrEmpty(data))
            {
                token = JToken.Parse(data);
            }
            return token;
        }

    }
}
