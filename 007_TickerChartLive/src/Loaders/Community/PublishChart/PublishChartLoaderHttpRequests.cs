/*
 * Builds and sends the HTTP calls for publishing chart ideas, editing or deleting them, and
 * loading or saving a publisher profile, and hands back the server's reply as parsed JSON. Each
 * public method reads its inputs from a string-keyed args dictionary, and any key it reads must be
 * present or the indexer throws KeyNotFoundException. It then fills a new local HttpDataRequest
 * with a configured link and the token as Authorization, adds a multipart body, a formatted URL or
 * query parameters, and calls Send. The reply text goes through ToJson. No state is kept between
 * calls.
 */
using Common;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Drawing;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.Community.PublishChart
{
    public class PublishChartLoaderHttpRequests
    {
        #region Http Requests
        /// <summary>
        /// Posts a multipart edit of an existing idea: its ID, app, title, the optional description
        /// and linked subtitle, the lock flag, and one part per related symbol ID and tag ID.
        /// Unlike PublishChartHttpRequest, it sends no chart state file, no images and no symbol
        /// fields. Every key read here, including the optional ones, must exist in args.
        /// </summary>
        public JToken UpdateIdeaHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest();
            httpRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_PublishChart_UpdateIdea;

            httpRequest.ContentType = RequestContentType.MULTI_PART;
            httpRequest.RequestMethod = RequestMethod.POST;
            httpRequest.Authorization = ConversionUtils.ToString(args["token"]);

            httpRequest.MultiPartParameters = new MultiPartParameters();
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "ideaID", Value = ConversionUtils.ToString(args["ideaID"]) });
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "appID", Value = ConversionUtils.ToString(args["appID"]) });
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "ideaTitle", Value = ConversionUtils.ToString(args["ideaTitle"]) });
            
            string ideaDescription = ConversionUtils.ToString(args["ideaDescription"]);
            // An empty or null description is left out of the form entirely, not sent as an empty
            // part. The linked subtitle below follows the same rule.
            if(!string.IsNullOrEmpty(ideaDescription))
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "ideaDescription", Value = ideaDescription });

            string ideaLinkedSubTitle = ConversionUtils.ToString(args["ideaLinkedSubTitle"]);
            if (!string.IsNullOrEmpty(ideaLinkedSubTitle))
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "ideaLinkedSubTitle", Value = ideaLinkedSubTitle });
                        
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "ideaIsLocked", Value = ConversionUtils.ToString(args["ideaIsLocked"]) });

            // Both list entries must be List<string>, or the cast throws InvalidCastException, and
            // an empty list adds no parts. Each ID becomes its own part under the same repeated
            // name, so ["5","9"] gives two parts both named lstRelatedSymbolIDs[].
            foreach (string id in (List<string>)args["lstRelatedSymbolIDs"])
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "lstRelatedSymbolIDs[]", Value = id });

            foreach (string id in (List<string>)args["lstRelatedTagIDs"])
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "lstRelatedTagIDs[]", Value = id });

            // The reply string is parsed by ToJson, so an empty reply comes back as null instead
            // of a JToken.
            string result = httpRequest.Send();
            return ToJson(result);
        }
        /// <summary>
        /// Posts a new idea to the add-idea link as multipart. It carries the same text fields as
        /// an update plus isUpdate, the earlier lock flag, the chart state file, a main image and a
        /// preview image, the related IDs, and the symbol's ID and details.
        /// </summary>
        public JToken PublishChartHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest();
            httpRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_PublishChart_AddIdea;

            httpRequest.ContentType = RequestContentType.MULTI_PART;
            httpRequest.RequestMethod = RequestMethod.POST;
            httpRequest.Authorization = ConversionUtils.ToString(args["token"]);

            httpRequest.MultiPartParameters = new MultiPartParameters();
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "appID", Value = ConversionUtils.ToString(args["appID"]) });
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "ideaTitle", Value = ConversionUtils.ToString(args["ideaTitle"]) });
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "isUpdate", Value = ConversionUtils.ToString(args["isUpdate"]) });

            string ideaDescription = ConversionUtils.ToString(args["ideaDescription"]);
            if(!string.IsNullOrEmpty(ideaDescription))
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "ideaDescription", Value = ideaDescription });

            string ideaLinkedSubTitle = ConversionUtils.ToString(args["ideaLinkedSubTitle"]);
            if (!string.IsNullOrEmpty(ideaLinkedSubTitle))
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "ideaLinkedSubTitle", Value = ideaLinkedSubTitle });

            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "ideaIsLocked", Value = ConversionUtils.ToString(args["ideaIsLocked"]) });
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "ideaIsLockedEarlier", Value = ConversionUtils.ToString(args["ideaIsLockedEarlier"]) });

            // The chart state is attached as a file read from the given path, labelled
            // application/xml.
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_File { Name = "chartStateFile", FilePath = ConversionUtils.ToString(args["chartStateFilePath"]), ContentType = "application/xml" });

            // The unbox to bool needs a boxed bool in args, or it throws. When the flag is true,
            // the literal text [{original}] is sent in place of a file, and mainImagePath is not
            // read at all.
            if ((bool)args["isMainImageUsed"])
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "mainImage", Value = "[{original}]" });
            else
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_File { Name = "mainImage", FilePath = ConversionUtils.ToString(args["mainImagePath"]), ContentType = "image/png" });

            // Same choice for the preview image: either the literal text, or a PNG file taken from
            // previewImagePath.
            if ((bool)args["isPreviewImageUsed"])
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "previewImage", Value = "[{original}]" });
            else
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_File { Name = "previewImage", FilePath = ConversionUtils.ToString(args["previewImagePath"]), ContentType = "image/png" });

            foreach (string id in (List<string>)args["lstRelatedSymbolIDs"])
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "lstRelatedSymbolIDs[]", Value = id });

            foreach (string id in (List<string>)args["lstRelatedTagIDs"])
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "lstRelatedTagIDs[]", Value = id });

            // The symbol fields go after the list parts. Both are converted with
            // ConversionUtils.ToString whatever type they hold.
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "symbolID", Value = ConversionUtils.ToString(args["symbolID"]) });
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "symbolDetails", Value = ConversionUtils.ToString(args["symbolDetails"]) });

            string result = httpRequest.Send();
            return ToJson(result);
        }

        /// <summary>
        /// Saves the publisher profile as multipart. Only appID, the nickname and experience come
        /// from args, and several other fields are posted as fixed empty strings. A PNG image part
        /// is added only when args["file"] holds an image.
        /// </summary>
        public JToken SavePublisherProfileHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest();
            httpRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_PublishChart_SavePublisherProfile;

            httpRequest.ContentType = RequestContentType.MULTI_PART;
            httpRequest.RequestMethod = RequestMethod.POST;
            httpRequest.Authorization = ConversionUtils.ToString(args["token"]);

            httpRequest.MultiPartParameters = new MultiPartParameters();
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "appID", Value = ConversionUtils.ToString(args["appID"]) });
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "publisherNickName", Value = ConversionUtils.ToString(args["publisherNickName"]) });
            // No loader gives the about, strategy, instrument, portfolio manager, portfolio or the
            // temporary file's name, nor removes an image: the server's are used.
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "publisherAbout", Value = "" });
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "publisherStrategy", Value = "" });
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "publisherInstrument", Value = "" });
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "publisherPortfolioManager", Value = "" });

            // Experience is posted as a string whatever type the caller put in args, through
            // ConversionUtils.ToString.
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "publisherPortfolioExistIn", Value = "" });
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "publisherExperience", Value = ConversionUtils.ToString(args["publisherExperience"]) });

            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "tempFileName", Value = "" });
            // isImageRemoved is always sent as the text ConversionUtils.ToString gives for false.
            httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_String { Name = "isImageRemoved", Value = ConversionUtils.ToString(false) });

            // A null entry casts cleanly to Image and simply skips the file part. Any non-Image
            // value throws InvalidCastException.
            Image img = (Image)args["file"];
            if (img != null)
                httpRequest.MultiPartParameters.LstParamter.Add(new MultiPartParamters_Image { Name = "file", ImageName = "file.png", Img = img, ContentType = "image/png" });

            string result = httpRequest.Send();
            return ToJson(result);
        }

        /// <summary>
        /// Only the link and token are set, so the request method and content type stay at whatever
        /// a new HttpDataRequest starts with, and no body is added.
        /// </summary>
        public JToken LoadPublisherProfileHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest();
            httpRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_PublishChart_LoadPublisherProfile;

            httpRequest.Authorization = ConversionUtils.ToString(args["token"]);

            string result = httpRequest.Send();
            return ToJson(result);
        }

        public JToken GetPublishChartCategoriesHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest();

            // appID fills placeholder {0} of the configured link, so that link must contain it or
            // string.Format leaves the URL unchanged. This code applies no URL encoding.
            httpRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_PublishChart_LoadCategories, ConversionUtils.ToString(args["appID"]));
            httpRequest.Authorization = ConversionUtils.ToString(args["token"]);

            string result = httpRequest.Send();
            return ToJson(result);
        }

        public JToken CheckIfNickNameExistsHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest();

            // The nickname is placed into the URL as raw text through string.Format. A nickname
            // with characters such as '/' or '&' reaches the server exactly as typed.
            httpRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_PublishChart_CheckIfNickNameExists, ConversionUtils.ToString(args["nickName"]));
            httpRequest.Authorization = ConversionUtils.ToString(args["token"]);

            string result = httpRequest.Send();
            return ToJson(result);
        }

        public JToken GetTagsHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest();

            httpRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_PublishChart_GetTags;
            httpRequest.Authorization = ConversionUtils.ToString(args["token"]);
            // Unlike the category call, appID is passed as a request parameter through Params
            // instead of being formatted into the link.
            httpRequest.Params.Add(new clsHttpRequestParamsInfo("appID", ConversionUtils.ToString(args["appID"])));

            string result = httpRequest.Send();
            return ToJson(result);
        }

        public JToken DeleteIdeaHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest();

            // The idea ID is formatted into the link, and the call is a POST that carries no form
            // parameters.
            httpRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_PublishChart_DeleteIdea, ConversionUtils.ToString(args["id"]));
            httpRequest.RequestMethod = RequestMethod.POST;
            httpRequest.Authorization = ConversionUtils.ToString(args["token"]);

            string result = httpRequest.Send();
            return ToJson(result);
        }

        public JToken CanUpdateIdeaHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest();

            // Asks the server about an idea by placing ideaID in the URL. The answer is returned
            // as raw JSON and is not interpreted here.
            httpRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_PublishChart_CanUpdateIdea, ConversionUtils.ToString(args["ideaID"]));
            httpRequest.Authorization = ConversionUtils.ToString(args["token"]);

            string result = httpRequest.Send();
            return ToJson(result);
        }

        public JToken GetIdeaInfoHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest httpRequest = new HttpDataRequest();
            // The link takes two placeholders: {0} receives ideaID and {1} receives appID, in that
            // order.
            httpRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_PublishChart_GetIdeaInfo, ConversionUtils.ToString(args["ideaID"]), ConversionUtils.ToString(args["appID"]));
            httpRequest.Authorization = ConversionUtils.ToString(args["token"]);

            string result = httpRequest.Send();
            return ToJson(result);

        }
        #endregion


        //  Conversions
        #region Conversions
        private JToken ToJson(string data)
        {
            // A null or empty reply yields null, so every public method can return null and
            // callers must check for it. Any other text goes to JToken.Parse, which throws on text
            // that is not valid JSON.
            JToken obj = null;
            if (!string.IsNullOrEmpty(data))
            {
                obj = JToken.Parse(data);
            }
            return obj;
        }
        #endregion
    }
}
