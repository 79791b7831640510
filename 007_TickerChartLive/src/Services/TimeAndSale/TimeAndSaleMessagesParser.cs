/*
 * Turns one streamed time-and-sale update into one message object per trade. In the update, each
 * field holds a semicolon-separated list of values. The topic is split to build a company key, and
 * the company is looked up. That company's quote snapshot supplies the previous last price, which
 * is used to derive change and change percent. GetValue splits and trims each field list, and
 * position i across all lists is read as one trade. Exceptions are logged, and the messages built
 * up to that point are still returned.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Common;
using Common.Market;
using Common.ServerLogger;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.TimeAndSale
{
    /// <summary>
    /// Holds one trade's fields as FieldInfo values, together with the company and topic the update
    /// arrived on.
    /// </summary>
    public class TimeAndSaleStreamerMessageInfo
    {
        public CompanyRowInfo Company
        {
            get;
            set;
        }
        public TopicInfo Topic
        {
            get;
            set;
        }
        public FieldInfo Id
        {
            get;
            set;
        }
        public FieldInfo Time
        {
            get;
            set;
        }
        public FieldInfo Last
        {
            get;
            set;
        }
        /// <summary>
        /// Change and ChangePercent are not read from the update; the parser computes them against
        /// the snapshot's last price.
        /// </summary>
        public FieldInfo Change
        {
            get;
            set;
        }
        public FieldInfo ChangePercent
        {
            get;
            set;
        }
        public FieldInfo LastVolume
        {
            get;
            set;
        }
        public FieldInfo TradeState
        {
            get;
            set;
        }
        public FieldInfo Direction
        {
            get;
            set;
        }
        public FieldInfo Split
        {
            get;
            set;
        }
        public FieldInfo LastValue
        {
            get;
            set;
        }
        /// <summary>
        /// Stays null when the update carries fewer special-trade entries than ids.
        /// </summary>
        public FieldInfo SpecialTrade
        {
            get;
            set;
        }
    }

    public class TimeAndSaleMessagesParser
    {
        /// <summary>
        /// Returns null when no company matches the topic; otherwise returns a list, which is empty
        /// when the id field is missing or blank.
        /// </summary>
        public List<TimeAndSaleStreamerMessageInfo> GetTimeAndSaleParsedMessage(string topic, Dictionary<string, string> data)
        {
            List<TimeAndSaleStreamerMessageInfo> parsedMessages = new List<TimeAndSaleStreamerMessageInfo>();
            try
            {
                string[] splittedTopicParts = StringSearchUtil.GetTopicSplittedParts(topic);
                // The company key joins the topic parts at index 1 and 2 with a colon. The same
                // key is passed to the price, volume, value and change fields.
                string topicCompanyId = string.Format("{0}:{1}", splittedTopicParts[1], splittedTopicParts[2]);

                CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(topicCompanyId);
                if (companyInfo == null)
                    return null;
               
                // The snapshot may be null. In that case change and change percent fall back to
                // zero further down.
                ConcurrentDictionary<string, FieldInfo> quoteSnapShot = Quotes.QuotesTopicService.Instance.GetCompanySnapshot(companyInfo.Symbol);

                string[] Id                 = GetValue( Constants.Fields.ID, data);
                string[] Date               = GetValue( Constants.Fields.DATE, data);
                string[] Time               = GetValue( Constants.Fields.TIME, data);
                string[] Last               = GetValue( Constants.Fields.LAST, data);
                string[] LastValue          = GetValue( Constants.Fields.VALUE, data);
                string[] LastVolume         = GetValue( Constants.Fields.VOLUME, data);
                string[] StateCodeStatus   = GetValue(Constants.Fields.BARGAIN_CONDITION_CODE, data);
                string[] Direction          = GetValue( Constants.Fields.BARGAIN_DIRECTION, data);
                string[] Split              = GetValue( Constants.Fields.SPLIT, data);
                string[] SpecialTrade       = GetValue( Constants.Fields.SPECIAL_TRADE, data);

                // The id list alone sets how many trades are read. Each other list is indexed by
                // the same position, so entries must line up across fields.
                for (int i = 0; i < Id.Length; i++)
                {
                    // Blank ids are skipped without breaking alignment. For example, ids "1;;3"
                    // yield two messages, built from positions 0 and 2 of every list.
                    if (!string.IsNullOrEmpty(Id[i]))
                    {
                        TimeAndSaleStreamerMessageInfo streamerMessage = new TimeAndSaleStreamerMessageInfo();
                        streamerMessage.Topic       = new TopicInfo(topic);
                        streamerMessage.Company     = companyInfo;
                        streamerMessage.Id          = new FieldInfo(FieldType.Double, Constants.Fields.ID, Id[i]);
                        streamerMessage.Time        = new FieldInfo(FieldType.String, Constants.Fields.TIME, Time[i]);
                        streamerMessage.Last        = new FieldInfo(FieldType.Double, Constants.Fields.LAST, Last[i], topicCompanyId);
                        streamerMessage.LastVolume  = new FieldInfo(FieldType.Double, Constants.Fields.VOLUME, LastVolume[i], topicCompanyId);

                        string lastValueText = string.Empty;
                        // When the update has no value entry at this position, the trade value is
                        // derived as last times volume. For example, last 2.5 and volume 400 give
                        // 1000.
                        if (i < LastValue.Length && !string.IsNullOrEmpty(LastValue[i]))
                        {
                            lastValueText = LastValue[i];
                        }
                        else
                        {
                            lastValueText = ConversionUtils.ToString(streamerMessage.Last.DoubleValue * streamerMessage.LastVolume.DoubleValue);
                        }
                        streamerMessage.LastValue       = new FieldInfo(FieldType.Double, Constants.Fields.VALUE, lastValueText, topicCompanyId);
                        streamerMessage.TradeState      = new FieldInfo(FieldType.String, Constants.Fields.BARGAIN_CONDITION_CODE, StateCodeStatus[i]);
                        streamerMessage.Direction       = new FieldInfo(FieldType.String, Constants.Fields.BARGAIN_DIRECTION, Direction[i]);
                        streamerMessage.Split           = new FieldInfo(FieldType.Double, Constants.Fields.SPLIT, Split[i]);

                        if (quoteSnapShot != null && quoteSnapShot.ContainsKey(Constants.Fields.LAST))
                        {
                            // Change is the new last minus the snapshot's last. The percent is
                            // change divided by the old last, times 100. For example, old 10 and
                            // new 10.5 give 0.5 and 5.
                            double oldLast = quoteSnapShot[Constants.Fields.LAST].DoubleValue;
                            double change = streamerMessage.Last.DoubleValue - oldLast;
                            streamerMessage.Change = new FieldInfo(FieldType.Double, Constants.Fields.CHANGE, ConversionUtils.ToString(change), topicCompanyId);
                            double changepercent = (change / oldLast) * 100;
                            streamerMessage.ChangePercent = new FieldInfo(FieldType.Double, Constants.Fields.CHANGE_PERCENT, ConversionUtils.ToString(changepercent), topicCompanyId);
                        }
                        else
                        {
                            // Without a last price in the snapshot, both change fields are set to
                            // the text "0".
                            streamerMessage.Change = new FieldInfo(FieldType.Double, Constants.Fields.CHANGE, "0", topicCompanyId);
                            streamerMessage.ChangePercent = new FieldInfo(FieldType.Double, Constants.Fields.CHANGE_PERCENT, "0", topicCompanyId);
                        }

                        // Special trade is bounds-checked, so it may be shorter than the id
                        // list.
                        if(i < SpecialTrade.Length)
                        {
                            streamerMessage.SpecialTrade = new FieldInfo(FieldType.Boolean, Constants.Fields.SPECIAL_TRADE, SpecialTrade[i]);
                        }

                        parsedMessages.Add(streamerMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while parsing is logged here and not rethrown. Callers
                // therefore get the messages added before the failure.
                ServerLogger.Instance.LogError(ex);
            }

            return parsedMessages;
        }

        /// <summary>
        /// Returns an empty array when the key is absent or its value is null or empty. Otherwise
        /// it splits on ';' and trims each piece, so " 1 ; 2" becomes "1" and "2". A trailing ';'
        /// leaves a final empty entry.
        /// </summary>
        private string[] GetValue(string fieldKey, Dictionary<string, string> fields)
        {
            if (!fields.ContainsKey(fieldKey))
                return new string[] { };
            string fieldValue = fields[fieldKey];
            if (string.IsNullOrEmpty(fieldValue))
                return new string[] { };
            return Array.ConvertAll<string, string>(fieldValue.Split(';'), p=>p.Trim());
        }
    }
}
