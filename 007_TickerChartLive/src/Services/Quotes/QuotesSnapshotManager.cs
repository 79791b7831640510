/*
 * Keeps an in-memory cache of quote fields, keyed by topic, and loads it from a cached JSON file
 * at startup and writes it back on request. ReadSnapshot reads the file at FILE_PATH if it exists
 * and otherwise falls back to READ_FILE_PATH, whose field values are plain strings. Both read
 * paths rebuild every field through GetFormattedField. Add fills the cache, and SendSnapshot
 * passes copies of the requested entries to the handler given at construction. GetSnapshot,
 * ClearSnapshot and ClearAllSnapshots read or trim the cache. WriteSnapshot always writes to
 * FILE_PATH, so after the first write, later reads take that path.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json;
using static TickerChartLive.Services.DataStreaming.Utils;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.Quotes
{
    public class QuotesSnapshotManager
    {
        /// <summary>
        /// The outer key is the topic string, and the inner dictionary maps each field key to its
        /// FieldInfo. No lock guards it, so the concurrent types are what let threads share it.
        /// </summary>
        private ConcurrentDictionary<string, ConcurrentDictionary<string, FieldInfo>> snapshotData;

        string READ_FILE_PATH = "";
        string FILE_PATH = "";
        /// <summary>
        /// Receives the topic-to-fields copies built in SendSnapshot, together with the subscriber
        /// that asked for them.
        /// </summary>
        Action<Dictionary<string, Dictionary<string, FieldInfo>>, IQuotesSubscriber> snapshotMessageHandler;

        public QuotesSnapshotManager(Action<Dictionary<string, Dictionary<string, FieldInfo>>, IQuotesSubscriber> snapshotMessageHandler)
        {
            READ_FILE_PATH = FilesPaths.PATH_READ_QUOTES_SNAP_SHOT;
            FILE_PATH = FilesPaths.PATH_QUOTES_SNAP_SHOT;
            this.snapshotData = new ConcurrentDictionary<string, ConcurrentDictionary<string, FieldInfo>>();
            this.snapshotMessageHandler = snapshotMessageHandler;
        }


        public void ReadSnapshot()
        {
            try
            {
                // The FILE_PATH layout wins when both files exist. If neither file exists, nothing
                // is loaded and the cache stays as it was. Any read or parse failure is only
                // logged.
                if (File.Exists(FILE_PATH))
                {
                    ReadQuotesSnapShotNewFormat();

                }
                else if (File.Exists(READ_FILE_PATH))
                {
                    ReadQuotesSnapShotOldFormat();
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void ReadQuotesSnapShotNewFormat()
        {
            string jsonText = File.ReadAllText(FILE_PATH);
            // Invalid JSON returns early and leaves the cache untouched instead of throwing.
            if (!ValidatorUtils.IsValidJSON(jsonText))
                return;
            ConcurrentDictionary<string, ConcurrentDictionary<string, FieldInfo>> quotesDic = JsonConvert.DeserializeObject<ConcurrentDictionary<string, ConcurrentDictionary<string, FieldInfo>>>(jsonText);
            using (var iter = quotesDic.Keys.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    var key = iter.Current;
                    ConcurrentDictionary<string, FieldInfo> fields = new ConcurrentDictionary<string, FieldInfo>();
                    var dic = quotesDic[key];
                    // Parts 1 and 2 of the split topic are joined as "a/b" to form the key passed
                    // to GetFormattedField. If a topic splits into fewer than three parts, the
                    // index throws here and the rest of the load is abandoned through
                    // ReadSnapshot's catch.
                    string[] keyParts = StringSearchUtil.GetTopicSplittedParts(key);
                    string skey = string.Format("{0}/{1}", keyParts[1], keyParts[2]);
                    using (var dicIter = dic.Keys.GetEnumerator())
                    {
                        while (dicIter.MoveNext())
                        {
                            var dicKey = dicIter.Current;
                            // Only OriginalValue is taken from each stored field.
                            // GetFormattedField rebuilds the rest, so the formatting follows the
                            // current code rather than what was saved.
                            fields.TryAdd(dicKey, GetFormattedField(dicKey, dic[dicKey].OriginalValue, skey));
                        }
                    }
                    // TryAdd keeps any entry already cached under the same topic, so data added
                    // before the read is not overwritten.
                    snapshotData.TryAdd(key, fields);
                }
            }
        }

        private void ReadQuotesSnapShotOldFormat()
        {
            string jsonText = File.ReadAllText(READ_FILE_PATH);
            // In the older layout each field is a raw string rather than a FieldInfo. No JSON
            // validation is done first, so bad content throws and is only logged by ReadSnapshot.
            ConcurrentDictionary<string, ConcurrentDictionary<string, string>> quotesDic = JsonConvert.DeserializeObject<ConcurrentDictionary<string, ConcurrentDictionary<string, string>>>(jsonText);
            using (var iter = quotesDic.Keys.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    var key = iter.Current;
                    ConcurrentDictionary<string, FieldInfo> fields = new ConcurrentDictionary<string, FieldInfo>();
                    var dic = quotesDic[key];
                    string[] keyParts = StringSearchUtil.GetTopicSplittedParts(key);
                    string skey = string.Format("{0}/{1}", keyParts[1], keyParts[2]);
                    using (var dicIter = dic.Keys.GetEnumerator())
                    {
                        while (dicIter.MoveNext())
                        {
                            var dicKey = dicIter.Current;
                            fields.TryAdd(dicKey, GetFormattedField(dicKey, dic[dicKey], skey));
                        }
                    }
                    snapshotData.TryAdd(key, fields);
                }
            }
        }


        public void WriteSnapshot()
        {
            try
            {
                //Write data only when it is not empty
                if (snapshotData.Count > 0)
                {
                    FileUtils.CreateDirectoryIfNotExist(FilesPaths.PATH_APPLICATION_CACHE);
                    // Serializes the whole cache with FieldInfo values, which is the layout
                    // ReadQuotesSnapShotNewFormat expects on the next start.
                    FileUtils.WriteAllTextAndBlockTillFinished(FILE_PATH, JsonConvert.SerializeObject(this.snapshotData));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void Add(string symbolWithMode, ConcurrentDictionary<string, FieldInfo> data)
        {
            try
            {
                // If the key already exists, the cached entry is kept and the new data is dropped,
                // because TryAdd never replaces.
                this.snapshotData.TryAdd(symbolWithMode, data);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void SendSnapshot(HashSet<string> symbolsWithMode, IQuotesSubscriber myForm)
        {
            try
            {
                // Requested keys that are not in the cache are skipped, so the handler may get
                // fewer entries than were asked for. Each inner dictionary is copied into a new
                // Dictionary, so later adds or removals in the cache do not change what the
                // handler sees. BeginInvoke runs the handler asynchronously, so this call does not
                // wait for it.
                this.snapshotMessageHandler.BeginInvoke(symbolsWithMode.Where(symbolWithMode => snapshotData.ContainsKey(symbolWithMode)).ToDictionary(symbolWithMode => symbolWithMode, symbolWithMode =>
                {
                    return new Dictionary<string, FieldInfo>(this.snapshotData[symbolWithMode]);
                }), myForm, null, null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }


        public ConcurrentDictionary<string, FieldInfo> GetSnapshot(string symbol)
        {
            try
            {
                // The lookup key is "/" plus the symbol, so symbol "X" is found under "/X". The
                // method returns null when the key is absent. When the key is present, it returns
                // the live inner dictionary rather than a copy.
                string key = "/" + symbol;
                if (snapshotData.ContainsKey(key))
                {
                    return snapshotData[key];
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        public void ClearAllSnapshots()
        {
            try
            {
                this.snapshotData.Clear();

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void ClearSnapshot(string key)
        {
            try
            {
                // Here key is a field key, not a topic. It is removed from the fields of every
                // cached topic, and the topics themselves remain.
                using (var enu = snapshotData.Keys.GetEnumerator())
                {
                    while (enu.MoveNext())
                    {
                        var topic = enu.Current;
                        var fields = snapshotData[topic];
                        if (fields.ContainsKey(key))
                        {
                            FieldInfo info;
                            fields.TryRemove(key, out info);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
