/*
 * Keeps a two-way table between client column names and server snapshot field names, a table of
 * server fields that count as indicators, and a table of US-only fields, each tied to a topic. The
 * shared instance fills every table in its constructor through AddKey, and later calls only read
 * them. GetServerKey and GetClientKey translate names and hand back the input when it is unknown.
 * GetStaticColumnTopic and GetUSAStaticColumnTopics turn a client column into streamer
 * subscriptions: one market-wide "sub_static" topic, or one per US-listed symbol whose mode is the
 * field's US topic.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;

namespace TickerChartLive
{
    internal class StaticColumnsService
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static StaticColumnsService _instance;
        /// <summary>
        /// Inverse of _mapSnapshotFieldToClient, and AddKey fills both. Each client key and each
        /// server key must be unique, or Dictionary.Add throws ArgumentException while the
        /// constructor runs.
        /// </summary>
        private Dictionary<string, string> _mapClientFieldToSnapshot;
        private Dictionary<string, string> _mapSnapshotFieldToClient;
        /// <summary>
        /// Keyed by client field name; the value is a topic name from _hsUSAStaticTopic, and
        /// GetUSAStaticColumnTopics uses it as the subscription Mode.
        /// </summary>
        private Dictionary<string, string> _mapUSAStaticField;
        private HashSet<string> _hsUSAStaticTopic;
        /// <summary>
        /// Keyed by server name, not client name: IsIndicatorOnClient("dCol") is true, while
        /// IsIndicatorOnClient("Plot.Color") is false.
        /// </summary>
        private Dictionary<string, string> _mapIndicatorField;   // for detecting an indicator may need to convert between on-client & on-server

        /// <summary>
        /// The constructor is public, so `new` gives a separate object with its own freshly built
        /// tables; only this property hands back the shared one.
        /// </summary>
        public static StaticColumnsService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new StaticColumnsService();
                }
                return _instance;
            }
        }

        public StaticColumnsService()
        {
            _mapClientFieldToSnapshot = new Dictionary<string, string>();
            _mapSnapshotFieldToClient = new Dictionary<string, string>();
            _mapUSAStaticField = new Dictionary<string, string>();
            _hsUSAStaticTopic = new HashSet<string>();
            _mapIndicatorField = new Dictionary<string, string>();

            // None of these US fields go through AddKey, so GetServerKey returns them unchanged.
            // The "_2" fields map to IEX and the rest to BATSZ.
            _mapUSAStaticField.Add("OIS", "BATSZ");
            _mapUSAStaticField.Add("io_pcnt", "BATSZ");
            _mapUSAStaticField.Add("ois_chng_to", "BATSZ");
            _mapUSAStaticField.Add("ois_chng_from", "BATSZ");
            _mapUSAStaticField.Add("ois_chng", "BATSZ");
            _mapUSAStaticField.Add("ois_chng_pcnt", "BATSZ");
            _mapUSAStaticField.Add("ois_chng_day", "BATSZ");
            _mapUSAStaticField.Add("ois_chng_1", "BATSZ");
            _mapUSAStaticField.Add("ois_chng_pcnt_1", "BATSZ");
            _mapUSAStaticField.Add("ois_chng_day_1", "BATSZ");
            _mapUSAStaticField.Add("ois_chng_2", "IEX");
            _mapUSAStaticField.Add("ois_chng_pcnt_2", "IEX");
            _mapUSAStaticField.Add("ois_chng_day_2", "IEX");
            _hsUSAStaticTopic.Add("IEX");
            _hsUSAStaticTopic.Add("BATSZ");

            // The third argument marks indicators. Some names differ between the two sides, e.g.
            // client "Trend" is server "dff" and "%Change.2" is "%Chng_Pcnt_5d".
            AddKey("myTKR", "mTKR", false);
            AddKey("TKR", "TKR", false);
            AddKey("Last", "Last", false);
            AddKey("Trend", "dff", false);
            AddKey("Date", "nDateTimeZone", false);
            AddKey("Time1", "nTime1", false);
            AddKey("AMEXs", "smb", false);
            AddKey("BIDs", "bids", false);
            AddKey("Info", "Info", false);
            AddKey("Chng", "Chng", false);
            AddKey("Range", "Range", false);
            AddKey("Range_Pcnt", "Range_Pcnt", false);
            AddKey("Avg_Volume_10D", "Avg_Volume_10D", false);
            AddKey("Avg_Volume_1M", "Avg_Volume_1M", false);
            AddKey("MktTM", "nMktTm", false);
            AddKey("Last_Change", "Last_Change", false);
            AddKey("Market_Status", "mktl", false);
            AddKey("Code", "Code", true);
            AddKey("Volume", "Volume", true);
            AddKey("%Change", "%Chng", true);
            AddKey("Plot.Color", "dCol", true);
            AddKey("Open", "Open", true);
            AddKey("Turnover", "dTrn", true);
            AddKey("AVERAGE", "dAvr", true);
            AddKey("%Change.2", "%Chng_Pcnt_5d", true);
            AddKey("Spread", "Spread", true);
            AddKey("V_Diff", "dVdf", true);
            AddKey("Avg_Volume_3M", "Avg_Volume_3M", true);
            AddKey("Avg_Volume_FiveD", "Avg_Volume_5D", true);
            AddKey("Range_Pcnt_From_Open", "Range_Pcnt_From_Open", true);
            AddKey("O/C %Change", "O_C_Chng_Pcnt", true);
            AddKey("Time2", "nTm2", true);
            AddKey("Dst", "Dst", true);
            AddKey("Rate_Value", "dRv", true);
            AddKey("UpTick_Value", "dUpTickVal", true);
            AddKey("UpTick_Ratio", "dUpTickRat", true);
            AddKey("DnTick_Value", "dDownTickVal", true);
            AddKey("DnTick_Ratio", "dDownTickRat", true);
            AddKey("OI_pcnt_chng_sod", "OI_pcnt_chng_sod", true);
            AddKey("OI_vol_to", "OI_vol_to", true);
            AddKey("OI_vol_from", "OI_vol_from", true);
            AddKey("OI_vol_pcnt", "OI_vol_pcnt", true);
            AddKey("OI_vol", "OI_vol", true);
            AddKey("OI_vol_day", "OI_vol_day", true);
            AddKey("OI_vol_to_1", "OI_vol_to_1", true);
            AddKey("OI_vol_from_1", "OI_vol_from_1", true);
            AddKey("OI_vol_pcnt_1", "OI_vol_pcnt_1", true);
            AddKey("OI_vol_1", "OI_vol_1", true);
            AddKey("OI_vol_day_1", "OI_vol_day_1", true);
            AddKey("IO_vol_to", "IO_vol_to", true);
            AddKey("IO_vol_from", "IO_vol_from", true);
            AddKey("IO_vol_pcnt", "IO_vol_pcnt", true);
            AddKey("IO_vol", "IO_vol", true);
            AddKey("IO_vol_day", "IO_vol_day", true);
            AddKey("IO_pcnt_chng_sod", "IO_pcnt_chng_sod", true);
            AddKey("IO_vol_to_1", "IO_vol_to_1", true);
            AddKey("IO_vol_from_1", "IO_vol_from_1", true);
            AddKey("IO_vol_pcnt_1", "IO_vol_pcnt_1", true);
            AddKey("IO_vol_1", "IO_vol_1", true);
            AddKey("IO_vol_day_1", "IO_vol_day_1", true);
            AddKey("msgc", "msgc", true);
            AddKey("con", "con", true);
            AddKey("fin", "fin", true);
            AddKey("ffin", "ffin", true);
            AddKey("fris", "fris", true);
            AddKey("ffris", "ffris", true);
            AddKey("ris", "ris", true);
            AddKey("fcon", "fcon", true);
            AddKey("fff", "fff", true);
            AddKey("fmsgc", "fmsgc", true);
            AddKey("m", "m", false);
            AddKey("Volume_RUT", "V_RUT", true);
            AddKey("bsorg", "bsorg", true);
            AddKey("bfff", "bfff", true);
            AddKey("brtg", "brtg", true);
            AddKey("bmsgc", "bmsgc", true);
            AddKey("bfin", "bfin", true);
            AddKey("brp", "brp", true);
            AddKey("brs", "brs", true);
            AddKey("bris", "bris", true);
            AddKey("bcon", "bcon", true);
            AddKey("skn", "skn", true);
            AddKey("srim", "srim", true);
            AddKey("svcrp", "svcrp", true);
            AddKey("d_Vol_Chng", "d_Vol_Chng", true);
            AddKey("sad", "sad", true);
            AddKey("scon", "scon", true);
        }

        /// <summary>
        /// Adds the pair in both directions and, for indicators, a server-to-client entry. A
        /// repeated key throws before the later maps are updated, which can leave the maps out of
        /// step.
        /// </summary>
        private void AddKey(string clientKey, string serverKey, bool isIndicator)
        {
            _mapClientFieldToSnapshot.Add(clientKey, serverKey);
            _mapSnapshotFieldToClient.Add(serverKey, clientKey);
            if (isIndicator)
            {
                _mapIndicatorField.Add(serverKey, clientKey);
            }
        }

        /// <summary>
        /// Matches client names only; a server name such as "mTKR" returns false unless it is also
        /// a client key, like "Last".
        /// </summary>
        public bool IsStaticColumnOnClient(string field)
        {
            return _mapClientFieldToSnapshot.ContainsKey(field);
        }

        public bool IsStaticColumnOnServer(string field)
        {
            return _mapSnapshotFieldToClient.ContainsKey(field);
        }

        /// <summary>
        /// Expects a server field name; see _mapIndicatorField.
        /// </summary>
        public bool IsIndicatorOnClient(string field)
        {
            return _mapIndicatorField.ContainsKey(field);
        }

        public bool IsUSAStaticTopic(string marketAbrv, string topic)
        {
            // An ordinal, case-sensitive comparison, so "usa" or null gives false.
            if (marketAbrv != "USA") return false;
            return _hsUSAStaticTopic.Contains(topic);
        }

        /// <summary>
        /// Same "USA" gate as IsUSAStaticTopic; the field is a client key of _mapUSAStaticField,
        /// e.g. "ois_chng_2".
        /// </summary>
        public bool IsUSAStaticColumn(string marketAbrv, string field)
        {
            if (marketAbrv != "USA") return false;
            return _mapUSAStaticField.ContainsKey(field);
        }

        /// <summary>
        /// Builds the symbol from the server name plus the market. For example, "%Change" with
        /// "USA" gives "%Chng_USA", and an unmapped "Foo" gives "Foo_USA".
        /// </summary>
        public StreamerSymbolInfo GetStaticColumnTopic(ITopicService frmOwner, string clientKey, string marketAbrv)
        {
            string serverKey = GetServerKey(clientKey);
            string symbol = serverKey + "_" + marketAbrv;
            var sInfo = new StreamerSymbolInfo(frmOwner);
            sInfo.Symbol = symbol;
            sInfo.Mode = "sub_static";
            return sInfo;
        }

        /// <summary>
        /// Makes one subscription per symbol, with the field's US topic as its Mode. Symbols with
        /// no company info, or listed outside "USA", are skipped, and an empty set gives an empty
        /// list.
        /// </summary>
        public List<StreamerSymbolInfo> GetUSAStaticColumnTopics(ITopicService frmOwner, string clientKey, HashSet<string> symbols)
        {
            var result = new List<StreamerSymbolInfo>();
            foreach (var symbol in symbols)
            {
                var cInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                if (cInfo != null && cInfo.Market.Abrv == "USA")
                {
                    var sInfo = new StreamerSymbolInfo(frmOwner);
                    sInfo.Symbol = symbol;
                    // Throws KeyNotFoundException when clientKey is not a US static field. This
                    // runs only once a symbol qualifies, so callers should check IsUSAStaticColumn
                    // first.
                    sInfo.Mode = _mapUSAStaticField[clientKey];
                    result.Add(sInfo);
                }
            }
            return result;
        }

        /// <summary>
        /// Unknown keys pass through as they are, so the result is never null for a non-null input,
        /// and US-only fields keep their client names.
        /// </summary>
        public string GetServerKey(string clientKey)
        {
            if (_mapClientFieldToSnapshot.ContainsKey(clientKey))
            {
                return _mapClientFieldToSnapshot[clientKey];
            }
            return clientKey;
        }

        /// <summary>
        /// Mirror of GetServerKey. For example, "dff" gives "Trend", and an unmapped name comes
        /// back unchanged.
        /// </summary>
        public string GetClientKey(string serverKey)
        {
            if (_mapSnapshotFieldToClient.ContainsKey(serverKey))
            {
                return _mapSnapshotFieldToClient[serverKey];
            }
            return serverKey;
        }
    }
}
