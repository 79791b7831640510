/*
 * Reads the "Data" object of a back-testing login response and copies its values into shared
 * application state. LoadData is the entry point: it runs a fixed sequence of handlers, sets the
 * back-testing trial, alert and strategy-limit values on cls_StrategyBackTesting_Operation, and
 * then saves the application properties and the configuration file. The HandleExternalUrls
 * override writes every link into AppConfiguration.GetInstance.Links. It also rebuilds the
 * historical-prices loader table and asks for a last trading date for each market, and the results
 * update MarketsInfoService. One instance is created on first access to Instance and is reused
 * after that.
 */
using System;
using Newtonsoft.Json.Linq;
using Common;
using Common.Market;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.Login
{
    public class BackTestingLoadEsstionalDataService : LoadEssetionalDataService
    {
        /// <summary>
        /// Holds the single instance. Because the constructor is private, only the Instance getter
        /// can assign this field.
        /// </summary>
        private static BackTestingLoadEsstionalDataService instance;

        public static BackTestingLoadEsstionalDataService Instance
        {

            get
            {
                // The instance is created lazily on first read, and every later read returns the
                // same object.
                if (instance == null)
                {
                    instance = new BackTestingLoadEsstionalDataService();
                }
                return instance;
            }
        }


        private BackTestingLoadEsstionalDataService()
            : base()
        {

        }

        /// <summary>
        /// The login info must contain a "Data" member. If that member is missing or is not a JSON
        /// object, the as-cast gives null, and the first indexing inside HandleExternalUrls then
        /// throws.
        /// </summary>
        public override void LoadData(JToken jsonLoginInfo)
        {
            /// Load External URLS
            JObject dataLoginInfo = jsonLoginInfo["Data"] as JObject;
            HandleExternalUrls(dataLoginInfo);

            /// Load UsageLogger Enablity State
            HandleLogUsageEnablityState(dataLoginInfo);

            /// Load ServerLogger Enablity State
            HandleExceptionsLogEnablityState(dataLoginInfo);

            /// Load  information about whether it is a trial user or not
            cls_StrategyBackTesting_Operation.Instance.IsBackTesting_TrialUser =
                ConversionUtils.ToString(dataLoginInfo["TrialUser"]).Equals("1");

            // Both back-testing flags become true only when the text is exactly "1". Any other
            // text, including an empty value, leaves them false.
            cls_StrategyBackTesting_Operation.Instance.IsBackTesting_Allow_Watch_AddAlert =
            ConversionUtils.ToString(dataLoginInfo["AcceptWatchAddAlert"]).Equals("1");
            // The limit is a static field, so it applies to every user of
            // cls_StrategyBackTesting_Operation. The value goes through ToString before ToInt.
            cls_StrategyBackTesting_Operation.USER_STRATEGIES_COUNT_LIMIT = ConversionUtils.ToInt(
                ConversionUtils.ToString(dataLoginInfo["USER_STRATEGIES_COUNT_LIMIT"]));
            /// Load Sending GUID Time Interval
            HandleSendingGUIDInterval(dataLoginInfo);

            /// Load Technical Support Information
            HandelTechnicalSupportInfo(dataLoginInfo);

            /// Load Technical Contact details
            HandelTechnicalSupportContactDetails(dataLoginInfo);

            /// Load Advance Messages
            HandleAdvanceMessages(dataLoginInfo);

            /// Load Simple Messages
            HandleSimpleMessages(dataLoginInfo);

            // Properties are written only after all handlers have run, so the saved state includes
            // the values set above. A handler that throws earlier stops this save from happening.
            TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(
                   ref ApplicationStateService.Instance.ApplicationProperties);

            // The configuration file is written last, so the links set in HandleExternalUrls are
            // saved with it.
            AppConfiguration.GetInstance.WriteToFile();
        }



        /// <summary>
        /// Copies each entry of the "Links" object into a Links property. Several JSON keys differ
        /// from the property names; for example, "Link_RenewSubscription" feeds
        /// WebsiteRenewSubscriptionURL and "Link_LoadVideos" feeds Link_LoadUserVideos. Renaming a
        /// property therefore must keep the JSON key it reads.
        /// </summary>
        protected override void HandleExternalUrls(JObject data)
        {
            /// Laod External URLS
            JObject jsonLinks = data["Links"] as JObject;
            AppConfiguration.GetInstance.Links.Link_CurrentSubscriptions
                = ConversionUtils.ToString(jsonLinks["Link_CurrentSubscriptions"]);
            AppConfiguration.GetInstance.Links.WebsiteRenewSubscriptionURL =
                ConversionUtils.ToString(jsonLinks["Link_RenewSubscription"]);
            AppConfiguration.GetInstance.Links.WebsiteAccountInformationURL =
                ConversionUtils.ToString(jsonLinks["Link_AccountInformation"]);
            AppConfiguration.GetInstance.Links.Link_Subscribe =
            ConversionUtils.ToString(jsonLinks["Link_Subscribe"]);
            AppConfiguration.GetInstance.Links.Link_SignUp =
            ConversionUtils.ToString(jsonLinks["Link_SignUp"]);
            AppConfiguration.GetInstance.Links.Link_ForgetPassowrd =
            ConversionUtils.ToString(jsonLinks["Link_ForgetPassowrd"]);
            AppConfiguration.GetInstance.Links.Link_SendMessageToSupport =
            ConversionUtils.ToString(jsonLinks["Link_SendMessageToSupport"]);
            AppConfiguration.GetInstance.Links.Link_ServerLiveDataLoader =
            ConversionUtils.ToString(jsonLinks["Link_ServerLiveDataLoader"]);
            AppConfiguration.GetInstance.Links.LiveVideoTutorialsURL =
            ConversionUtils.ToString(jsonLinks["LiveVideoTutorialsURL"]);
            AppConfiguration.GetInstance.Links.WebsiteAccountRewardURL =
            ConversionUtils.ToString(jsonLinks["WebsiteAccountRewardURL"]);

            AppConfiguration.GetInstance.Links.Link_TechnicalFunction_ChartDescriptionImage =
            ConversionUtils.ToString(jsonLinks["Link_TechnicalFunction_ChartDescriptionImage"]);
            AppConfiguration.GetInstance.Links.Link_TickerChartSendingGUIDPage =
            ConversionUtils.ToString(jsonLinks["Link_TickerChartSendingGUIDPage"]);
            // This runs in the middle of the link copying, so the links assigned after it are not
            // yet set while the per-market dates are being fetched.
            Load_LastTradingDate_PerMarket(jsonLinks["Links_MarketLastTradingDateURL"] as JObject);
            AppConfiguration.GetInstance.Links.ScreenShotBasicURL =
                            ConversionUtils.ToString(jsonLinks["ScreenShotBasicURL"]);

            // Replaces the whole historical-prices loader table with the entries from this
            // response.
            LoadHistoricalPricesLoader(jsonLinks["Links_HistoricalPricesLoader"] as JObject);
            AppConfiguration.GetInstance.Links.ServerCheckForUpgradesPath =
                  ConversionUtils.ToString(jsonLinks["Link_CheckForUpgrades"]);
            AppConfiguration.GetInstance.Links.ADLineIndicatorBasicUrl =
                ConversionUtils.ToString(jsonLinks["Link_ADLine"]);

            AppConfiguration.GetInstance.Links.ReleaseNotesURL = ConversionUtils.ToString(jsonLinks["ReleaseNotesURL"]);
            AppConfiguration.GetInstance.Links.HasReleaseNotesURL = ConversionUtils.ToString(jsonLinks["HasReleaseNotesURL"]);
            AppConfiguration.GetInstance.Links.Link_VideoUploaderURL = ConversionUtils.ToString(jsonLinks["Link_VideoUploaderURL"]);
            AppConfiguration.GetInstance.Links.Link_LoadUserVideos = ConversionUtils.ToString(jsonLinks["Link_LoadVideos"]);
            AppConfiguration.GetInstance.Links.Link_VideoYoutubeLink = ConversionUtils.ToString(jsonLinks["Link_VideoYoutubeLink"]);
            AppConfiguration.GetInstance.Links.Link_VideoYoutubeThumbnail = ConversionUtils.ToString(jsonLinks["Link_VideoYoutubeThumbnail"]);
            AppConfiguration.GetInstance.Links.Link_Video_ffmbeg_Plugin = ConversionUtils.ToString(jsonLinks["Link_Video_ffmbeg_Plugin"]);

            AppConfiguration.GetInstance.Links.Link_TeamViewerMacExternal = ConversionUtils.ToString(jsonLinks["WebsiteAccountInformationURL"]);

            AppConfiguration.GetInstance.Links.Link_StrategyBackTesting_Login =
                  ConversionUtils.ToString(jsonLinks["Link_StrategyBackTesting_Login"]);
            AppConfiguration.GetInstance.Links.Link_StrategiesSearchBySymbol =
                 ConversionUtils.ToString(jsonLinks["Link_StrategiesSearchBySymbol"]);
            AppConfiguration.GetInstance.Links.Link_StrategiesSearchByMarket =
                 ConversionUtils.ToString(jsonLinks["Link_StrategiesSearchByMarket"]);
            AppConfiguration.GetInstance.Links.Link_StrategySummary =
                 ConversionUtils.ToString(jsonLinks["Link_StrategySummary"]);
            AppConfiguration.GetInstance.Links.Link_CompanyStrategyActionsByStrategy =
                 ConversionUtils.ToString(jsonLinks["Link_CompanyStrategyActionsByStrategy"]);
            AppConfiguration.GetInstance.Links.Link_StrategyHistoricalData =
                 ConversionUtils.ToString(jsonLinks["Link_StrategyHistoricalData"]);
            AppConfiguration.GetInstance.Links.Link_CompaniesStrategyDetails =
                 ConversionUtils.ToString(jsonLinks["Link_CompaniesStrategyDetails"]);

            /// For Backtesting User Management
            AppConfiguration.GetInstance.Links.Link_GetAllStrategies =
                ConversionUtils.ToString(jsonLinks["Link_GetAllStrategies"]);

            AppConfiguration.GetInstance.Links.Link_AddNewStrategy_StrategyBackTesting =
                ConversionUtils.ToString(jsonLinks["Link_StrategyBackTestingAddNew"]);

            AppConfiguration.GetInstance.Links.Link_DeleteStrategy_StrategyBackTesting =
                ConversionUtils.ToString(jsonLinks["Link_StrategyBackTestingDelete"]);
            AppConfiguration.GetInstance.Links.Link_UpdateStrategy_StrategyBackTesting =
                ConversionUtils.ToString(jsonLinks["Link_StrategyBackTestingUpdateStrategy"]);

            AppConfiguration.GetInstance.Links.Link_GetStrategyRunningProgress_StrategyBackTesting =
                ConversionUtils.ToString(jsonLinks["Link_GetStrategyRunningProgress"]);
            AppConfiguration.GetInstance.Links.Link_CheckIfUserBackTestingStrategyIsLoaded =
                ConversionUtils.ToString(jsonLinks["Link_CheckIfUserStrategiesIsLoaded"]);

            AppConfiguration.GetInstance.Links.Link_LoadBackTestingUserStrategies =
                ConversionUtils.ToString(jsonLinks["Link_LoadUserStrategies"]);

            AppConfiguration.GetInstance.Links.Link_FollowStrategy_StrategyBackTesting =
                ConversionUtils.ToString(jsonLinks["Link_StrategyBackTestingFollowUp"]);

            AppConfiguration.GetInstance.Links.Link_UnFollowStrategy_StrategyBackTesting =
                ConversionUtils.ToString(jsonLinks["Link_StrategyBackTestingUnFollow"]);
            AppConfiguration.GetInstance.Links.Link_Save_StrategyBackTestingAlert =
                ConversionUtils.ToString(jsonLinks["Link_StrategyBackTestingAlertsSave"]);
            AppConfiguration.GetInstance.Links.Link_Delete_StrategyBackTestingAlert =
                ConversionUtils.ToString(jsonLinks["Link_StrategyBackTestingAlertsDelete"]);
            AppConfiguration.GetInstance.Links.Link_Get_StrategyBackTestingAlerts =
                ConversionUtils.ToString(jsonLinks["Link_StrategyBackTestingAlertsGet"]);
            AppConfiguration.GetInstance.Links.Link_Get_StrategyBackTesting_StrategyWatch_Events =
                ConversionUtils.ToString(jsonLinks["Link_StrategyBackTestingGetStrategiesWatchEvents"]);
            AppConfiguration.GetInstance.Links.Link_UploadSecuredTradingStrategyFile =
             ConversionUtils.ToString(jsonLinks["Link_UploadSecuredTradingStrategyFile"]);
        }


        /// <summary>
        /// Clears the table first and then adds one entry per JSON property, keyed by the property
        /// name, with the value converted to a string. A second login therefore rebuilds the table
        /// from its own response only and leaves no old entries behind.
        /// </summary>
        private static void LoadHistoricalPricesLoader(JObject histPricesLoader)
        {
            AppConfiguration.GetInstance.Links.ht_Links_HistoricalPricesLoader.Clear();
            foreach (var property in histPricesLoader.Properties())
            {
                string value = ConversionUtils.ToString(histPricesLoader[property.Name]);
                AppConfiguration.GetInstance.Links.ht_Links_HistoricalPricesLoader.Add(property.Name,
                    value);
            }
        }

        /// <summary>
        /// For each market property, passes the property's value and the property's name to
        /// TcDataLoader.GetMarketLastTradingDate. The text it returns is split on "=", and the
        /// result is used only when there are exactly three parts. The middle part must then split
        /// on "|" into exactly two pieces: the date text and a market abbreviation. For example,
        /// "a=&lt;date&gt;|XYZ=b" yields the date text and "XYZ". Responses with any other shape
        /// are skipped without an error.
        /// </summary>
        private static void Load_LastTradingDate_PerMarket(JObject lastTradingDateInfo)
        {
            foreach (var property in lastTradingDateInfo.Properties())
            {
                string data = TickerChartLive.Loaders.TcDataLoader.GetMarketLastTradingDate(ConversionUtils.ToString
                        (lastTradingDateInfo[property.Name]), property.Name);
                string[] lst_Line = data.Trim().Split(new string[] { "=" }, StringSplitOptions.None);
                if (lst_Line.Length == 3)
                {
                    string[] lst_LastTradingDate = lst_Line[1].Split('|');
                    if (lst_LastTradingDate.Length == 2)
                    {
                        string marketAbrv = lst_LastTradingDate[1];
                        MarketRowInfo marketInfo = MarketsInfoService.Instance.GetMarketInfoByAbrv(
                            marketAbrv);
                        // Abbreviations that MarketsInfoService does not know are skipped, so no
                        // update is sent for them.
                        if (marketInfo != null)
                        {
                            // The date text must match "dd/MM/yyyy HH:mm:ss" exactly.
                            DateTime tmpDt = ConversionUtils.ParseExactToDateTime(lst_LastTradingDate[0], "dd/MM/yyyy HH:mm:ss");
                            // ToOADate counts days from 30 December 1899 and stores the time of
                            // day as a fraction. Floor drops that fraction, so 18:30 on a given
                            // day and midnight of the same day give the same whole-day number.
                            int lastTradingDate = (int)Math.Floor(tmpDt.ToOADate());
                            MarketsInfoService.Instance.UpdateMarketLastTradingDate(
                                new MarketLastTradingDateUpdateObject(marketAbrv,
                                    lastTradingDate));
                        }
                    }
                }
            }
        }
    }
}
