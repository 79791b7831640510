/*
 * Fetches market, shareholder, report, video and update data from HTTP endpoints and turns the
 * replies into strings, images, JSON tokens or typed lists. Every method is static, and each
 * request-sending method builds its own HttpDataRequest, sets BaseURL and query parameters, then
 * calls Send, GetBinary or a ThrottledWebClient upload, so calls share no request state. URLs come
 * either from the caller or from AppConfiguration links, and some parameters, such as the
 * application version and the login user name, come from ApplicationStateService. Most methods
 * catch any exception, log it through ServerLogger and return null, an empty string or false. The
 * image loaders and the initiate, upload and verify calls have no catch, so their failures reach
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Recorder.Uploader;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.DisableConfuserRenaming;

namespace TickerChartLive.Loaders
{
    public class TcDataLoader
    {
        /// <summary>
        /// Callback signatures for callers: one receives a raw response string, one an image id,
        /// and one a finished Image.
        /// </summary>
        public delegate void DelegateCallBack(string response);
        public delegate void DelegateDownloadImage(string id);
        public delegate void DelegateDownloadImageCompleted(Image image);

        /// <summary>
        /// Sends abrv as the only parameter and returns the reply text unchanged. On any exception
        /// it logs and returns null, not the empty string GetEssentialDataURL returns, so callers
        /// must test for null.
        /// </summary>
        public static string GetMarketLastTradingDate(string url, string abrv)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = url;
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("abrv", abrv));

                return httpDataRequest.Send();
            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            return null;
        }

        /// <summary>
        /// The URL is the strategies image link with the id and a .png suffix appended, so an id of
        /// 12 requests the link followed by 12.png. A null byte reply gives null. With no
        /// try/catch, a request or bitmap-conversion failure throws to the caller.
        /// </summary>
        public static Image GetReadyTemplateSmallImage(string imageID)
        {
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.ImgTechnicalStrategiesURL + imageID + ".png";
            byte[] bytes = httpDataRequest.GetBinary();
            if (bytes != null)
            {
                Image image = ConversionUtils.ByteToBitmap(bytes);
                return image;
            }

            return null;
        }

        /// <summary>
        /// Same download-and-convert path as GetReadyTemplateSmallImage, but the full URL comes
        /// from the caller. Null bytes give null, and exceptions are not caught.
        /// </summary>
        public static Image GetImage(string url)
        {
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = url;
            byte[] bytes = httpDataRequest.GetBinary();
            if (bytes != null)
            {
                Image image = ConversionUtils.ByteToBitmap(bytes);
                return image;
            }

            return null;
        }

        /// <summary>
        /// Sends the running application version as the version parameter and returns the reply
        /// text.
        /// </summary>
        public static string GetEssentialDataURL(string baseUrl)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = baseUrl;
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("version", ApplicationStateService.Instance.ApplicationVersion));
                // This is the only request here that sets TimeOut; the value goes straight to
                // HttpDataRequest, which defines its units.
                httpDataRequest.TimeOut = 20000;
                return httpDataRequest.Send();
            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            // A failed request yields an empty string, not null.
            return string.Empty;
        }

        /// <summary>
        /// POSTs the caller's current hash file as a plain-text body to the trimmed upgrade-check
        /// path, with the .NET version as a query parameter.
        /// </summary>
        public static string GetActionsFileContent(string currentHashFile)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.RequestMethod = RequestMethod.POST;
                httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.ServerCheckForUpgradesPath.Trim();
                httpDataRequest.ContentType = RequestContentType.TEXT;
                // NeedApplicationToBeConnected is cleared here and in GetYoutubeLink and
                // LoadVideosList; every other request keeps the default.
                httpDataRequest.NeedApplicationToBeConnected = false;

                // When the MD5 check has failed, an extra location parameter is added and an
                // MD5_ERROR action is logged before the request is sent.
                if (ApplicationStateService.Instance.IsMD5CheckFailed)
                {
                    httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("location", "Update2"));
                    ServerLogger.Instance.LogAction(ServerLogMessageType.MD5_ERROR, "", "");
                }

                // The version text is normalised by dropping a leading v and then every dot. For
                // example, v1.2 becomes 1.2 and then 12. A null or empty value skips both steps
                // and is sent as it is.
                string dotnet = OsUtils.GetDotNetVersion();
                // StartsWith is case-sensitive here, so only a lowercase v is stripped.
                if (!string.IsNullOrEmpty(dotnet) && dotnet.StartsWith("v"))
                {
                    dotnet = dotnet.Substring(1);
                }
                if (!string.IsNullOrEmpty(dotnet))
                {
                    dotnet = dotnet.Replace(".", "");
                }
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("dotnet", dotnet));
                httpDataRequest.PostData = currentHashFile;
                // The raw reply passes through AppUtils.ValidateActionsFile, and its result is
                // what the caller receives.
                return AppUtils.ValidateActionsFile(httpDataRequest.Send());
            }
            catch (Exception objException)
            {
                // The attempted path is logged locally before the exception so the failure can be
                // tied to the URL that was tried. The method then returns an empty string.
                ServerLogger.Instance.LogInfoLocally("GetActionsFileContent Error Accessing Path:" + AppConfiguration.GetInstance.Links.ServerCheckForUpgradesPath.Trim());
                ServerLogger.Instance.LogError(objException);
            }

            return string.Empty;
        }

        /// <summary>
        /// Has three distinct outcomes: the reply when it mentions release in any letter case, null
        /// when it does not or is empty, and an empty string when an exception is thrown.
        /// </summary>
        public static string ShowWhatsNewGif()
        {
            try
            {
                // The label formatted into the URL is chosen in order: Live wins over Quant, and
                // anything else falls to PCIQInt.
                string appVersion;
                if (GlobalFlags.IsLive)
                {
                    appVersion = "Live";
                }
                else
                {
                    if (GlobalFlags.IsQuant)
                    {
                        appVersion = "Quant";
                    }
                    else
                    {
                        appVersion = "PCIQInt";
                    }
                }

                HttpDataRequest httpDataRequest = new HttpDataRequest();
                // HasReleaseNotesURL is used as a format string, with the label filling slot {0}
                // and the application version filling {1}.
                httpDataRequest.BaseURL = string.Format(AppConfiguration.GetInstance.Links.HasReleaseNotesURL, appVersion, ApplicationStateService.Instance.ApplicationVersion);
                string userName = "";
                // VIP logins send an empty user name; every other login type sends the stored user
                // name.
                if (GlobalFlags.LoginType != AppLoginType.VIP)
                {
                    userName = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
                }
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("uname", userName));
                string response = httpDataRequest.Send();
                // ToLower makes the test case-insensitive, so a reply of Release Notes becomes
                // release notes and is returned. A null or empty reply returns null before
                // Contains is called.
                if (!String.IsNullOrEmpty(response) && response.ToLower().Contains("release"))
                {
                    return response;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            return string.Empty;
        }

        /// <summary>
        /// Deserializes the reply as a JSON array and copies it into a new list. An empty or null
        /// reply returns null, while a reply of [] returns an empty list. If the reply is the JSON
        /// literal null, DeserializeObject returns null, and the List constructor throws
        /// ArgumentNullException. That exception is caught and logged, so the result is null as
        /// well.
        /// </summary>
        public static List<clsShareHolderJSONObject> UpdateShareHoldersListFromServer(string url)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = url;
                string response = httpDataRequest.Send();
                if (!string.IsNullOrEmpty(response))
                {
                    return new List<clsShareHolderJSONObject>(JsonConvert.DeserializeObject<clsShareHolderJSONObject[]>(response));
                }

            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            return null;
        }

        /// <summary>
        /// Same fetch-and-deserialize pattern as UpdateShareHoldersListFromServer, for company
        /// entries. It returns null on an empty reply or any failure, including malformed JSON.
        /// </summary>
        public static List<clsCompnayJSONObject> UpdateSharedHoldersCompaniesListFromServer(string url)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = url;
                string response = httpDataRequest.Send();
                if (!string.IsNullOrEmpty(response))
                {
                    return new List<clsCompnayJSONObject>(JsonConvert.DeserializeObject<clsCompnayJSONObject[]>(response));
                }
            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            return null;
        }

        /// <summary>
        /// The three change-report methods pass the URL unchanged to GetChangesReportInfoString;
        /// they differ only in the URL the caller supplies.
        /// </summary>
        public static List<ChangesReportInfo> GetCompanyChangeReport(string url)
        {
            return GetChangesReportInfoString(url);
        }
        public static List<ChangesReportInfo> GetMarketChangeReport(string url)
        {
            return GetChangesReportInfoString(url);
        }
        public static List<ChangesReportInfo> GetShareHolderChangeReport(string url)
        {
            return GetChangesReportInfoString(url);
        }
        /// <summary>
        /// Shared worker for the change-report calls. An empty reply or any exception gives null,
        /// and a JSON array gives a fresh list.
        /// </summary>
        private static List<ChangesReportInfo> GetChangesReportInfoString(string url)
        {

            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = url;
                string response = httpDataRequest.Send();
                if (!string.IsNullOrEmpty(response))
                {
                    return new List<ChangesReportInfo>(JsonConvert.DeserializeObject<ChangesReportInfo[]>(response));
                }

            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            return null;
        }

        /// <summary>
        /// Both shareholder and company lookups delegate to GetReportJSONString with no extra
        /// parameters, so their results depend only on the URL.
        /// </summary>
        public static List<ReportJSONObject> GetShareHolderCompanies(string url)
        {
            return GetReportJSONString(url);
        }
        public static List<ReportJSONObject> GetCompanyShareHolders(string url)
        {
            return GetReportJSONString(url);
        }
        /// <summary>
        /// Returns null on an empty reply or a thrown exception; otherwise it returns a new list
        /// built from the deserialized array.
        /// </summary>
        private static List<ReportJSONObject> GetReportJSONString(string url)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = url;
                string response = httpDataRequest.Send();
                if (!string.IsNullOrEmpty(response))
                {
                    return new List<ReportJSONObject>(JsonConvert.DeserializeObject<ReportJSONObject[]>(response));
                }

            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            return null;
        }

        /// <summary>
        /// The regional, international, commodity and currency summaries and the chart loader below
        /// share one pattern. Each fetches the caller's URL, deserializes a JSON array of its type,
        /// wraps it in a list, and returns null on an empty reply or any logged exception.
        /// </summary>
        public static List<RegionalMarketInfo> GetRegionalMarketSummaryDataFromHttp(string url)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = url;
                string response = httpDataRequest.Send();
                if (!string.IsNullOrEmpty(response))
                {
                    return new List<RegionalMarketInfo>(JsonConvert.DeserializeObject<RegionalMarketInfo[]>(response));
                }

            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            return null;
        }

        /// <summary>
        /// A reply holding a JSON object rather than an array fails to deserialize into the array
        /// type, is logged, and gives null.
        /// </summary>
        public static List<InternationalMarketInfo> GetInternationalMarketSummaryDataFromHttp(string url)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = url;
                string response = httpDataRequest.Send();
                if (!string.IsNullOrEmpty(response))
                {
                    return new List<InternationalMarketInfo>(JsonConvert.DeserializeObject<InternationalMarketInfo[]>(response));
                }

            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            return null;

        }

        public static List<CommodityInfo> GetCommoditySummaryDataFromHttp(string url)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = url;
                string response = httpDataRequest.Send();
                if (!string.IsNullOrEmpty(response))
                {
                    return new List<CommodityInfo>(JsonConvert.DeserializeObject<CommodityInfo[]>(response));
                }

            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            return null;

        }

        /// <summary>
        /// Matches the commodity loader except for the element type. A reply of the literal null
        /// throws in the List constructor and is caught, giving null.
        /// </summary>
        public static List<CurrencyInfo> GetCurrencySummaryDataFromHttp(string url)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = url;
                string response = httpDataRequest.Send();
                if (!string.IsNullOrEmpty(response))
                {
                    return new List<CurrencyInfo>(JsonConvert.DeserializeObject<CurrencyInfo[]>(response));
                }

            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            return null;

        }

        /// <summary>
        /// Chart data follows the same rule, so a null result cannot tell the caller whether the
        /// reply was empty or failed to parse.
        /// </summary>
        public static List<ChartInfo> GetRegionalAndInternationalMarketsChartData(string url)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = url;
                string response = httpDataRequest.Send();
                if (!string.IsNullOrEmpty(response))
                {
                    return new List<ChartInfo>(JsonConvert.DeserializeObject<ChartInfo[]>(response));
                }

            }
            catch (Exception objException)
            {
                ServerLogger.Instance.LogError(objException);
            }

            return null;
        }

        /// <summary>
        /// Sends the stored user name and the date string and parses the reply. It returns only the
        /// first element, and only when that element has a link value that is non-empty after
        /// ConversionUtils.ToString.
        /// </summary>
        public static JToken GetYoutubeLink(string date)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_LoadUserVideos;
                httpDataRequest.NeedApplicationToBeConnected = false;
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param3", date));
                string source = httpDataRequest.Send();
                // JToken.Parse throws on a null or malformed reply; the catch logs this and the
                // method returns null.
                JToken rslt = JToken.Parse(source);
                // Count() enumerates the token's children, so an empty array stops here and
                // returns null before rslt[0] is read. The null test on link runs before
                // ConversionUtils.ToString is applied to it.
                if (rslt.Count() > 0 && rslt[0]["link"] != null && !string.IsNullOrEmpty(ConversionUtils.ToString(rslt[0]["link"])))
                {
                    return rslt[0];
                }
            }
            catch (Exception objException)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(objException);
            }

            return null;
        }

        /// <summary>
        /// Returns the parsed reply whole, with no check on its shape. A request or parse failure
        /// is logged and gives null.
        /// </summary>
        public static JToken LoadVideosList()
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_LoadUserVideos;
                httpDataRequest.NeedApplicationToBeConnected = false;
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName));
                string source = httpDataRequest.Send();
                JToken rslt = JToken.Parse(source);
                return rslt;
            }
            catch (Exception objException)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(objException);
            }

            return null;
        }

        /// <summary>
        /// Starts an upload by sending the file name with an empty body through the caller's
        /// ThrottledWebClient, and returns the raw reply bytes. There is no try/catch, so upload
        /// errors propagate.
        /// </summary>
        public static byte[] InitiateVideo(string fileName, ThrottledWebClient client)
        {
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_VideoUploaderURL;
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param1", fileName));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param2", ""));

            return client.UploadData(httpDataRequest, new byte[] { });
        }

        /// <summary>
        /// Sends one piece of the file: buffer is the request body, and size and packet_md5 travel
        /// as parameters. param4 is always the literal 10mb, whatever the buffer length. Exceptions
        /// reach the caller.
        /// </summary>
        public static byte[] UploadVideo(string fileName, string size, string packet_md5, byte[] buffer, ThrottledWebClient client)
        {
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_VideoUploaderURL;
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param1", fileName));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param2", size));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param3", packet_md5));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param4", "10mb"));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param5", ""));

            return client.UploadData(httpDataRequest, buffer);
        }

        /// <summary>
        /// Returns true as soon as Send returns without throwing. The reply text is discarded, so
        /// true means only that no exception was raised.
        /// </summary>
        public static bool PublishUpdate(string fileName, Video task)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_VideoUploaderURL;
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param1", fileName));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param2", task.Title));
                // CreationDate is sent in yyyy-MM-dd form: a four-digit year followed by a
                // zero-padded month and day.
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param3", ConversionUtils.ToString(task.CreationDate, "yyyy-MM-dd")));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param4", task.Description));
                // The user name comes from the saved login settings, not from the Video object.
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param8", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param9", task.Duration));

                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param10", task.Listing));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param11", ""));
                httpDataRequest.Send();
                return true;
            }
            catch (Exception objException)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(objException);
            }
            return false;
        }

        /// <summary>
        /// vId goes under the key param and yId under param2, followed by an empty param3. As in
        /// PublishUpdate, true means only that Send did not throw.
        /// </summary>
        public static bool UnPublishVideo(string vId, string yId)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_VideoUploaderURL;
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param", vId));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param2", yId));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param3", ""));
                httpDataRequest.Send();
                return true;
            }
            catch (Exception objException)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(objException);
            }

            return false;
        }

        /// <summary>
        /// Sends the file name under param1 with an empty param2. It returns false only when an
        /// exception was caught and logged.
        /// </summary>
        public static bool DeleteVideo(string filename)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_VideoUploaderURL;
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param1", filename));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param2", ""));
                httpDataRequest.Send();
                return true;
            }
            catch (Exception objException)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(objException);
            }

            return false;
        }

        /// <summary>
        /// Sends five values followed by an empty param6. The keys start at param rather than
        /// param1, matching UnPublishVideo rather than DeleteVideo. The true or false result has
        /// the same meaning as in the other video calls.
        /// </summary>
        public static bool UpdateVideo(string vId, string yId, string title, string description, string listing)
        {
            try
            {
                HttpDataRequest httpDataRequest = new HttpDataRequest();
                httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_VideoUploaderURL;
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param", vId));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param2", yId));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param3", title));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param4", description));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param5", listing));
                httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param6", ""));
                httpDataRequest.Send();
                return true;
            }
            catch (Exception objException)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(objException);
            }

            return false;
        }

        /// <summary>
        /// Sends the file name and hash with an empty body, decodes the reply bytes as ASCII text
        /// and converts it with ConversionUtils.ToInt. There is no catch, so a failing upload, or a
        /// null data array reaching Encoding.GetString, throws to the caller.
        /// </summary>
        public static int VerifyUpload(string fileName, string _hash, ThrottledWebClient client)
        {
            HttpDataRequest httpDataRequest = new HttpDataRequest();
            httpDataRequest.BaseURL = AppConfiguration.GetInstance.Links.Link_VideoUploaderURL;
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param1", fileName));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param2", _hash));
            httpDataRequest.Params.Add(new clsHttpRequestParamsInfo("param3", ""));
            byte[] data = client.UploadData(httpDataRequest, new byte[] { });
            return ConversionUtils.ToInt(Encoding.ASCII.GetString(data));
        }
    }
}
