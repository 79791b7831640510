/*
 * Turns a JSON payload holding an "alerts" array into back-testing alert records keyed by alert
 * id. Each array entry supplies the id, the strategy id, mobile and e-mail settings, an optional
 * "audiofile" pair that also decides in-app delivery, and a "polist" array that is copied into the
 * selected symbols. A token that is not a JSON object yields an empty dictionary.
 */
using Common;
using Common.Market;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Loaders.BackTestingAlerts
{
    public class BackTestingAlertsParser
    {
        public Dictionary<string, clsStrategyBackTestingAlertInfo> ParseAlertsFromJson(JToken jsonToken)
        {
            var resultDictionary = new Dictionary<string, clsStrategyBackTestingAlertInfo>();

            var alertsObject = jsonToken as JObject;
            if (alertsObject == null)
            {
                return resultDictionary;
            }

            var jsonAlerts = alertsObject["alerts"] as JArray;

            for (var i = 0; i < jsonAlerts.Count; i++)
            {
                // Send_Application starts false, and only the "audiofile" field can turn it on.
                // The sendtomobile setting counts as set only when its text is exactly "on".
                var btTechnicalAlertInfo = new clsStrategyBackTestingAlertInfo()
                {
                    ID = ConversionUtils.ToString(jsonAlerts[i]["_id"]),
                    StrategyId = ConversionUtils.ToString(jsonAlerts[i]["strategy_id"]),
                    Send_MobileNotification = ConversionUtils.ToString(jsonAlerts[i]["sendtomobile"]) == "on",
                    Email = ConversionUtils.ToString(jsonAlerts[i]["emailme"]),
                    Send_Application = false
                };

                if (jsonAlerts[i]["audiofile"] != null)
                {
                    // The field is read as "flag,number". For example, "on,3" turns on in-app
                    // delivery with audio file 3, "on,abc" gives audio file 0, and a value with no
                    // comma changes neither field.
                    var audioFile = ConversionUtils.ToString(jsonAlerts[i]["audiofile"]).Split(new char[] { ',' });
                    if (audioFile.Length > 1)
                    {
                        btTechnicalAlertInfo.Send_Application = audioFile[0] == "on";
                        btTechnicalAlertInfo.AudioFile = ConversionUtils.IsNumeric(audioFile[1]) ? ConversionUtils.ToInt(audioFile[1]) : 0;
                    }
                }

                btTechnicalAlertInfo.SelectedSymbols = new string[jsonAlerts[i]["polist"].Count()];
                for (var j = 0; j < jsonAlerts[i]["polist"].Count(); j++)
                {
                    btTechnicalAlertInfo.SelectedSymbols[j] = ConversionUtils.ToString(jsonAlerts[i]["polist"][j]);
                }

                // Add throws on a repeated key, so two alerts sharing an "_id" abort the whole
                // parse.
                resultDictionary.Add(btTechnicalAlertInfo.ID, btTechnicalAlertInfo);
            }

            return resultDictionary;
        }
    }
}
