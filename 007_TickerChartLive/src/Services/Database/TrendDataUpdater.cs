/*
 * Pulls split records and update tags for the locally stored market flat files from the live data
 * server and writes them back through FlatFilesManager. LoadHistoricalDataTrendForLive checks
 * connectivity, builds one DAILY_DATE parameter per market flat file from its stored update tag,
 * sends the request and parses the JSON reply. ProcessTrendJsonData then stores the splits first
 * and the update tags second. IsCancelled is checked between almost every step, so setting it
 * stops the run quietly at the next check. Any exception while handling the reply is logged rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Database.FlatFiles;
using Newtonsoft.Json.Linq;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Database
{
    public class TrendDataUpdater
    {
        /// <summary>
        /// Nothing in this class clears the flag, so once it is set every later call on the same
        /// instance returns without doing anything.
        /// </summary>
        public bool IsCancelled { get; set; }

        private readonly FlatFilesManager _flatFilesManager;

        public TrendDataUpdater(FlatFilesManager flatFilesManager)
        {
            _flatFilesManager = flatFilesManager;
        }

        /// <summary>
        /// No request is sent when offline, when cancelled, or when there are no market flat files
        /// to report tags for.
        /// </summary>
        public void LoadHistoricalDataTrendForLive()
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet) return;

            if (IsCancelled) return;


            List<clsHttpRequestParamsInfo> lstOfParameters = new List<clsHttpRequestParamsInfo>();

            bool userHaveAtLeast1AuthorizedMarketInFlatFiles;
            
            BuildTrendDataUrlForLive(lstOfParameters, out userHaveAtLeast1AuthorizedMarketInFlatFiles);

            if (!userHaveAtLeast1AuthorizedMarketInFlatFiles)
                return;

            if (IsCancelled) return;


            HttpDataRequest requestLastUpdates = new HttpDataRequest { BaseURL = AppConfiguration.GetInstance.Links.Link_ServerLiveDataLoader, 
                                                                       Params = lstOfParameters };

            var responce = requestLastUpdates.Send();

            if (IsCancelled) return;

            if (!string.IsNullOrEmpty(responce))
                ProcessTrendJsonData(responce);
        }


        #region Helper methods

        /// <summary>
        /// The out flag becomes true as soon as the manager returns any market flat file. With
        /// none, only the four fixed parameters are added and the caller stops. Each market adds
        /// DAILY_DATE_ followed by its Id, carrying its UpdateDailyTag.
        /// </summary>
        private void BuildTrendDataUrlForLive(List<clsHttpRequestParamsInfo> lstOfParameters, out bool userHaveAtLeast1AuthorizedMarketInFlatFiles)
        {

            // The user name is trimmed here, unlike in the historical-data request of
            // OnDemandHistoricalData.
            lstOfParameters.Add(new clsHttpRequestParamsInfo("username", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName.Trim()));
            lstOfParameters.Add(new clsHttpRequestParamsInfo("symbol", ""));
            lstOfParameters.Add(new clsHttpRequestParamsInfo("VERSION", ApplicationStateService.Instance.ApplicationVersion));
            lstOfParameters.Add(new clsHttpRequestParamsInfo("language", GlobalFlags.ApplicationLanguageString));



            var marketsFlatFiles = _flatFilesManager.GetMarketsFlatFiles();

            userHaveAtLeast1AuthorizedMarketInFlatFiles = false;
            foreach (var marketFlat in marketsFlatFiles)
            {
                userHaveAtLeast1AuthorizedMarketInFlatFiles = true;
                lstOfParameters.Add(new clsHttpRequestParamsInfo("DAILY_DATE_" + marketFlat.Id, marketFlat.UpdateDailyTag));


            }
        }

        /// <summary>
        /// Expects HAVE_MARKET_USERS_DATA at the top level and a DATA object holding SPLIT.SPLIT
        /// and LAST_UPDATE_DATES.TAGS_DATES. A false flag is turned into an exception, so the catch
        /// below logs it and nothing is stored. Splits are inserted before tags, so a failure while
        /// processing tags still leaves the splits saved, and a failure in splits skips the tags.
        /// Returning on cancellation logs nothing.
        /// </summary>
        private void ProcessTrendJsonData(string socketLog)
        {
            try
            {

                JToken json = JToken.Parse(socketLog);

                if (IsCancelled) return;
                bool saHaveMarketUsersData = ConversionUtils.ToBoolean(ConversionUtils.ToString(json["HAVE_MARKET_USERS_DATA"]));

                if (IsCancelled) return;
                if (!saHaveMarketUsersData)
                    throw new Exception("HAVE_MARKET_USERS_DATA flag returned as false");

                if (IsCancelled) return;
                JToken dataJson = json["DATA"];
                JToken splitJson = dataJson["SPLIT"];

                if (IsCancelled) return;
                InsertSplit(splitJson["SPLIT"]);

                if (IsCancelled) return;
                InsertLastUpdateTimeTags(dataJson["LAST_UPDATE_DATES"]);

            }
            catch (Exception err)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(err);
            }
        }


        /// <summary>
        /// jsonSplits is an object whose properties each hold an array of split records; the
        /// property names are used only to look those arrays up. All records are collected first
        /// and inserted in one call, so cancelling midway stores none. SPLIT_DATE is parsed as
        /// yyMMdd, and an isDeleted value of "1" marks a record as deleted.
        /// </summary>
        private void InsertSplit(JToken jsonSplits)
        {
            List<SplitInfo> lstSplits = new List<SplitInfo>();

            if (jsonSplits.Count() > 0)
            {
                foreach (JProperty key in jsonSplits)
                {
                    if (IsCancelled) return;

                    JToken splitsObj = jsonSplits[key.Name];

                    for (int i = 0; i < splitsObj.Count(); i++)
                    {
                        if (IsCancelled) return;

                        JToken values = splitsObj[i];

                        SplitInfo split = new SplitInfo
                            {
                                SplitDate = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(values["SPLIT_DATE"]), "yyMMdd").ToOADate(),
                                CompanyId = ConversionUtils.ToInt(ConversionUtils.ToString(values["COMPANY_ID"])),
                                Ratio = ConversionUtils.ToFloat(ConversionUtils.ToString(values["RATIO"])),
                                BonusShares = ConversionUtils.ToFloat(ConversionUtils.ToString(values["BONUS_SHARES"])),
                                RightIssue = ConversionUtils.ToFloat(ConversionUtils.ToString(values["RIGHT_ISSUE"])),
                                CashDividend = ConversionUtils.ToFloat(ConversionUtils.ToString(values["CASH_DIVIDEND"])),
                                StockSplit = ConversionUtils.ToFloat(ConversionUtils.ToString(values["STOCK_SPLIT"])),
                                StockDividend = ConversionUtils.ToFloat(ConversionUtils.ToString(values["STOCK_DIVIDEND"])),
                                ExtraDividend = ConversionUtils.ToFloat(ConversionUtils.ToString(values["EXTRA_DIVIDEND"])),
                                IsDeleted = ConversionUtils.ToString(values["isDeleted"]) == "1"
                            };

                        lstSplits.Add(split);
                    }
                }

                if (IsCancelled) return;

                _flatFilesManager.InsertSplits(lstSplits);
            }
        }

        /// <summary>
        /// Builds a map from each TAGS_DATES property name to a LastUpdateInfo carrying its date
        /// string; if a name repeats, the later value overwrites the earlier one. Unlike
        /// InsertSplits, the manager is called even when the map is empty.
        /// </summary>
        private void InsertLastUpdateTimeTags(JToken jsonLastUpdateDates)
        {
            Dictionary<string, LastUpdateInfo> lastUpdatesTags = new Dictionary<string, LastUpdateInfo>();

            JToken tagsJson = jsonLastUpdateDates["TAGS_DATES"];

            if (tagsJson.Count() > 0)
            {
                foreach (JProperty key in tagsJson)
                {
                    if (IsCancelled) return;

                    var keyName = key.Name;
                    var dateValue = ConversionUtils.ToString(tagsJson[key.Name]);

                    if (lastUpdatesTags.ContainsKey(keyName))
                        lastUpdatesTags[keyName].Daily_Date = dateValue;
                    else
                    {
                        var lastUpdateDatarow = new LastUpdateInfo
                            {
                                Daily_Date = dateValue
                            };

                        lastUpdatesTags.Add(keyName, lastUpdateDatarow);
                    }
                }
            }

            if (IsCancelled) return;

            _flatFilesManager.UpdataTimeTag(lastUpdatesTags);
        }

        #endregion
    }
}
