/*
 * Calls the cloud workspace service over HTTP to list, download, upload, re-upload, edit and
 * delete workspaces, to read and save author portfolios, and to read and change who can use a
 * workspace. Each public method reads its inputs from a string-keyed args dictionary and builds a
 * new HttpDataRequest. Apart from DownloadWorkSpaceHttpRequest, whose caller passes the whole URL,
 * the address is the AppConfiguration base link plus a path. The "token" value goes into
 * Authorization, the method waits for the String that Send returns, and that body goes through
 * ToJson. Nothing is kept between calls, so the methods can be called in any order.
 */
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.CloudWorkSpaces;

namespace TickerChartLive.Loaders.CloudWorkSpace
{
    /// <summary>
    /// Has no fields, so one instance can serve every request; all per-call state lives in the
    /// local HttpDataRequest. A key missing from args throws KeyNotFoundException, and a value of
    /// the wrong type throws InvalidCastException at the casts.
    /// </summary>
    public class CloudWorkSpaceHttpRequests
    {
        /// <summary>
        /// Lists the caller's published workspaces, newest upload first. Only the "token"
        /// key is read from args; a missing key throws KeyNotFoundException from the dictionary
        /// indexer.
        /// </summary>
        public JToken RefreshCloudWorkSpacesListHttpRequest(Dictionary<string, object> args)
        {
            String Authorization = ConversionUtils.ToString(args["token"]);
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + "workspaces?status=published&sortby=uploadDate&orderBy=Desc";
            DataRequest.Authorization = Authorization;
            String Response = DataRequest.Send();

            return ToJson(Response);
        }

        /// <summary>
        /// Lists the workspaces shared with the caller from the "subscribed" path, newest upload
        /// first, with no status filter. Like the published list, it sends without checking
        /// connectivity first, and only "token" is read from args.
        /// </summary>
        public JToken RefreshSharedWithMeCloudWorkSpacesListHttpRequest(Dictionary<string, object> args)
        {
            String Authorization = ConversionUtils.ToString(args["token"]);
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + "subscribed?sortby=uploadDate&orderBy=Desc";
            DataRequest.Authorization = Authorization;
            String Response = DataRequest.Send();

            return ToJson(Response);
        }

        /// <summary>
        /// Saves a workspace file to args["FilePath"] from the full address in args["URL"], which
        /// is used as is rather than joined to the base link. It returns null both when offline and
        /// when Download returns false, so a caller cannot tell the two apart.
        /// </summary>
        public JToken DownloadWorkSpaceHttpRequest(Dictionary<string, object> args)
        {
            // The connectivity check comes before any request is built, so when offline nothing is
            // sent and no file is touched.
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.BaseURL = ConversionUtils.ToString(args["URL"]);
            DataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            // A null value here casts to null without error; a missing key or a value of another
            // type throws before anything is sent.
            DataRequest.CancellationTokenSource = (CancellationTokenSource)args["CancellationTokenSource"];
            String FilePath = ConversionUtils.ToString(args["FilePath"]);
            if (DataRequest.Download(FilePath))
            {
                // The file has already been written to FilePath by Download, so there is no server
                // body to parse: the success is told as DataRequest reads it ("success": true).
                return ToJson("{\"success\":true}");
            }
            return null;
        }

