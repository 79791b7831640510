/*
 * Turns one streamer message into a list of market scope entries by splitting the Type,
 * Restriction, Time and AchievedValue fields on ';' and pairing their parts by position. The Time
 * list sets how many entries are tried. Each Restriction part is looked up as a company through
 * MarketsInfoService, and parts with no company are skipped. Any exception is logged and the
 * entries built so far are returned.
 */
using Common.ServerLogger;
using Common.Market;
using TickerChartLive.Services.Markets;
using System;
using System.Collections.Generic;

namespace TickerChartLive.Services.MarketScope
{
    public class MarketScopeMessagesParser
    {
        #region Public Methods

        public List<MarketScopeStreamerMessageInfo> GetMarketScopeParsedMessage(Dictionary<String, String> data)
        {
            List<MarketScopeStreamerMessageInfo> marketScopeInfos = new List<MarketScopeStreamerMessageInfo>();

            try
            {
                String[] type = GetValue("Type", data);
                String[] restriction = GetValue("Restriction", data);
                String[] timeStr = GetValue("Time", data);
                String[] achievedValueStr = GetValue("AchievedValue", data);

                // Index i is applied to every list, so if another list is shorter than Time the
                // lookup throws, the outer catch logs it, and the entries already added are
                // returned.
                for (var i = 0; i < timeStr.Length; i++)
                {
                    CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(restriction[i]);

                    if (company == null)
                    {
                        continue;
                    }

                    MarketScopeStreamerMessageInfo marketScopeInfo = new MarketScopeStreamerMessageInfo();
                    marketScopeInfo.Company = company;
                    marketScopeInfo.Type = type[i];
                    marketScopeInfo.Time = timeStr[i];
                    marketScopeInfo.AchievedValue = achievedValueStr[i];

                    marketScopeInfos.Add(marketScopeInfo);


                }
            }
            catch (Exception e)
            {
                ServerLogger.Instance.LogError(e);
            }

            return marketScopeInfos;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A missing or empty field gives an empty array, so a message without Time yields an empty
        /// list. One trailing ';' is dropped first, so "A;B;" becomes ["A","B"] instead of ending
        /// with an empty third part.
        /// </summary>
        private String[] GetValue(String fieldKey, Dictionary<String, String> fields)
        {
            if (!fields.ContainsKey(fieldKey))
            {
                return new string[] { };
            }

            var value = fields[fieldKey];

            if (String.IsNullOrEmpty(value))
            {
                return new string[] { };

            }

            //trim ";" if last extits.
            if (value.EndsWith(";"))
            {
                value = value.Substring(0, value.Length - 1);
            }

            return value.Split(';');
        }
        #endregion
    }

}
