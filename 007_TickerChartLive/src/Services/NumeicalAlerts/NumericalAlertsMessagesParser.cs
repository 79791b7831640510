/*
 * Turns one raw alert push, made of topic text and a key/value map, into a
 * NumericalAlertsStreamerMessageInfo. It returns null when the topic cannot be split (this case is
 * logged) or when the ISIN matches no known company (not logged). Interval comes from the first
 * topic part, and Time, Signal and AchievedValue come from the TIME, SIGNAL and VALUE entries.
 */
using Common;
using Common.Market;
using TickerChartLive.Services.Markets;
using System;
using System.Collections.Generic;
using Common.ServerLogger;

namespace TickerChartLive.Services.NumeicalAlerts
{
    public class NumericalAlertsMessagesParser
    {
        #region Public Methods
       
        public NumericalAlertsStreamerMessageInfo GetNumericalAlertsParsedMessage(string topic, Dictionary<string, string> data)
        {
            string[] topicSplitted = StringSearchUtil.GetTopicSplittedParts(topic);
            if (topicSplitted == null)
            {
                ServerLogger.Instance.LogErrorMessage("Invalid Topic RECEIVED : " + topic);
                return null;
            }

            // The dictionary indexer throws KeyNotFoundException if ISIN, or any key read below,
            // is missing.
            string isinKey = data["ISIN"];
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(isinKey);
            if (companyInfo == null)
            { 
                return null;
            }
            NumericalAlertsStreamerMessageInfo sectorsInfo = new NumericalAlertsStreamerMessageInfo();

            sectorsInfo.Company = companyInfo;
            sectorsInfo.Interval = topicSplitted[0];
            sectorsInfo.Time = data["TIME"];
            DateTime alertDate = ConversionUtils.ParseExactToDateTime(sectorsInfo.Time,"dd/MM/yyyy hh:mm:ss tttt");
            // ToOADate turns the parsed time into a fractional day count, so alerts can be
            // compared and sorted as plain doubles.
            sectorsInfo.DTime = alertDate.ToOADate();

            
            sectorsInfo.Signal = data["SIGNAL"];
            sectorsInfo.AchievedValue = data["VALUE"];

            return sectorsInfo;
        }
        #endregion
    }
}
