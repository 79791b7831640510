/*
 * Converts alerts between server JSON and the app's alert objects, in both directions. ParseAlerts
 * turns a JSON array into an AlertsHolder of clsAlertInfo. It skips deleted entries and, when
 * GlobalFlags.IsTrendPlusRealTime is set, FILTER and NORMAL ones. ReadAlertsHistoryFromJson builds
 * history entries linked to alerts already held by AlertsService.Instance.Alerts, so the alerts
 * list has to be loaded before history is read. For saving, GetAlertInfoAsJson uses
 * GetAlertEquationForServer for the "equation" text and serializes a request whose keys mirror the
 * ones ParseAlerts reads; ParseSaveAlertResponse takes the alert_id from the reply.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TickerChartLive.Services;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Alerts;
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.Alerts
{
    public class AlertsParser
    {
        #region Parse alerts and alerts history

        /// <summary>
        /// jsonToken is expected to be a JArray; each element is a JObject describing one alert,
        /// and the parsed alerts are added to a new holder in array order.
        /// </summary>
        public AlertsService.AlertsHolder ParseAlerts(JToken jsonToken)
        {
            var alertsHolder = new AlertsService.AlertsHolder();
            var jarray = jsonToken as JArray;
            for (var i = 0; i < jarray.Count; i ++)
            {
                var alertInfo = new clsAlertInfo();
                var jobj = jarray[i] as JObject;

                // is_deleted is checked before any other field, so a deleted entry is skipped even
                // when its alert_type or dates would not parse.
                alertInfo.IsDeleted = ConversionUtils.ToInt(ConversionUtils.ToString(jobj["is_deleted"])) == 1;
                if (alertInfo.IsDeleted)
                    continue;

                var strAlertType = ConversionUtils.ToString(jobj["alert_type"]);

                // Enum.Parse throws ArgumentException for text that is not an AlertType name, and
                // nothing in this method catches it, so it leaves the whole call.
                alertInfo.AlertType = (AlertType)Enum.Parse(typeof(AlertType), strAlertType);
                // In trend-plus-realtime mode FILTER and NORMAL alerts are left out of the holder
                // entirely.
                if (GlobalFlags.IsTrendPlusRealTime && (alertInfo.AlertType == AlertType.FILTER || alertInfo.AlertType == AlertType.NORMAL))
                    continue;

                alertInfo.ID = ConversionUtils.ToString(jobj["alert_id"]);
                alertInfo.CreatedAt = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jobj["created_at"]), "yyyy-MM-dd HH:mm:ss");
                alertInfo.ExpiryTime = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jobj["expiry_time"]), "yyyy-MM-dd HH:mm:ss");
                alertInfo.UpdatedAt = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jobj["updated_at"]), "yyyy-MM-dd HH:mm:ss");

                // Alerts in the FOLDER_A_FEW_SYMBOLS folder build their equation from the
                // space-separated "equation" text instead of the "condition" JSON. The tokens are
                // taken as operand, operation, operand, so "X > 5" gives operands X and 5 and
                // operation ">"; fewer than three tokens would index past the array.
                if (ConversionUtils.ToString(jobj["group_name"]) == AlertsOrganizeInFoldersControl.FOLDER_A_FEW_SYMBOLS)
                {
                    var strings = ConversionUtils.ToString(jobj["equation"]).Split(' ');
                    alertInfo.EquationDescriptionInfo = new NormalAlertEquation { Operands = new List<string>() };
                    alertInfo.EquationDescriptionInfo.Operands.Add(strings[0]);
                    alertInfo.EquationDescriptionInfo.Operands.Add(strings[2]);
                    alertInfo.EquationDescriptionInfo.Operation = strings[1];
                }
                else
                {
                    // Otherwise "condition" is deserialized into the equation class that matches
                    // AlertType; any other type leaves EquationDescriptionInfo unset.
                    switch (alertInfo.AlertType)
                    {
                        case AlertType.TECHNICAL:
                            alertInfo.EquationDescriptionInfo = JsonConvert.DeserializeObject<TechnicalAlertEquation>(ConversionUtils.ToString(jobj["condition"]));
                            break;
                        case AlertType.TREND:
                            alertInfo.EquationDescriptionInfo = JsonConvert.DeserializeObject<TrendAlertEquation>(ConversionUtils.ToString(jobj["condition"]));
                            break;
                        case AlertType.FILTER:
                            alertInfo.EquationDescriptionInfo = JsonConvert.DeserializeObject<FilterAlertEquation>(ConversionUtils.ToString(jobj["condition"]));
                            break;
                        case AlertType.NORMAL:
                            alertInfo.EquationDescriptionInfo = JsonConvert.DeserializeObject<NormalAlertEquation>(ConversionUtils.ToString(jobj["condition"]));
                            break;
                        case AlertType.ORDER:
                            alertInfo.EquationDescriptionInfo = JsonConvert.DeserializeObject<OrderAlertEquation>(ConversionUtils.ToString(jobj["condition"]));
                            break;
                        default:
                            break;
                    }
                }

                alertInfo.IsExpired = ConversionUtils.ToInt(ConversionUtils.ToString(jobj["is_expired"])) == 1;
                alertInfo.IsPaused = ConversionUtils.ToInt(ConversionUtils.ToString(jobj["is_paused"])) == 1;
                // Archived state comes from is_archived_at holding any non-empty value, not from a
                // 0/1 flag like the fields above.
                alertInfo.IsAchived = !String.IsNullOrEmpty(ConversionUtils.ToString(jobj["is_archived_at"]));
                alertInfo.ReactivateOption = ConversionUtils.ToString(jobj["reactive_cron_expression"]);

                alertInfo.Interval = ConversionUtils.ToString(jobj["interval"]);
                // Market reuses group_name, the same field that chose the folder branch above.
                alertInfo.Market = ConversionUtils.ToString(jobj["group_name"]);

                // symbols must be present as an array of objects each carrying a "symbol" key; a
                // missing key leaves jSymbols null before Count is read.
                var jSymbols = jobj["symbols"] as JArray;
                alertInfo.Symbols = new string[jSymbols.Count];
                for (int j = 0; j < jSymbols.Count; j++)
                {
                    alertInfo.Symbols[j] = ConversionUtils.ToString(jSymbols[j]["symbol"]);
                }
                alertInfo.Message = ConversionUtils.ToString(jobj["message"]);

                // An Application_Method is created for every alert even when send_message_by has
                // no Application entry; the email, SMS and mobile methods stay unset unless
                // listed.
                alertInfo.AlertMethods = new clsAlertMethods();
                alertInfo.AlertMethods.Application_Method = new clsAlertMethodParam_APP();
                // The null and Any checks let a missing or empty send_message_by skip the loop.
                if (jobj["send_message_by"] != null && jobj["send_message_by"].Any())
                {
                    var strMethods = jobj["send_message_by"] as JArray;
                    for (int j = 0; j < strMethods.Count(); j++)
                    {
                        var strMethodType = ConversionUtils.ToString(strMethods[j]["method_id"]);
                        var methodType = (AlertMethodType)(Enum.Parse(typeof(AlertMethodType), strMethodType));

                        var value = ConversionUtils.ToString(strMethods[j]["value"]);

                        switch (methodType)
                        {
                            case AlertMethodType.Application:
                                // The Application value is either one number or a "flag-number"
                                // pair. "True-3" takes ShowPopUp from "True" and Alert 3, while
                                // "3" (one part) forces ShowPopUp true and reads Alert 3; an empty
                                // part or value gives Alert 0.
                                var subValues = value.Split('-');
                                if (subValues.Length != 2)
                                {
                                    alertInfo.AlertMethods.Application_Method.ShowPopUp = true;
                                    alertInfo.AlertMethods.Application_Method.Alert = (String.IsNullOrEmpty(value)) ? 0 : ConversionUtils.ToInt(value);
                                }
                                else
                                {
                                    alertInfo.AlertMethods.Application_Method.ShowPopUp = ConversionUtils.ToBoolean(subValues[0]);
                                    alertInfo.AlertMethods.Application_Method.Alert = (String.IsNullOrEmpty(subValues[1])) ? 0 : ConversionUtils.ToInt(subValues[1]);
                                }
                                break;

                            case AlertMethodType.EMAIL:
                                alertInfo.AlertMethods.Email_Method = new clsAlertMethodParam_EMAIL();
                                alertInfo.AlertMethods.Email_Method.Email = value;
                                break;

                            case AlertMethodType.SMS:
                                alertInfo.AlertMethods.SMS_Method = new clsAlertMethodParam_SMS();
                                // The SMS value is "code-number" split on '-'; the first part is
                                // the country code and the second the mobile number, so a value
                                // with no dash has no subs[1].
                                var subs = value.Split('-');
                                alertInfo.AlertMethods.SMS_Method.CountryCode = subs[0];
                                alertInfo.AlertMethods.SMS_Method.MobileNumber = subs[1];
                                break;

                            case AlertMethodType.MOBILE:
                                // Only the presence of the mobile method is recorded; its value is
                                // not read, matching the fixed "#" that GetAlertInfoAsJson sends
                                // for it.
                                alertInfo.AlertMethods.Mobile_Method = new clsAlertMethodParam_MOBILE();
                                break;

                            default:
                                break;
                        }
                    }
                }

                alertsHolder.AddAlertInfo(alertInfo);
            }

            return alertsHolder;
        }

        /// <summary>
        /// Each history entry is matched by alert_id to an alert already in
        /// AlertsService.Instance.Alerts. Entries whose alert is not found are dropped, not kept
        /// without a parent.
        /// </summary>
        public AlertsService.AlertsHistoryHolder ReadAlertsHistoryFromJson(JToken jsonToken)
        {
            var jarray = jsonToken as JArray;
            var alertsHistory = new AlertsService.AlertsHistoryHolder();

            for (int i = 0; i < jarray.Count(); i++)
            {
                clsAlertHistoryInfo alertHistory = new clsAlertHistoryInfo();
                var jobj = jarray[i] as JObject;

                var alertId = ConversionUtils.ToString(jobj["alert_id"]);
                alertHistory.Parent = AlertsService.Instance.Alerts.GetAlertInfoById(alertId);
                if (alertHistory.Parent != null)
                {
                    var symbol = ConversionUtils.ToString(jobj["symbol"]);
                    // The raw symbol string is resolved through MarketsInfoService into the
                    // company symbol stored on the entry.
                    alertHistory.Symbol = MarketsInfoService.Instance.GetCompanySymbol(symbol);
                    alertHistory.AlertTime = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(jobj["latest_status_time"]), "yyyy-MM-dd HH:mm:ss");

                    // FILTER alerts get an empty Price. For other alerts the server value is
                    // inserted into the translated "value" format text, and the result is passed
                    // with GlobalFlags.IsArabic to the right-to-left helper.
                    alertHistory.Price = alertHistory.Parent.AlertType == AlertType.FILTER ? "" : TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, String.Format(TcTextTranslation.ArabizingFormText("value", 8), ConversionUtils.ToString(jobj["value"])));

                    alertsHistory.AddAlertHistoryInfo(alertHistory);
                }
            }

            return alertsHistory;
        }

        #endregion

        #region Save alert

        /// <summary>
        /// The save reply is a JSON object; only its alert_id is returned.
        /// </summary>
        public string ParseSaveAlertResponse(JToken jsonToken)
        {
            var jobj = jsonToken as JObject;
            return ConversionUtils.ToString(jobj["alert_id"]);
        }

        /// <summary>
        /// Builds the save request body. It returns null when the equation text is null or empty,
        /// which includes a rejected trend date or an unknown company, and also when any exception
        /// is thrown, which is logged first.
        /// </summary>
        public static string GetAlertInfoAsJson(clsAlertInfo alertInfo)
        {
            try
            {
                var requestDictionary = new Dictionary<string, Object>();
                requestDictionary.Add("alert_type", alertInfo.AlertType.ToString());
                requestDictionary.Add("interval", alertInfo.Interval);

                // The equation is built before the remaining fields are added, so a failed trend
                // check ends the call here. For trend alerts it also shortens the stored dates in
                // place, and that change then shows up in "condition" below.
                var alertEquationText = GetAlertEquationForServer(alertInfo);
                if (String.IsNullOrEmpty(alertEquationText))
                    return null;

                // Technical formulas are first converted to the server format, and then the
                // alert's interval is appended to each indicator in the converted text.
                if (alertInfo.AlertType == AlertType.TECHNICAL)
                {
                    alertEquationText = FormulaUtilities.ConvertFormulaToServerFormat(alertEquationText);
                    alertEquationText = FormulaUtilities.Append_Interval_To_EachIndicator_In_Formula(alertEquationText, alertInfo.Interval);
                }

                // Runs of spaces are collapsed after every rewrite, so the stored equation has
                // single spaces, which the FOLDER_A_FEW_SYMBOLS branch of ParseAlerts splits on.
                alertEquationText = ConversionUtils.MultipleSpacesToSingleSpace(alertEquationText);
                requestDictionary.Add("equation", alertEquationText);
                requestDictionary.Add("condition", JsonConvert.SerializeObject(alertInfo.EquationDescriptionInfo, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii }));

                // The expiry uses the same invariant "yyyy-MM-dd HH:mm:ss" pattern that
                // ParseAlerts parses created_at, expiry_time and updated_at with.
                requestDictionary.Add("expiry_time", String.Format(alertInfo.ExpiryTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
                // is_trend is 1 only for FILTER alerts and 0 for every other type, TREND included.
                requestDictionary.Add("is_trend", alertInfo.AlertType == AlertType.FILTER ? 1 : 0);
                requestDictionary.Add("group_name", alertInfo.Market);
                requestDictionary.Add("message", alertInfo.Message);
                requestDictionary.Add("language", GlobalFlags.ApplicationLanguageString.ToLower());


                // Each enabled delivery method becomes a {value, method_id} pair, the shape
                // ParseAlerts reads from send_message_by. method_id is the enum name, which
                // ParseAlerts turns back with Enum.Parse.
                List<Dictionary<string, string>> dicMthodTypes = new List<Dictionary<string, string>>();
                if (alertInfo.AlertMethods.SendToApplication())
                {
                    var dic1 = new Dictionary<string, string>();
                    dic1.Add("value", alertInfo.AlertMethods.Application_Method.ToString());
                    dic1.Add("method_id", alertInfo.AlertMethods.Application_Method.MethodType.ToString());
                    dicMthodTypes.Add(dic1);
                }
                if (alertInfo.AlertMethods.SendToEmail())
                {
                    var dic2 = new Dictionary<string, string>();
                    dic2.Add("value", alertInfo.AlertMethods.Email_Method.ToString());
                    dic2.Add("method_id", alertInfo.AlertMethods.Email_Method.MethodType.ToString());
                    dicMthodTypes.Add(dic2);
                }
                if (alertInfo.AlertMethods.SendToSMS())
                {
                    var dic3 = new Dictionary<string, string>();
                    dic3.Add("value", alertInfo.AlertMethods.SMS_Method.ToString());
                    dic3.Add("method_id", alertInfo.AlertMethods.SMS_Method.MethodType.ToString());
                    dicMthodTypes.Add(dic3);
                }
                if (alertInfo.AlertMethods.SendToMobile())
                {
                    var dic4 = new Dictionary<string, string>();
                    dic4.Add("value", "#");
                    dic4.Add("method_id", alertInfo.AlertMethods.Mobile_Method.MethodType.ToString());
                    dicMthodTypes.Add(dic4);
                }
                requestDictionary.Add("send_message_by", dicMthodTypes);

                // Booleans go to the server as 1 or 0, the same form ParseAlerts compares
                // is_paused against.
                requestDictionary.Add("is_paused", alertInfo.IsPaused ? 1 : 0);
                requestDictionary.Add("reactive_cron_expression", alertInfo.ReactivateOption);
                // Symbols are sent as a plain string array, while ParseAlerts reads them back as
                // objects holding a "symbol" key.
                requestDictionary.Add("symbols", alertInfo.Symbols);

                var strData = JsonConvert.SerializeObject(requestDictionary, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
                return strData;
            }
            catch (Exception ex)
            {
                // The exception is only logged; the caller sees the null returned below.
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Returns the equation text for the server, by equation type. A trend equation becomes a
        /// JSON string of its two points and line options, and a technical one returns its
        /// FunctionEquation. A normal one joins its parts with no spaces ("X", "&gt;", "5" gives
        /// "X&gt;5"), and any other type gives " X &gt; 5 ". Only TrendLinePointDateException is
        /// caught here; other exceptions go to the caller.
        /// </summary>
        public static string GetAlertEquationForServer(clsAlertInfo alertInfo)
        {
            try
            {
                var eqDescriptionInfo = alertInfo.EquationDescriptionInfo;

                if (eqDescriptionInfo is TrendAlertEquation)
                {
                    var trendAlertEq = (TrendAlertEquation)eqDescriptionInfo;
                    var trendRequestDict = new Dictionary<string, Object>();
                    trendRequestDict.Add("operation", eqDescriptionInfo.Operation);

                    // The market is taken from the first symbol, so Symbols needs at least one
                    // entry; an unknown company yields null.
                    var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(alertInfo.Symbols[0]);
                    if (companyInfo == null)
                        return null;

                    // The holiday check uses the equation's own Interval, while the limit and
                    // time-of-day rules below test the text of alertInfo.Interval.
                    bool isIntraday = trendAlertEq.Interval == EnumIntervals.Intraday;

                    // Both trend points must fall on days the market is open; otherwise the
                    // exception names the weekday and market abbreviation, and it is caught below.
                    if (MarketsInfoService.Instance.IsMarketHoliday(companyInfo.Market.Abrv, trendAlertEq.Date1, isIntraday))
                        throw new TrendLinePointDateException(String.Format("{0} {1} market is closed", trendAlertEq.Date1.DayOfWeek.ToString(), companyInfo.Market.Abrv));
                    if (MarketsInfoService.Instance.IsMarketHoliday(companyInfo.Market.Abrv, trendAlertEq.Date2, isIntraday))
                        throw new TrendLinePointDateException(String.Format("{0} {1} market is closed", trendAlertEq.Date2.DayOfWeek.ToString(), companyInfo.Market.Abrv));

                    // Only Date2 is limited, and only when it lies after the current server date.
                    if (trendAlertEq.Date2 > AuthorizationSessionService.Instance.CurrentServerDate.Date)
                    {
                        // Adds the span to year 1 and counts the whole months it reaches, so the
                        // value counts whole months ahead. Example: a Date2 400 days after the
                        // server date gives 13.
                        var spanAsDate = new DateTime(1, 1, 1) + (trendAlertEq.Date2 - AuthorizationSessionService.Instance.CurrentServerDate.Date);
                        var diffBetweenDatesInMonths = (spanAsDate.Year - 1) * 12 + spanAsDate.Month - 1;
                        if (alertInfo.Interval.Contains("MIN"))
                        {
                            // For intervals containing "MIN", any Date2 a full three months or more
                            // past the server date is rejected, because the count in
                            // diffBetweenDatesInMonths is in months.
                            if (diffBetweenDatesInMonths >= 3)
                                throw new TrendLinePointDateException(String.Format("The max. validity period for intraday alerts is {0} months!\nSelected alert: {1}\nDate 2: {2}\nCurrentServerTime: {3}", 3, alertInfo.Interval, trendAlertEq.Date2.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), AuthorizationSessionService.Instance.CurrentServerDate.Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
                        }
                        else if (diffBetweenDatesInMonths >= 5 * 12)
                        {
                            // Intervals without "MIN" allow up to 59 whole months ahead; 60 months
                            // (five years) or more is rejected.
                            throw new TrendLinePointDateException(String.Format("The max. validity period for daily and weekly alerts is {0} years!\nSelected alert: {1}\nDate 2: {2}\nCurrentServerTime: {3}", 5, alertInfo.Interval, trendAlertEq.Date2.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), AuthorizationSessionService.Instance.CurrentServerDate.Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)));
                        }
                    }

                    // The time of day is kept only when the interval contains "INTRADAY" or
                    // "MIN".
                    if (!alertInfo.Interval.Contains("INTRADAY") && !alertInfo.Interval.Contains("MIN"))
                    {
                        // The truncation writes back into the alert's own equation object, so
                        // callers keep the midnight dates after this returns.
                        trendAlertEq.Date1 = trendAlertEq.Date1.Date;
                        trendAlertEq.Date2 = trendAlertEq.Date2.Date;
                    }

                    // Both dates use the invariant "yyyy-MM-dd HH:mm:ss" pattern whatever the
                    // current culture is.
                    trendRequestDict.Add("date1", trendAlertEq.Date1.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    trendRequestDict.Add("date2", trendAlertEq.Date2.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                    trendRequestDict.Add("price1", trendAlertEq.Price1);
                    trendRequestDict.Add("price2", trendAlertEq.Price2);
                    trendRequestDict.Add("extendLeft", trendAlertEq.ExtendLeft);
                    trendRequestDict.Add("extendRight", trendAlertEq.ExtendRight);
                    trendRequestDict.Add("logarithmic", trendAlertEq.Logarithmic);

                    // The result is a JSON string, which GetAlertInfoAsJson stores as a string
                    // value under "equation".
                    return JsonConvert.SerializeObject(trendRequestDict, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
                }
                if (eqDescriptionInfo is TechnicalAlertEquation)
                    return ((TechnicalAlertEquation)eqDescriptionInfo).FunctionEquation;
                if (eqDescriptionInfo is NormalAlertEquation)
                    return eqDescriptionInfo.Operands[0] + eqDescriptionInfo.Operation + eqDescriptionInfo.Operands[1];

                return " " + eqDescriptionInfo.Operands[0] + " " + eqDescriptionInfo.Operation + " " + eqDescriptionInfo.Operands[1] + " ";
            }
            catch (TrendLinePointDateException ex)
            {
                // A rejected trend date is logged and becomes a null result, which makes
                // GetAlertInfoAsJson return null without building the request.
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        #endregion
    }
}