        /// <summary>
        /// Replaces the file of an existing workspace, chosen by args["Id"], with a multipart POST
        /// to workspaces/update. The file, the optional preview image and the upload time travel as
        /// separate form parts.
        /// </summary>
        public JToken ReUploadWorkSpaceHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.RequestMethod = RequestMethod.POST;
            DataRequest.ContentType = RequestContentType.MULTI_PART;
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + "workspaces/update";
            DataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            DataRequest.CancellationTokenSource = (CancellationTokenSource)args["CancellationTokenSource"];
            DataRequest.MultiPartParameters = new MultiPartParameters();
            DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "Id", Value = ConversionUtils.ToString(args["Id"]) });
            // The unboxing cast needs a boxed DateTime, and a null value throws
            // NullReferenceException. HH is the 24-hour clock, so 2:05:09 PM is written 14:05:09.
            // The format adds no offset or zone.
            DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "UploadDateTime", Value = ConversionUtils.ToString((DateTime)args["UploadDateTime"], "yyyy-MM-dd HH:mm:ss") });
            // Unlike the image below, the workspace file path is not checked here before it is
            // added.
            DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_File() { Name = "WorkSpaceFile", FilePath = ConversionUtils.ToString(args["WorkSpaceFilePath"]), ContentType = "application/octet-stream" });

            // The "WorkSpaceImagePath" key must be present, but its value may be null or empty:
            // File.Exists returns false for both, so the image part is simply left out.
            String WorkSpaceImagePath = ConversionUtils.ToString(args["WorkSpaceImagePath"]);
            if (System.IO.File.Exists(WorkSpaceImagePath))
            {
                // The extension key is only read inside this branch, so it may be absent when
                // there is no image. The extension is added as given: "png" gives "image/png",
                // while ".png" would give "image/.png".
                DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_File() { Name = "WorkSpaceImage", FilePath = WorkSpaceImagePath, ContentType = "image/" + ConversionUtils.ToString(args["WorkSpaceImageExtention"]) });
            }
            String Response = DataRequest.Send();

            return ToJson(Response);
        }

        /// <summary>
        /// Creates a new workspace with a multipart POST to "workspaces". It takes Title and
        /// NickName but no Id or upload time, and it sends the file and the optional image in the
        /// same way as the re-upload.
        /// </summary>
        public JToken UploadWorkSpaceHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.RequestMethod = RequestMethod.POST;
            DataRequest.ContentType = RequestContentType.MULTI_PART;
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + "workspaces";
            DataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            DataRequest.CancellationTokenSource = (CancellationTokenSource)args["CancellationTokenSource"];
            DataRequest.MultiPartParameters = new MultiPartParameters();
            DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "Title", Value = ConversionUtils.ToString(args["Title"]) });
            DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "NickName", Value = ConversionUtils.ToString(args["NickName"]) });

            // The description is always sent empty here, whatever args holds. A description can be
            // set afterwards through UpdateWorkSpaceInfoHttpRequest, which reads a "Description"
            // key.
            DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "Description", Value = "" });

            DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_File() { Name = "WorkSpaceFile", FilePath = ConversionUtils.ToString(args["WorkSpaceFilePath"]), ContentType = "application/octet-stream" });

            String WorkSpaceImagePath = ConversionUtils.ToString(args["WorkSpaceImagePath"]);
            if (System.IO.File.Exists(WorkSpaceImagePath))
            {
                DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_File() { Name = "WorkSpaceImage", FilePath = WorkSpaceImagePath, ContentType = "image/" + ConversionUtils.ToString(args["WorkSpaceImageExtention"]) });
            }
            String Response = DataRequest.Send();

            return ToJson(Response);
        }

        /// <summary>
        /// Changes a workspace's title, description, accessibility and time with a JSON POST to
        /// workspaces/fields. No CancellationTokenSource is taken from args. The JSON property
        /// names are lower camel case although the args keys are capitalised.
        /// </summary>
        public JToken UpdateWorkSpaceInfoHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.RequestMethod = RequestMethod.POST;
            DataRequest.ContentType = RequestContentType.JSON;
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + "workspaces/fields";
            DataRequest.Authorization = ConversionUtils.ToString(args["token"]);

            Dictionary<String, String> DataParams = new Dictionary<String, String>();
            DataParams.Add("id", ConversionUtils.ToString(args["Id"]));
            DataParams.Add("title", ConversionUtils.ToString(args["Title"]));
            DataParams.Add("description", ConversionUtils.ToString(args["Description"]));
            DataParams.Add("accessibility", ConversionUtils.ToString(args["Accessibility"]));
            DataParams.Add("dateTime", ConversionUtils.ToString((DateTime)args["DateTime"], "yyyy-MM-dd HH:mm:ss"));

            DataRequest.PostData = JsonConvert.SerializeObject(DataParams, Newtonsoft.Json.Formatting.None,
                new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            String Response = DataRequest.Send();
            return ToJson(Response);
        }

        /// <summary>
        /// Sends to workspaces/{Id} with the Id put into the path as given. RequestMethod is left
        /// at the HttpDataRequest default, and the reply body is parsed like any other.
        /// </summary>
        public JToken DeleteCloudWorkSpaceHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + string.Format("workspaces/{0}", ConversionUtils.ToString(args["Id"]));
            DataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            String Response = DataRequest.Send();

            return ToJson(Response);
        }

        /// <summary>
        /// Creates or edits the author portfolio with one multipart POST to "portfolio". A null
        /// args["Info"] casts without error and then throws NullReferenceException at info.Name.
        /// </summary>
        public JToken AddEditPortfolioHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            CloudWorkSpaceAuthorProfileInfo info = (CloudWorkSpaceAuthorProfileInfo)args["Info"];
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.RequestMethod = RequestMethod.POST;
            DataRequest.ContentType = RequestContentType.MULTI_PART;
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + "portfolio";
            DataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            DataRequest.CancellationTokenSource = (CancellationTokenSource)args["CancellationTokenSource"];
            DataRequest.MultiPartParameters = new MultiPartParameters();
            // Name and nick name are always added, even when null or empty, while every field
            // below is optional.
            DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "name", Value = info.Name });
            DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "nickName", Value = info.NickName });
            // Each if guards only the single Add after it. Because null or empty values are
            // skipped, blanking a field in info leaves that field out of the request rather than
            // sending an empty value.
            if (String.IsNullOrEmpty(info.Biography) == false)
            DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "biography", Value = info.Biography });
            if (String.IsNullOrEmpty(info.Email) == false)
                DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "email", Value = info.Email });
            if (String.IsNullOrEmpty(info.Mobile) == false)
                DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "mobile", Value =  info.Mobile});
            if (String.IsNullOrEmpty(info.Website) == false)
                DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "website", Value = info.Website });
            if (String.IsNullOrEmpty(info.Twitter) == false)
                DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "twitter", Value = info.Twitter });
            if (String.IsNullOrEmpty(info.Facebook) == false)
                DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "facebook", Value = info.Facebook });
            if (String.IsNullOrEmpty(info.Youtube) == false)
                DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "youtube", Value = info.Youtube });
            if (String.IsNullOrEmpty(info.Snapchat) == false)
                DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String() { Name = "snapchat", Value = info.Snapchat });
            // The avatar is passed as an image object rather than a file path, and it is always
            // labelled image/png with the part file name "image", whatever its source format.
            if (info.AvatarImage != null)
                DataRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_Image() { Name = "avatar", ImageName = "image", Img = info.AvatarImage, ContentType = "image/png" });

            String Response = DataRequest.Send();

            return ToJson(Response);
        }

        /// <summary>
        /// Uses the same "portfolio" path that AddEditPortfolioHttpRequest posts to, but sets no
        /// method, content type or body.
        /// </summary>
        public JToken GetMyProfileInfoHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + "portfolio";
            DataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            String Response = DataRequest.Send();

            return ToJson(Response);
        }
        /// <summary>
        /// Fetches another author's portfolio at portfolio/{identifier}. The key here is lower-case
        /// "identifier", not the "Id" used by the workspace calls.
        /// </summary>
        public JToken GetProfileByIdentifierHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + string.Format("portfolio/{0}", ConversionUtils.ToString(args["identifier"]));
            DataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            String Response = DataRequest.Send();

            return ToJson(Response);
        }

        /// <summary>
        /// Reads the subscriber list of the workspace args["Id"] from workspaces/{Id}/users/list.
        /// </summary>
        public JToken GetWorkSpaceAccessInfoHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + string.Format("workspaces/{0}/users/list", ConversionUtils.ToString(args["Id"]));
            DataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            String Response = DataRequest.Send();

            return ToJson(Response);
        }

        /// <summary>
        /// Replaces a workspace's access type and subscriber list with a POST to workspaces/users
        /// whose body is JSON. It needs the keys "Access" (a WorkSpace_AccessType), "Subscribers"
        /// (a List of WorkSpaceSubscriberInfo) and "Id".
        /// </summary>
        public JToken ChangeWorkSpaceAccessInfoHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.RequestMethod = RequestMethod.POST;
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + "workspaces/users";
            DataRequest.Authorization = ConversionUtils.ToString(args["token"]);

            var subscribers = (WorkSpace_AccessType)args["Access"];
            List<Dictionary<string, string>> subscriptions = new List<Dictionary<string, string>>();
            List<WorkSpaceSubscriberInfo> info = (List<WorkSpaceSubscriberInfo>)args["Subscribers"];
            // Builds one string dictionary per subscriber. An empty list sends "subscriptions":
            // [], and a null list throws at info.Count.
            for( int i = 0; i < info.Count ; i++)
            {
                Dictionary<string, string> subscriber = new Dictionary<string, string>();
                // For a DateTime, K writes its Kind: a Utc value gives "…T14:05:09.250Z", a Local
                // one gives an offset such as "+03:00", and an Unspecified one gives nothing after
                // the milliseconds.
                subscriber.Add("expiryDate", ConversionUtils.ToString(info[i].ExpiryDate, "yyyy-MM-dd'T'HH:mm:ss.fffK"));
                subscriber.Add("mobile", info[i].Mobile);
                subscriber.Add("name", info[i].Name);
                // The dictionary holds strings, so the flag is sent as the JSON string "true" or
                // "false", not as a JSON boolean.
                subscriber.Add("isDownloadAccess", info[i].Downloaded ? "true" : "false");
                subscriptions.Add(subscriber);
            }

            // Object values are used here so that "subscriptions" serialises as a nested array of
            // objects rather than as text.
            Dictionary<String, object> DataParams = new Dictionary<String, object>();
            DataParams.Add("id", ConversionUtils.ToString(args["Id"]));
            // The enum's ToString gives its member name, and lower-casing it adds no separators,
            // so a name made of several words is sent run together. A value that is not a defined
            // member would be sent as its number.
            DataParams.Add("accessType", subscribers.ToString().ToLower());
            DataParams.Add("subscriptions", subscriptions);

            DataRequest.PostData = JsonConvert.SerializeObject(DataParams, Newtonsoft.Json.Formatting.None,
                new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            String Response = DataRequest.Send();
            return ToJson(Response);
        }

        /// <summary>
        /// Reads the subscribers of all the caller's own workspaces from workspaces/ownerusers,
        /// with "token" as the only input.
        /// </summary>
        public JToken GetSubscribersAcrossWorkSpacesHttpRequest(Dictionary<string, object> args)
        {
            if (ApplicationStateService.Instance.IsConnectedToInternet == false)
            {
                return null;
            }
            HttpDataRequest DataRequest = new HttpDataRequest();
            DataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_WorkSpaceOnCloudBase + "workspaces/ownerusers";
            DataRequest.Authorization = ConversionUtils.ToString(args["token"]);
            String Response = DataRequest.Send();

            return ToJson(Response);
        }

        /// <summary>
        /// Turns a response body into a JToken. A null or empty body gives null rather than an
        /// exception, so callers see "offline", "failed download" and "empty reply" the same way. A
        /// non-empty body that is not valid JSON throws out of every public method here. Dates stay
        /// the texts the server sent, which the parser reads with its own formats.
        /// </summary>
        private JToken ToJson(String data)
        {
            JToken Json = null;
            if (String.IsNullOrEmpty(data) == false)
            {
                // Deserialising to JToken accepts any JSON value, so the result may be a JObject,
                // a JArray or a plain JValue, and callers must check which one they got before
                // indexing into it.
                Json = JsonConvert.DeserializeObject<JToken>(data, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            }
            return Json;
        }
    }
}
