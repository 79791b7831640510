/*
 * Turns streamed quote messages, each a topic plus string key/value data, into maps of FieldInfo
 * objects. It also keeps a per-symbol snapshot of every field seen, held in the shared snapshot
 * manager. Each parse method builds a snapshot key from the topic or data, then fetches that
 * snapshot or creates and registers an empty one. For each incoming field it then either updates
 * the existing FieldInfo in place or makes one with Utils.GetFormattedField and adds it. The
 * returned maps hold the same FieldInfo objects as the snapshots, so later messages change objects
 * that callers already hold.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Common;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using ObtaRia;

namespace TickerChartLive.Services.Quotes
{
    public class QuotesServerMessagesParser
    {
        /// <summary>
        /// Holds the per-symbol field snapshots across messages. Throughout this class, GetSnapshot
        /// is called with a symbol key while Add is passed the topic string built for that symbol.
        /// </summary>
        QuotesSnapshotManager _subscriptionManager;

        public QuotesServerMessagesParser(QuotesSnapshotManager subscriptionManager)
        {
            _subscriptionManager = subscriptionManager;
        }

        /* topic : l1_{marketId:symbol} 
           data : {key:value}
        */
        public Dictionary<string, FieldInfo> ParseQuoteMessage(string topic, Dictionary<string, string> data)
        {
            // Removes these identifying keys from the caller's dictionary itself, so they never
            // become fields in the snapshot or the result. The symbol is taken from the topic
            // instead.
            if (data.ContainsKey("SECURITY"))
            {
                data.Remove("SECURITY");
            }

            if (data.ContainsKey("MARKET_ID"))
            {
                data.Remove("MARKET_ID");
            }

            if (data.ContainsKey("SYMBOL"))
            {
                data.Remove("SYMBOL");
            }

            if (data.ContainsKey("COUNTRY_ID"))
            {
                data.Remove("COUNTRY_ID");
            }
            return ParseQuoteMessageWithFormattedData(topic, data);
        }

        public Dictionary<string, FieldInfo> ParseQuoteMessageWithFormattedData(string topic, Dictionary<string, string> data)
        {
            // The symbol is the second and third topic parts joined by a dot. A topic that splits
            // into fewer than three parts makes the indexing below throw.
            var parts = StringSearchUtil.GetTopicSplittedParts(topic);
            var symbol = String.Format("{0}.{1}", parts[1], parts[2]);

            // With no snapshot yet for this symbol, an empty one is created and registered, so the
            // fields parsed now are kept for later messages.
            var companyQuote = _subscriptionManager.GetSnapshot(symbol);
            if (companyQuote == null)
            {
                companyQuote = new ConcurrentDictionary<string, FieldInfo>();
                _subscriptionManager.Add(topic, companyQuote);
            }

            Dictionary<string, FieldInfo> dicData = new Dictionary<string, FieldInfo>();
            var keys = data.Keys;
            foreach (var key in keys)
            {
                var sValue = data[key];

                FieldInfo fieldInfo = null;
                // A known field is updated in place rather than replaced, so any row or message
                // already holding this FieldInfo sees the new value.
                if (companyQuote.ContainsKey(key))
                {
                    fieldInfo = companyQuote[key];

                    // For custom columns the field type follows the incoming text. Numeric text
                    // turns a non-Double field into Double, and other text turns a non-String
                    // field into String. For example, a String field holding "N/A" that receives
                    // "12.5" is updated with FieldType.Double. Other keys keep their existing
                    // type.
                    if (CustomColumnService.Instance.IsCustomColumn(key))
                    {
                        if (ConversionUtils.IsNumeric(sValue))
                        {
                            if (fieldInfo.Type != FieldType.Double)
                            {
                                //change field type custom column - string and numberic issue
                                fieldInfo.UpdateValue(FieldType.Double, sValue, symbol);
                            }
                            else
                            {
                                fieldInfo.UpdateValue(sValue, symbol);
                            }
                        }
                        else
                        {
                            if (fieldInfo.Type != FieldType.String)
                            {
                                fieldInfo.UpdateValue(FieldType.String, sValue, symbol);
                            }
                            else
                            {
                                fieldInfo.UpdateValue(sValue, symbol);
                            }
                        }
                    }
                    else
                    {
                        fieldInfo.UpdateValue(sValue, symbol);
                    }
                }
                else
                {
                    // A new key gets a FieldInfo built by Utils.GetFormattedField from the key and
                    // text, and that object is stored in the snapshot.
                    fieldInfo = Utils.GetFormattedField(key, sValue, symbol);
                    companyQuote.TryAdd(key, fieldInfo);
                }

                // The keys in data are unique because it is a dictionary, so this Add cannot hit a
                // duplicate.
                dicData.Add(key, fieldInfo);
            }
            return dicData;
        }

        //topic : l2_stati_{marketId}.android
        //data : {symbol:resistance?head|support?head}
        //topicParts = {l2, stati, {marketId}.android}        
        public Dictionary<string, Dictionary<string, FieldInfo>> ParseUSASupportResistanceMessage(string[] topicsParts, Dictionary<string, string> data)
        {
            // The symbol is topic parts one and two joined by a dot, and the result has a single
            // entry under "l2_" plus that symbol, holding every data key.
            var symbol = String.Format("{0}.{1}", topicsParts[1], topicsParts[2]);
            var topicWithoutClient = "l2_" + symbol;

            ConcurrentDictionary<string, FieldInfo> companySnapshot = _subscriptionManager.GetSnapshot(symbol);
            if (companySnapshot == null)
            {
                companySnapshot = new ConcurrentDictionary<string, FieldInfo>();
                _subscriptionManager.Add(topicWithoutClient, companySnapshot);
            }

            Dictionary<string, Dictionary<string, FieldInfo>> result = new Dictionary<string, Dictionary<string, FieldInfo>>();
            Dictionary<string, FieldInfo> dicData = new Dictionary<string, FieldInfo>();
            var keys = data.Keys;
            foreach (var key in keys)
            {
                FieldInfo fieldInfo = null;
                if (companySnapshot.ContainsKey(key))
                {
                    fieldInfo = companySnapshot[key];
                    // Unlike custom columns in ParseQuoteMessageWithFormattedData, the value is
                    // updated with the field's existing type and no type switch.
                    fieldInfo.UpdateValue(data[key], symbol);
                }
                else
                {
                    fieldInfo = Utils.GetFormattedField(key, data[key], symbol);
                    companySnapshot.TryAdd(key, fieldInfo);
                }
                dicData.Add(key, fieldInfo);
            }

            result.Add(topicWithoutClient, dicData);

            return result;
        }

        /*
        topic : l2_{oldfield}_{MarketID}.Element (macrocol) , l2_{oldfield}.Element (othercol)
        data : {symbol:value}
        */
        public Dictionary<string, Dictionary<string, FieldInfo>> ParseStaticColumnMessage(string[] topicsParts, string field, Dictionary<string, string> data)
        {
            // Produces one result entry per symbol in data, each holding only the field named by
            // field. The snapshot key is symbol_marketId. For example, data {"ABC":"5",
            // "MarketID":"7"} with topicsParts[2] "9" gives {"l2_ABC_9": {field: FieldInfo for
            // "5"}}.
            Dictionary<string, Dictionary<string, FieldInfo>> dicResult = new Dictionary<string, Dictionary<string, FieldInfo>>();
            var marketId = topicsParts[2];
            foreach (var symbolValuePair in data)
            {
                string symbol = symbolValuePair.Key;
                // The MarketID entry carries market information, not a symbol, so it is skipped.
                if (symbol == "MarketID")
                    continue;

                string symbolRid = string.Format("{0}_{1}", symbol, marketId);
                string topic = "l2_" + symbolRid;
                ConcurrentDictionary<string, FieldInfo> companySnapshotForCol = _subscriptionManager.GetSnapshot(symbolRid);
                if (companySnapshotForCol == null)
                {
                    companySnapshotForCol = new ConcurrentDictionary<string, FieldInfo>();
                    _subscriptionManager.Add(topic, companySnapshotForCol);
                }

                Dictionary<string, FieldInfo> dicData = new Dictionary<string, FieldInfo>();

                FieldInfo fieldInfo = null;
                if (companySnapshotForCol.ContainsKey(field))
                {
                    fieldInfo = companySnapshotForCol[field];
                    fieldInfo.UpdateValue(symbolValuePair.Value, symbolRid);
                }
                else
                {
                    fieldInfo = Utils.GetFormattedField(field, symbolValuePair.Value, symbolRid);
                    companySnapshotForCol.TryAdd(field, fieldInfo);
                }

                dicData.Add(field, fieldInfo);

                // The symbols in data are unique and marketId is the same throughout, so each
                // built topic is unique and this Add does not collide.
                dicResult.Add(topic, dicData);
            }

            return dicResult;
        }

        /*
        topic : l2_{oldfield}_{MarketID}.Element (macrocol) , l2_{oldfield}.Element (othercol)
        data : {symbol:value}
        */
        public Dictionary<string, Dictionary<string, FieldInfo>> ParseTechnicalStrategyMessage(string[] topicsParts, string field, Dictionary<string, string> data)
        {
            // Works like ParseStaticColumnMessage, with one difference: an existing field switches
            // between Double and String to match the incoming text.
            Dictionary<string, Dictionary<string, FieldInfo>> dicResult = new Dictionary<string, Dictionary<string, FieldInfo>>();
            var marketId = topicsParts[2];
            foreach (var symbolValuePair in data)
            {
                string symbol = symbolValuePair.Key;
                if (symbol == "MarketID")
                    continue;

                string symbolRid = string.Format("{0}_{1}", symbol, marketId);
                string topic = "l2_" + symbolRid;
                ConcurrentDictionary<string, FieldInfo> companySnapshotForCol = _subscriptionManager.GetSnapshot(symbolRid);
                if (companySnapshotForCol == null)
                {
                    companySnapshotForCol = new ConcurrentDictionary<string, FieldInfo>();
                    _subscriptionManager.Add(topic, companySnapshotForCol);
                }

                Dictionary<string, FieldInfo> dicData = new Dictionary<string, FieldInfo>();

                FieldInfo fieldInfo = null;
                if (companySnapshotForCol.ContainsKey(field))
                {
                    fieldInfo = companySnapshotForCol[field];
                    // Numeric text moves a non-Double field to Double, and other text moves a
                    // non-String field to String. A field that already has the matching type is
                    // just updated.
                    if (ConversionUtils.IsNumeric(symbolValuePair.Value))
                    {
                        if (fieldInfo.Type != FieldType.Double)
                        {
                            //change field type custom column - string and numberic issue
                            fieldInfo.UpdateValue(FieldType.Double, symbolValuePair.Value, symbolRid);
                        }
                        else
                        {
                            fieldInfo.UpdateValue(symbolValuePair.Value, symbolRid);
                        }
                    }
                    else
                    {
                        if (fieldInfo.Type != FieldType.String)
                        {
                            fieldInfo.UpdateValue(FieldType.String, symbolValuePair.Value, symbolRid);
                        }
                        else
                        {
                            fieldInfo.UpdateValue(symbolValuePair.Value, symbolRid);
                        }
                    }
                }
                else
                {
                    fieldInfo = Utils.GetFormattedField(field, symbolValuePair.Value, symbolRid);
                    companySnapshotForCol.TryAdd(field, fieldInfo);
                }

                dicData.Add(field, fieldInfo);

                dicResult.Add(topic, dicData);
            }

            return dicResult;
        }

        //topic : s_{columnType}_{lang}
        //data : {key:value}, key=symbol
        public Dictionary<string, Dictionary<string, FieldInfo>> ParseFreeColumnMessage(string topic, Dictionary<string, string> data)
        {
            // The column key is the third topic part in lower case. It is used as the field name
            // in every symbol's snapshot and in the result.
            Dictionary<string, Dictionary<string, FieldInfo>> dicResult = new Dictionary<string, Dictionary<string, FieldInfo>>();
            var topicParts = StringSearchUtil.GetTopicSplittedParts(topic);

            var colKey = topicParts[2].ToLower();

            foreach (var symbolDataPair in data)
            {
                if (symbolDataPair.Key == "MarketId")
                    continue;

                string globalSymbol = symbolDataPair.Key;
                var keyval = symbolDataPair.Value;

                // Data keys are global symbols and are mapped to local symbols. A key that maps to
                // null or an empty string is skipped, so it yields no snapshot and no result
                // entry.
                var symbol = MarketsInfoService.Instance.GetCompanySymbol(globalSymbol);
                if (string.IsNullOrEmpty(symbol))
                    continue;

                // The result topic is "l2_s_" plus the local symbol, and the snapshot is looked up
                // by the local symbol.
                string topicSymbol = string.Format("l2_{0}_{1}", "s", symbol);
                var companySnapshot = _subscriptionManager.GetSnapshot(symbol);
                if (companySnapshot == null)
                {
                    companySnapshot = new ConcurrentDictionary<string, FieldInfo>();
                    _subscriptionManager.Add(topicSymbol, companySnapshot);
                }

                Dictionary<string, FieldInfo> dicData = new Dictionary<string, FieldInfo>();
                FieldInfo fieldInfo = null;
                if (companySnapshot.ContainsKey(colKey))
                {
                    fieldInfo = companySnapshot[colKey];
                    fieldInfo.UpdateValue(keyval, symbol);
                }
                else
                {
                    fieldInfo = Utils.GetFormattedField(colKey, keyval, symbol);
                    companySnapshot.TryAdd(colKey, fieldInfo);
                }

                dicData.Add(colKey, fieldInfo);

                dicResult.Add(topicSymbol, dicData);
            }

            return dicResult;
        }

        //topic = 3_{market}.msgrid
        //data = {symbol:value}
        public Dictionary<string, Dictionary<string, FieldInfo>> ParseMarketTechnicalSignalsMessage(string topic, Dictionary<string, string> data)
        {
            // Produces a single result entry for the whole message. The snapshot key is the
            // company ID from the second topic part, an underscore, and the third topic part. For
            // example, parts "12_5" and "X" give "12_X" and the topic "l2_RID_12_X". If no company
            // ID is found, String.Format writes the null as empty, giving "_X".
            Dictionary<string, Dictionary<string, FieldInfo>> dicResult = new Dictionary<string, Dictionary<string, FieldInfo>>();

            var topicParts = StringSearchUtil.GetTopicSplittedParts(topic);

            //rid = market or {sector}_{market}
            var rid = topicParts[2];

            //companyId = {sector} or 0
            var companyId = GetCompanyIDFromMarketScopeTechnicalSignalsTopic(topicParts[1]);

            var symbolRid = string.Format("{0}_{1}", companyId, rid);

            // RID, MarketID and DateTimeStamp are dropped as message metadata. ELLIOTT1 is stored
            // and returned as ELLIOTT_SHORT. If data carries both ELLIOTT1 and ELLIOTT_SHORT, the
            // second Add throws ArgumentException.
            Dictionary<string, string> remainedData = new Dictionary<string, string>();
            foreach (var subKeyValPair in data)
            {
                var key = subKeyValPair.Key;

                if (key == "RID" || key == "MarketID" || key == "DateTimeStamp")
                {
                    continue;
                }
                if (key == "ELLIOTT1")
                {
                    key = "ELLIOTT_SHORT";
                }

                remainedData.Add(key, subKeyValPair.Value);
            }

            var topicSymbol = String.Format("l2_{0}_{1}", "RID", symbolRid);
            var companySnapshot = _subscriptionManager.GetSnapshot(symbolRid);
            if (companySnapshot == null)
            {
                companySnapshot = new ConcurrentDictionary<string, FieldInfo>();
                _subscriptionManager.Add(topicSymbol, companySnapshot);
            }

            Dictionary<string, FieldInfo> dicData = new Dictionary<string, FieldInfo>();
            foreach (var subKeyValuePair in remainedData)
            {
                FieldInfo fieldInfo = null;
                if (companySnapshot.ContainsKey(subKeyValuePair.Key))
                {
                    fieldInfo = companySnapshot[subKeyValuePair.Key];
                    // Existing signal fields keep their type; only the value changes.
                    fieldInfo.UpdateValue(subKeyValuePair.Value, symbolRid);
                }
                else
                {
                    fieldInfo = Utils.GetFormattedField(subKeyValuePair.Key, subKeyValuePair.Value, symbolRid);
                    companySnapshot.TryAdd(subKeyValuePair.Key, fieldInfo);
                }

                dicData.Add(subKeyValuePair.Key, fieldInfo);
            }

            dicResult.Add(topicSymbol, dicData);

            return dicResult;
        }

        /// <summary>
        /// Splits on underscores only, so "12_5" gives "12". Text with no underscore, or with more
        /// than one, gives null.
        /// </summary>
        private string GetCompanyIDFromMarketScopeTechnicalSignalsTopic(string topic)
        {
            //topic = {sector}_{market}.{client}
            //topicParts = {{sector}_{market}, {client}}

            var companyIDAndMarketIDParts = topic.Split('_');
            if (companyIDAndMarketIDParts.Length != 2)
            {
                return null;
            }

            return companyIDAndMarketIDParts[0];
        }
    }
}
