/*
 * Turns the cloud watchlists JSON into a dictionary keyed by each list's ID. Each element of the
 * data array becomes a CloudWatchlistInfo holding its name, deleted flag and companies copied as
 * strings.
 */
using Common;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Services.Watchlist;

namespace TickerChartLive.Loaders.WatchList
{
    public class WatchlistsParser
    {
        public Dictionary<string, CloudWatchlistInfo> ParseCloudWatchlists(JToken jsonData)
        {
            Dictionary<string, CloudWatchlistInfo> cloudWatchlists = new Dictionary<string, CloudWatchlistInfo>();

            JArray lists = jsonData[Fields.DATA] as JArray;

            for (int i = 0; i < lists.Count; i++)
            {
                JObject jDataList = lists[i] as JObject;

                CloudWatchlistInfo list = new CloudWatchlistInfo();

                list.ID = ConversionUtils.ToString(jDataList[Fields.ID]);
                list.Name = ConversionUtils.ToString(jDataList[Fields.NAME]);
                // IsDeleted is true only when the text equals Fields.VALUE_TRUE exactly, and any
                // other value gives false.
                list.IsDeleted = ConversionUtils.ToString(jDataList[Fields.IS_DELETED]) == Fields.VALUE_TRUE;

                JArray companies = jDataList[Fields.COMPANIES] as JArray;

                for (int j = 0; j < companies.Count; j++)
                {
                    list.Companies.Add(ConversionUtils.ToString(companies[j]));
                }

                // Dictionary.Add throws ArgumentException if two lists share an ID, so the reply
                // must hold unique IDs.
                cloudWatchlists.Add(list.ID, list);
            }

            return cloudWatchlists;
        }
    }
}
