/*
 * Turns a streamed message for one symbol, whose fields each carry up to two semicolon-separated
 * values, into per-index records of FieldInfo values while keeping a caller-owned snapshot in
 * step. GetCurrentMinuteDayParsedMessage splits every field through GetValue and walks index 1,
 * then index 0. For each value it either builds a FieldInfo with CreateFieldWithUpdateFullSnapShot
 * or updates the snapshot's existing one in place with GetUpdatedFieldInfo. The fullData snapshot
 * is state shared across calls: the helpers write new fields into it and mutate the ones already
 * there, so the same instance has to be passed in on each message for a topic. The method returns
 * the records together with a flag taken from the Completed value.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.CurrentMinuteDay
{
    /// <summary>
    /// Holds one FieldInfo per bar attribute. The parser uses it both for each returned record and
    /// for the running snapshot it keeps current, and any property stays null when the message
    /// lacked that field.
    /// </summary>
    public class CurrentMinuteDayStreamerMessageInfo
    {
        private FieldInfo dateTime;
        private FieldInfo open;
        private FieldInfo high;
        private FieldInfo low;
        private FieldInfo close;
        private FieldInfo volume;
        private FieldInfo value;
        private FieldInfo completed;
        public FieldInfo DateTime { get => dateTime; set => dateTime = value; }
        public FieldInfo Open { get => open; set => open = value; }
        public FieldInfo High { get => high; set => high = value; }
        public FieldInfo Low { get => low; set => low = value; }
        public FieldInfo Close { get => close; set => close = value; }

        public FieldInfo Volume { get => volume; set => volume = value; }

        /// <summary>
        /// The setter writes through this.value because the backing field has the same name as the
        /// setter's implicit parameter.
        /// </summary>
        public FieldInfo Value { get => value; set => this.value = value; }
        public FieldInfo Completed { get => completed; set => this.completed = value; }


    }

    public class CurrentMinuteDayMessagesParser
    {
        /// <summary>
        /// Returns the parsed records, index 1 first, with the flag from the Completed value.
        /// fullData is read and written directly, and fields already set in it are updated in place
        /// rather than recreated. Any exception is logged, and the records built before it are
        /// returned; for example, a topic with fewer than three parts gives an empty list.
        /// </summary>
        public Tuple<List<CurrentMinuteDayStreamerMessageInfo>, bool> GetCurrentMinuteDayParsedMessage(string topic, Dictionary<string, string> data, CurrentMinuteDayStreamerMessageInfo fullData)
        {
            bool snapShot = false;
            List<CurrentMinuteDayStreamerMessageInfo> result = new List<CurrentMinuteDayStreamerMessageInfo>();
            try
            {
                // Each array holds the semicolon-separated values of one field, or is empty when
                // the key is absent or blank; only indexes 0 and 1 are read below.
                string[] times = GetValue("DateTime", data), dates = GetValue("Date", data), opens = GetValue("Open", data);
                string[] highs = GetValue("High", data), lows = GetValue("Low", data), closes = GetValue("Close", data);
                string[] volumes = GetValue("Volume", data), values = GetValue("Value", data), completedArr = GetValue("Completed", data);
                string[] topciSplit = StringSearchUtil.GetTopicSplittedParts(topic);
                // The symbol joins the second and third topic parts, so parts [x, A, B] give
                // "A:B"; a topic with fewer parts throws here and is caught below.
                string symbol = String.Format("{0}:{1}", topciSplit[1], topciSplit[2]);
                // Index 1 is handled before index 0. For a two-value field, the second value
                // updates the snapshot's existing FieldInfo, and then the first value replaces
                // that snapshot field with a new one, so the snapshot ends holding index 0's
                // field.
                for (int i = 1; i >= 0; i--)
                {
                    CurrentMinuteDayStreamerMessageInfo dataMessage = null;
                    // Because index 0 is visited last, the returned flag reflects completedArr[0]
                    // whenever that exists; this comparison ignores case.
                    if (completedArr.Length > i)
                    {
                        snapShot = completedArr[i].Equals("C", StringComparison.InvariantCultureIgnoreCase);
                    }
                    if (opens.Length > i)
                    {
                        FieldInfo open = null;
                        string openValue = opens[i];
                        // A lone value, or index 1 of two, reuses the snapshot's Open when one
                        // exists, while index 0 of two always gets a fresh field so its record
                        // does not share an object with index 1's. Example: Open "11;12" with an
                        // existing snapshot Open first updates that object to 12 for the first
                        // record. It then creates a new field holding 11 for the second record and
                        // stores that field in the snapshot.
                        if (opens.Length == 1 || i == 1)
                        {
                            if (fullData.Open == null)
                            {
                                open = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "Open", openValue, fullData, symbol);
                            }
                            else
                            {
                                open = GetUpdatedFieldInfo("Open", openValue, fullData, symbol);
                            }

                        }
                        else
                        {
                            open = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "Open", openValue, fullData, symbol);
                        }
                        // The record is created lazily, so an index that has no values at all
                        // yields no record.
                        if (dataMessage == null)
                        {
                            dataMessage = new CurrentMinuteDayStreamerMessageInfo();
                        }
                        dataMessage.Open = open;
                    }

                    // High, Low, Close, Volume and Value below follow the same reuse-or-create
                    // rule as Open.
                    if (highs.Length > i)
                    {
                        FieldInfo high = null;
                        string highValue = highs[i];
                        if (highs.Length == 1 || i == 1)
                        {
                            if (fullData.High == null)
                            {
                                high = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "High", highValue, fullData, symbol);
                            }
                            else
                            {
                                high = GetUpdatedFieldInfo("High", highValue, fullData, symbol);
                            }
                        }
                        else
                        {
                            high = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "High", highValue, fullData, symbol);
                        }
                        if (dataMessage == null)
                        {
                            dataMessage = new CurrentMinuteDayStreamerMessageInfo();
                        }
                        dataMessage.High = high;
                    }
                    if (lows.Length > i)
                    {
                        FieldInfo low = null;
                        string lowValue = lows[i];
                        if (lows.Length == 1 || i == 1)
                        {
                            if (fullData.Low == null)
                            {
                                low = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "Low", lowValue, fullData, symbol);
                            }
                            else
                            {
                                low = GetUpdatedFieldInfo("Low", lowValue, fullData, symbol);
                            }
                        }
                        else
                        {
                            low = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "Low", lowValue, fullData, symbol);
                        }
                        if (dataMessage == null)
                        {
                            dataMessage = new CurrentMinuteDayStreamerMessageInfo();
                        }
                        dataMessage.Low = low;
                    }
                    if (closes.Length > i)
                    {
                        FieldInfo close = null;
                        string closeValue = closes[i];
                        if (closes.Length == 1 || i == 1)
                        {
                            if (fullData.Close == null)
                            {
                                close = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "Close", closeValue, fullData, symbol);
                            }
                            else
                            {
                                close = GetUpdatedFieldInfo("Close", closeValue, fullData, symbol);
                            }
                        }
                        else
                        {
                            close = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "Close", closeValue, fullData, symbol);
                        }
                        if (dataMessage == null)
                        {
                            dataMessage = new CurrentMinuteDayStreamerMessageInfo();
                        }
                        dataMessage.Close = close;
                    }
                    if (volumes.Length > i)
                    {
                        FieldInfo volume = null;
                        string volumeValue = volumes[i];
                        if (volumes.Length == 1 || i == 1)
                        {
                            if (fullData.Volume == null)
                            {
                                volume = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "Volume", volumeValue, fullData, symbol);
                            }
                            else
                            {
                                volume = GetUpdatedFieldInfo("Volume", volumeValue, fullData, symbol);
                            }
                        }
                        else
                        {
                            volume = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "Volume", volumeValue, fullData, symbol);
                        }
                        if (dataMessage == null)
                        {
                            dataMessage = new CurrentMinuteDayStreamerMessageInfo();
                        }
                        dataMessage.Volume = volume;
                    }
                    if (values.Length > i)
                    {
                        FieldInfo value = null;
                        string valueValue = values[i];
                        if (values.Length == 1 || i == 1)
                        {
                            if (fullData.Value == null)
                            {
                                // The key "Vlaue" must match the case labels in both helpers; any
                                // other key would leave the snapshot's Value unset and make
                                // GetUpdatedFieldInfo return null.
                                value = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "Vlaue", valueValue, fullData, symbol);
                            }
                            else
                            {
                                value = GetUpdatedFieldInfo("Vlaue", valueValue, fullData, symbol);
                            }
                        }
                        else
                        {
                            value = CreateFieldWithUpdateFullSnapShot(FieldType.Double, "Vlaue", valueValue, fullData, symbol);
                        }
                        if (dataMessage == null)
                        {
                            dataMessage = new CurrentMinuteDayStreamerMessageInfo();
                        }
                        dataMessage.Value = value;
                    }
                    if (completedArr.Length > i)
                    {
                        FieldInfo completed = null;
                        // The code is turned into "true" or "false" for a Boolean field. This
                        // check is case-sensitive, so "c" sets the returned flag above but stores
                        // "false".
                        string completedValue = completedArr[i] == "C" ? "true" : "false";
                        if (completedArr.Length == 1 || i == 1)
                        {
                            if (fullData.Completed == null)
                            {
                                // Completed and DateTime fields are built and updated without the
                                // symbol.
                                completed = CreateFieldWithUpdateFullSnapShot(FieldType.Boolean, "Completed", completedValue, fullData);
                            }
                            else
                            {
                                completed = GetUpdatedFieldInfo("Completed", completedValue, fullData);
                            }
                        }
                        else
                        {
                            completed = CreateFieldWithUpdateFullSnapShot(FieldType.Boolean, "Completed", completedValue, fullData);
                        }
                        if (dataMessage == null)
                        {
                            dataMessage = new CurrentMinuteDayStreamerMessageInfo();
                        }
                        dataMessage.Completed = completed;
                    }

                    string time = string.Empty;
                    if (times.Length > i)
                    {
                        time = times[i];
                    }
                    string date = string.Empty;
                    if (dates.Length > i) {
                        date = dates[i];
                    }
                    // An empty or missing time skips DateTime for this index, even when a date was
                    // sent.
                    if (!String.IsNullOrEmpty(time))
                    {
                        FieldInfo dateTime = null;
                        // As with the other fields, index 0 of a two-value DateTime gets a new
                        // field, so each record keeps its own time.
                        if (fullData.DateTime == null || (times.Length > 1 && i == 0))
                        {
                            if (!String.IsNullOrEmpty(date))
                            {
                                // The text is time, then a space, then date, so time "T" with date
                                // "D" gives "T D". With a date the field type is DateTime; with
                                // only a time, as below, it is Date.
                                dateTime = CreateFieldWithUpdateFullSnapShot(FieldType.DateTime, "DateTime", String.Format("{0} {1}", time, date), fullData);
                            }
                            else
                            {
                                dateTime = CreateFieldWithUpdateFullSnapShot(FieldType.Date, "DateTime", time, fullData);
                            }

                        }
                        else
                        {
                            string timeValue = time;
                            if (!String.IsNullOrEmpty(date))
                            {
                                timeValue =  String.Format("{0} {1}", time, date);
                            }
                            // Updates use the same time-then-date string but keep whatever field
                            // type was chosen when the field was created.
                            dateTime = GetUpdatedFieldInfo("DateTime", timeValue, fullData);
                        }

                        if (dataMessage == null)
                        {
                            dataMessage = new CurrentMinuteDayStreamerMessageInfo();
                        }
                        dataMessage.DateTime = dateTime;
                    }
                    // Records are appended in index order 1 then 0, so a two-value message returns
                    // the index-1 record first.
                    if (dataMessage != null)
                    {
                        result.Add(dataMessage);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged, not rethrown; the caller gets the partial list and the flag
                // as it stood when the error occurred.
                ServerLogger.Instance.LogError(e);
            }

            return new Tuple<List<CurrentMinuteDayStreamerMessageInfo>, bool>(result, snapShot);
        }


        /// <summary>
        /// A missing key and null or empty text both give an empty array. Otherwise the text is
        /// split on ';' with empty entries kept, so "5;" gives ["5", ""].
        /// </summary>
        string[] GetValue(string fieldKey, Dictionary<string, string> data)
        {

            if (!data.ContainsKey(fieldKey))
            {
                return new string[0];
            }
            string dataStr = data[fieldKey];
            if (String.IsNullOrEmpty(dataStr))
            {
                return new string[0];
            }
            return dataStr.Split(';');
        }
        /// <summary>
        /// Builds a FieldInfo, passing the symbol only when it is non-empty, and stores it in the
        /// matching snapshot property, replacing any field held there. A key with no matching case
        /// is returned but not stored.
        /// </summary>
        FieldInfo CreateFieldWithUpdateFullSnapShot(FieldType type, string fieldKey, string fieldValue, CurrentMinuteDayStreamerMessageInfo snapShot, string symbol = null)
        {

            FieldInfo fieldInfo = null;
            if (!String.IsNullOrEmpty(symbol))
            {
                fieldInfo = new FieldInfo(type, fieldKey, fieldValue, symbol);
            }
            else
            {
                fieldInfo = new FieldInfo(type, fieldKey, fieldValue);
            }
            switch (fieldKey)
            {
                case "Open":
                    {
                        snapShot.Open = fieldInfo;
                        break;
                    }
                case "High":
                    {
                        snapShot.High = fieldInfo;
                        break;
                    }
                case "Low":
                    {
                        snapShot.Low = fieldInfo;
                        break;
                    }
                case "Close":
                    {
                        snapShot.Close = fieldInfo;
                        break;
                    }
                case "Volume":
                    {
                        snapShot.Volume = fieldInfo;
                        break;
                    }
                case "Vlaue":
                    {
                        snapShot.Value = fieldInfo;
                        break;
                    }
                case "Completed":
                    {
                        snapShot.Completed = fieldInfo;
                        break;
                    }
                case "DateTime":
                    {
                        snapShot.DateTime = fieldInfo;
                        break;
                    }
            }
            return fieldInfo;
        }
        /// <summary>
        /// Updates the snapshot's existing FieldInfo for the key in place and returns that same
        /// object, so the record built from it shares it with the snapshot and sees later in-place
        /// updates. The caller must first check that the snapshot property is non-null, and an
        /// unknown key returns null.
        /// </summary>
        FieldInfo GetUpdatedFieldInfo(string fieldKey, string fieldValue, CurrentMinuteDayStreamerMessageInfo snapShot, string symbol = null)
        {

            FieldInfo fieldInfo = null;
            switch (fieldKey)
            {
                case "Open":
                    {
                        fieldInfo = snapShot.Open;
                        fieldInfo.UpdateValue(fieldValue, symbol);
                        break;
                    }
                case "High":
                    {
                        fieldInfo = snapShot.High;
                        fieldInfo.UpdateValue(fieldValue, symbol);
                        break;
                    }
                case "Low":
                    {
                        fieldInfo = snapShot.Low;
                        fieldInfo.UpdateValue(fieldValue, symbol);
                        break;
                    }
                case "Close":
                    {
                        fieldInfo = snapShot.Close;
                        fieldInfo.UpdateValue(fieldValue, symbol);
                        break;
                    }
                case "Volume":
                    {
                        fieldInfo = snapShot.Volume;
                        fieldInfo.UpdateValue(fieldValue, symbol);
                        break;
                    }
                case "Vlaue":
                    {
                        fieldInfo = snapShot.Value;
                        fieldInfo.UpdateValue(fieldValue, symbol);
                        break;
                    }
                case "Completed":
                    {
                        fieldInfo = snapShot.Completed;
                        // Completed and DateTime updates pass no symbol, which matches how those
                        // fields are created.
                        fieldInfo.UpdateValue(fieldValue);
                        break;
                    }
                case "DateTime":
                    {
                        fieldInfo = snapShot.DateTime;
                        fieldInfo.UpdateValue(fieldValue);
                        break;
                    }
            }

            return fieldInfo;
        }
    }
}
