/*
 * Base for the services that apply a login response to application state. Subclasses implement
 * LoadData, which receives the login info, and HandleExternalUrls. The virtual handlers each read
 * one part of the response and write it into a shared singleton: proxy, subscriptions, filters,
 * loggers, historical data, support contacts or link tables. Flags are true only when the value's
 * string form equals JsonKeys.Login.General.True. The two message lists are kept on the instance
 * for callers to read. Last trading dates are fetched per market and written to
 * MarketsInfoService, and tick-size data is fetched and returned as parsed JSON.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common;
using Common.Market;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Services.Database;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.GUID;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Proxy;
using TickerChartLive.Services.WorkSpace;

#endregion

namespace TickerChartLive.Services.Login
{
    public abstract class LoadEssetionalDataService
    {
        #region Properties

        /// <summary>
        /// Filled only by HandleAdvanceMessages, which replaces the whole list; null until that
        /// handler has run.
        /// </summary>
        private List<string> _AdvancedMessages;
        public List<string> AdvancedMessages
        {
            get { return _AdvancedMessages; }
            protected set { _AdvancedMessages = value; }
        }

        /// <summary>
        /// Filled only by HandleSimpleMessages, which replaces the whole list; null until that
        /// handler has run.
        /// </summary>
        private List<string> _AdvertisementsMessages;
        public List<string> AdvertisementsMessages
        {
            get { return _AdvertisementsMessages; }
            protected set { _AdvertisementsMessages = value; }
        }
        #endregion

        #region Methods

        #region Abstract Methods
        public abstract void LoadData(JToken jsonLoginInfo);
        protected abstract void HandleExternalUrls(JObject data);
        #endregion

        #region Virtual Methods
        /// <summary>
        /// ResetState runs before the key check, so it is called whether or not this login has a
        /// proxy. With a key, the server and ping URLs must both be non-empty, or an exception
        /// stops the handler before CheckIfRunning and the cached-URL load.
        /// </summary>
        protected virtual void HandleProxyServerData(JObject data)
        {
            JObject ProxyServerInfo = data[JsonKeys.Login.Proxy.Data] as JObject;
            ProxyServerService.Instance.ResetState();

            if (ProxyServerInfo[JsonKeys.Login.Proxy.Key] != null)
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.ProxyServerActivated, "", "");
                // The URL is stored before it is checked, so an empty value is already assigned
                // when the exception below is thrown.
                ProxyServerService.Instance.ServerURL = ConversionUtils.ToString(ProxyServerInfo[JsonKeys.Login.Proxy.Key]);
                if (string.IsNullOrEmpty(ProxyServerService.Instance.ServerURL))
                    throw new Exception("There is no Valid Server Url found on the remote server to test the connection for the proxy server");

                ProxyServerService.Instance.PingURL = ConversionUtils.ToString(ProxyServerInfo[JsonKeys.Login.Proxy.Value]);
                if (string.IsNullOrEmpty(ProxyServerService.Instance.PingURL))
                    throw new Exception("There is no Valid Ping Url found on the remote server to test the connection for the proxy server");

                ProxyServerService.Instance.CheckIfRunning();

                #region Load Cached Urls
                ProxyServerService.Instance.LoadCachedUrls(ConversionUtils.ToString(ProxyServerInfo[JsonKeys.Login.Proxy.CachedUrls]));
                #endregion
            }
            else 
                ServerLogger.Instance.LogAction(ServerLogMessageType.ProxyServerIsDeActivated, "", "");
        }

        /// <summary>
        /// Overwrites the user id on every call, even when the key is absent.
        /// </summary>
        protected virtual void HandleUserID(JObject data)
        {
            ApplicationStateService.Instance.UserID = ConversionUtils.ToString(data[JsonKeys.Login.UserProperties.UserID]);
        }

        protected virtual void HandleLeastEndDateMessage(JObject data)
        {
            CurrentSubscriptionsService.Instance.LeastEndDateMessage = ConversionUtils.ToString(data[JsonKeys.Login.UserProperties.LeastEndDateMessage]);
        }

        /// <summary>
        /// Any value whose string form is not JsonKeys.Login.General.True clears the flag.
        /// </summary>
        protected virtual void HandleSubscriptionNearlyEnds(JObject data)
        {
            string State = ConversionUtils.ToString(data[JsonKeys.Login.UserProperties.AlertForSubscriptionEnds]);
            CurrentSubscriptionsService.Instance.IsSubscriptionNearlyEnds = State == JsonKeys.Login.General.True;
        }

        /// <summary>
        /// Unlike the other flag handlers, a missing key leaves IsSuperUser at its previous value
        /// instead of setting it to false.
        /// </summary>
        protected virtual void HandleSuperUser(JObject data)
        {
            if (data[JsonKeys.Login.UserProperties.SuperUser] != null)
            {
                bool superUser = ConversionUtils.ToString(data[JsonKeys.Login.UserProperties.SuperUser]) == JsonKeys.Login.General.True;
                TcAppSharedMethods.IsSuperUser = superUser;
            }
        }

        protected virtual void HandleCompaniesFlags(JObject data)
        {
            #region Load Names Flags Information
            JArray companiesInfo = data[JsonKeys.Login.CompaniesNamesFlag.Data] as JArray;

            // A new Hashtable replaces the old one, so entries from an earlier login do not
            // survive.
            ApplicationStateService.Instance.ApplicationProperties.LoserCompaniesFlag.CompanyFlag = new System.Collections.Hashtable();
            for (int i = 0; i < companiesInfo.Count; i++)
            {
                JObject companyInfo = companiesInfo[i] as JObject;

                // Each entry keyed by its stock code is stored as "code,name,flag". For example,
                // stock "A1", name "N" and flag "F" give "A1,N,F".
                string q = ConversionUtils.ToString(companyInfo[JsonKeys.Login.CompaniesNamesFlag.Stock]);
                string s = ConversionUtils.ToString(companyInfo[JsonKeys.Login.CompaniesNamesFlag.Name]);
                string f = ConversionUtils.ToString(companyInfo[JsonKeys.Login.CompaniesNamesFlag.Flag]);

                // If a stock code repeats, the first entry wins and later ones are ignored.
                if (!ApplicationStateService.Instance.ApplicationProperties.LoserCompaniesFlag.CompanyFlag.ContainsKey(q))
                    ApplicationStateService.Instance.ApplicationProperties.LoserCompaniesFlag.CompanyFlag.Add(q, string.Concat(q, ",", s, ",", f));
            }
            #endregion
        }

        protected virtual void HandleSendFiltersToServerState(JObject data)
        {
            string state = ConversionUtils.ToString(data[JsonKeys.Login.DataServer.SendFiltersToDataServer]);
            MarketWatchFilterService.Instance.CanSendFiltersToServer = state == JsonKeys.Login.General.True;
        }

        protected virtual void HandleNeedNotifyUserAboutSharedWorkSpaceState(JObject data)
        {
            string state = ConversionUtils.ToString(data[JsonKeys.Login.WorkSpace.WorkSpace_NeedToNotifyUserWhenUsingSharedWorkspaceIsEnabled]);
            WorkSpaceService.Manager.NeedToNotifyUserAboutSharedWorkSpace = state == JsonKeys.Login.General.True;
        }

        protected virtual void HandleLogUsageEnablityState(JObject data)
        {
            string state = ConversionUtils.ToString(data[JsonKeys.Login.ServerLogger.UsageLogging]);
            ServerLogger.Instance.Application_EnableUsageLogs = state == JsonKeys.Login.General.True;
        }

        protected virtual void HandleChartDataFromServerState(JObject data)
        {
            string state = ConversionUtils.ToString(data[JsonKeys.Login.DataServer.FlatFilesIsEnabled]);
            // On Mac flat files are always used. Elsewhere it depends on the server flag.
            HistoricalDataService.Instance.UseFlatFiles = GlobalFlags.IsMac || state == JsonKeys.Login.General.True;
        }

        protected virtual void HandleExceptionsLogEnablityState(JObject data)
        {
            string state = ConversionUtils.ToString(data[JsonKeys.Login.ServerLogger.ExceptionsLogging]);
            ServerLogger.Instance.Application_EnableExceptionLogs = state == JsonKeys.Login.General.True;
        }

        /// <summary>
        /// The value is read as a string and then converted to a long before being passed on as the
        /// timer interval.
        /// </summary>
        protected virtual void HandleSendingGUIDInterval(JObject data)
        {
            GUIDService.Instance.SetGUIDTimerInterval(ConversionUtils.ToLong(ConversionUtils.ToString(data[JsonKeys.Login.Http.TimerInterval])));
        }

        /// <summary>
        /// Converted the same way, string first and then int, and written straight into the logging
        /// singleton's limit.
        /// </summary>
        protected virtual void HandleMaximumAllowedSubscribedTopicsPerMarket(JObject data)
        {
            SubscribedIndicatorsCountLogging.GetInstance.MAX_ALLOWED_SUBSCRIBED_TOPICS_PER_MARKET = ConversionUtils.ToInt(ConversionUtils.ToString(data[JsonKeys.Login.DataServer.MaximumAllowedSubscribedTopicsPerMarket]));
        }

        protected virtual void HandelTechnicalSupportInfo(JObject data)
        {
            JObject TechInfo = data[JsonKeys.Login.TechnicalSupport.Data] as JObject;
            ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.Name = ConversionUtils.ToString(TechInfo[JsonKeys.Login.TechnicalSupport.Name]);
            ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.Email = ConversionUtils.ToString(TechInfo[JsonKeys.Login.TechnicalSupport.Email]);
            ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.Number = ConversionUtils.ToString(TechInfo[JsonKeys.Login.TechnicalSupport.Number]);
        }

        /// <summary>
        /// Each property of the contact-info object is one language block. The same seven keys are
        /// read from every block, and the property name decides which set of TechnicalSupport
        /// fields receives the values.
        /// </summary>
        protected virtual void HandelTechnicalSupportContactDetails(JObject data)
        {
            JObject ContactInfo = data[JsonKeys.Login.Documentation.ContactInfo] as JObject;
            foreach (JProperty item in ContactInfo.Properties())
            {
                JObject itemContactDetails = ContactInfo[item.Name] as JObject;
                string WorkingDaysStartDay = ConversionUtils.ToString(itemContactDetails[JsonKeys.Login.Documentation.WorkingDaysStartDayInArabic]);
                string WorkingDaysEndDay = ConversionUtils.ToString(itemContactDetails[JsonKeys.Login.Documentation.WorkingDaysEndDayInArabic]);
                string WorkingDaysStartTime = ConversionUtils.ToString(itemContactDetails[JsonKeys.Login.Documentation.WorkingDaysStartTimeInArabic]);
                string WorkingDaysEndTime = ConversionUtils.ToString(itemContactDetails[JsonKeys.Login.Documentation.WorkingDaysEndTimeInArabic]);
                string SaudiPhone = ConversionUtils.ToString(itemContactDetails[JsonKeys.Login.Documentation.SaudiPhoneInArabic]);
                string InternationalPhone = ConversionUtils.ToString(itemContactDetails[JsonKeys.Login.Documentation.InternationalPhoneInArabic]);
                string WhatsAppPhone = ConversionUtils.ToString(itemContactDetails[JsonKeys.Login.Documentation.WhatsAppPhoneInArabic]);

                // Only the names "Arabic" and "English" are matched. Any other block is read but
                // discarded.
                switch (item.Name)
                {
                    case "Arabic":
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysStartDayInArabic = WorkingDaysStartDay;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysEndDayInArabic = WorkingDaysEndDay;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysStartTimeInArabic = WorkingDaysStartTime;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysEndTimeInArabic = WorkingDaysEndTime;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.SaudiPhoneInArabic = SaudiPhone;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.InternationalPhoneInArabic = InternationalPhone;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WhatsAppPhoneInArabic = WhatsAppPhone;
                        break;
                    case "English":
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysStartDayInEnglish = WorkingDaysStartDay;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysEndDayInEnglish = WorkingDaysEndDay;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysStartTimeInEnglish = WorkingDaysStartTime;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysEndTimeInEnglish = WorkingDaysEndTime;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.SaudiPhoneInEnglish = SaudiPhone;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.InternationalPhoneInEnglish = InternationalPhone;
                        ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WhatsAppPhoneInEnglish = WhatsAppPhone;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds one display string per message and replaces AdvancedMessages with the new list.
        /// An empty array gives an empty list.
        /// </summary>
        protected virtual void HandleAdvanceMessages(JObject data)
        {
            JArray messages = data[JsonKeys.Login.LoginDataError.Messages] as JArray;

            List<string> advancedMessages = new List<string>();
            for (int i = 0; i < messages.Count; i++)
            {
                JObject messageData = messages[i] as JObject;

                string messageTitle = ConversionUtils.ToString(messageData[JsonKeys.Login.LoginDataError.MessageTitle]);
                string messageDesc = ConversionUtils.ToString(messageData[JsonKeys.Login.LoginDataError.MessageDescription]);
                string messageDesc2 = ConversionUtils.ToString(messageData[JsonKeys.Login.LoginDataError.MessageDescriptionSecondTier]);
                string messageFooter = ConversionUtils.ToString(messageData[JsonKeys.Login.LoginDataError.MessageFooter]);

                // Layout: Title constant and title, one EOL, description, two EOLs, second-tier
                // description, two EOLs, footer.
                string message = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}", JsonKeys.Login.LoginDataError.Title, messageTitle,
                    JsonKeys.Login.LoginDataError.EOL, messageDesc, JsonKeys.Login.LoginDataError.EOL + JsonKeys.Login.LoginDataError.EOL, messageDesc2,
                    JsonKeys.Login.LoginDataError.EOL + JsonKeys.Login.LoginDataError.EOL, messageFooter);

                advancedMessages.Add(message);
            }
            AdvancedMessages = advancedMessages;
        }

        /// <summary>
        /// Each array element is converted to a string as is. The resulting list replaces
        /// AdvertisementsMessages.
        /// </summary>
        protected virtual void HandleSimpleMessages(JObject data)
        {
            JArray adsMessages = data[JsonKeys.Login.LoginDataError.AdvertisementsMessages] as JArray;

            List<string> advertisementsMessages = new List<string>();
            for (int i = 0; i < adsMessages.Count; i++)
            {
                advertisementsMessages.Add(ConversionUtils.ToString(adsMessages[i]));
            }
            AdvertisementsMessages = advertisementsMessages;
        }

        /// <summary>
        /// The existing dictionary is cleared in place and refilled, one entry per property:
        /// property name to URL. Any other holder of the same dictionary sees the new contents.
        /// </summary>
        protected virtual void HandleHistoricalPricesLoader(JObject histPricesLoader)
        {
            AppConfiguration.GetInstance.Links.ht_Links_HistoricalPricesLoader.Clear(); 
            foreach (JProperty property in histPricesLoader.Properties())
            {
                string url = ConversionUtils.ToString(histPricesLoader[property.Name]);
                AppConfiguration.GetInstance.Links.ht_Links_HistoricalPricesLoader.Add(property.Name, url);
            }
        }

        /// <summary>
        /// Same pattern as the prices loader: clear in place, then add one name-to-URL entry per
        /// property.
        /// </summary>
        protected virtual void HandleTradesHistory(JObject historicalTrades)
        {
            AppConfiguration.GetInstance.Links.ht_Links_HistoricalCompanyTradesPrices.Clear(); 
            foreach (JProperty property in historicalTrades.Properties())
            {
                string url = ConversionUtils.ToString(historicalTrades[property.Name]);
                AppConfiguration.GetInstance.Links.ht_Links_HistoricalCompanyTradesPrices.Add(property.Name, url);
            }
        }

        /// <summary>
        /// Wait blocks the calling thread until the task from ForEachAsync completes. Each market
        /// is handled by GetLastTradingDate, with the whole info object passed as its first extra
        /// parameter.
        /// </summary>
        protected virtual void HandleLastTradingDatePerMarket(JObject lastTradingDateInfo)
        {
            AsyncUtils.ForEachAsync<JProperty>(GetLastTradingDate, lastTradingDateInfo.Properties(), lastTradingDateInfo).Wait();
        }

        /// <summary>
        /// Does its work synchronously and always returns a completed task. Every exception is
        /// caught and logged here, so the returned task never faults. Markets unknown by
        /// abbreviation, and responses in an unexpected shape, are skipped silently.
        /// </summary>
        private Task GetLastTradingDate(JProperty key, params object[] parameters)
        {
            try
            {
                JObject lastTradingDateInfo = (JObject)parameters[0];
                string market = key.Name;
                if (MarketsInfoService.Instance.GetMarketInfoByAbrv(market) == null)
                {
                    return Task.FromResult(0);
                }

                string lastTradingDateMsg = ConversionUtils.ToString(lastTradingDateInfo[key.Name]);

                if (string.IsNullOrEmpty(lastTradingDateMsg))
                {
                    // An empty URL is treated as an error. It is thrown only to reach the catch
                    // below, which logs it, and the next market still runs.
                    throw new Exception("No last trading date URL found");
                }

                string reuters_info = TcDataLoader.GetMarketLastTradingDate(lastTradingDateMsg, key.Name);

                if (string.IsNullOrEmpty(reuters_info))
                {
                    throw new CustomLoaderException("There is not last trading date info returned back from the server.");
                }

                // The trimmed response must split on MessageContract.EOL into exactly three parts.
                // Only the middle part is used, and it must hold exactly two '|'-separated fields,
                // the second being the date.
                string[] contentSplitter = reuters_info.Trim().Split(new string[] { MessageContract.EOL }, StringSplitOptions.None);

                if (contentSplitter.Length != 3)
                {
                    return Task.FromResult(0);
                }

                string[] marketInfoData = contentSplitter[1].Split('|');

                if (marketInfoData.Length != 2)
                {
                    return Task.FromResult(0);
                }

                // The date is parsed with the pattern "d-MMM-yyyy". ToOADate gives days since 30
                // Dec 1899, with the time as a fraction. Math.Floor keeps only the day, so
                // 45000.75 becomes 45000.
                DateTime lastTradingDate = ConversionUtils.ParseExactToDateTime(marketInfoData[1], "d-MMM-yyyy");
                int lastTradingDateOA = (int)Math.Floor(lastTradingDate.ToOADate());

                MarketsInfoService.Instance.UpdateMarketLastTradingDate(
                    new MarketLastTradingDateUpdateObject(market, lastTradingDateOA)
                    );
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return Task.FromResult(0);
        }

        /// <summary>
        /// Unlike the two link handlers above, this one assigns a new Dictionary instead of
        /// clearing the old one. Code still holding the previous dictionary keeps its old entries.
        /// </summary>
        protected void HandleAlertsHistory(JObject alertsHistory)
        {
            AppConfiguration.GetInstance.Links.ht_Links_HistoricalMaAndBT = new Dictionary<string, string>();
            foreach (JProperty property in alertsHistory.Properties())
            {
                string url = ConversionUtils.ToString(alertsHistory[property.Name]);
                AppConfiguration.GetInstance.Links.ht_Links_HistoricalMaAndBT.Add(property.Name, url);
            }
        }

        /// <summary>
        /// Sends a request to dataUrl and parses the reply as JSON. It returns null for an empty
        /// reply, and also when the request or the parse throws, after logging the error, so
        /// callers must handle null.
        /// </summary>
        protected JToken HandleMarketsTickSize(string dataUrl)
        {
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.BaseURL = dataUrl;
                string data = request.Send();
                if (!string.IsNullOrEmpty(data))
                {
                    return JToken.Parse(data);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        #endregion 

        #endregion
    }
}
