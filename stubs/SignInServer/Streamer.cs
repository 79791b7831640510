// A part of the sign-in stand-in: the market streamer, a WebSocket server on its own port (Mono's
// HttpListener takes no WebSocket), which the program's stream hub client (NativeClientWebSocket)
// connects to. It reads the client's login, subscribe and unsubscribe messages, keeps the
// connection alive with heartbeats and sends quote updates for the companies of the data file.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace SignInServer
{
    public static class Streamer
    {
        // The client's message prefixes, its topic separator and the key of an update's topic are
        // hidden strings in the program (NativeClientWebSocket: Login, Subscribe, Unsubscribe,
        // BuildTopicList, HandleMessages); these are the texts the hidden-string stand-in gives back
        // for them at runtime.
        public const string LoginPrefix = "1664482";
        public const string SubscribePrefix = "1664520";
        public const string UnsubscribePrefix = "1664544";
        public const string TopicSeparator = "1626";
        public const string TopicKey = "13134";

        /// <summary>BaseStreamer takes a topic starting with this as a heartbeat.</summary>
        private const string HeartbeatTopic = "heartbeat";

        /// <summary>BaseStreamer restarts a stream that has sent nothing for 45 seconds.</summary>
        private const int HeartbeatIntervalInSeconds = 10;

        private static readonly ConcurrentDictionary<StreamerSession, bool> OpenSessions = new ConcurrentDictionary<StreamerSession, bool>();
        private static readonly Random Random = new Random();
        private static List<CompanyQuote> Companies;
        private static Timer MarketClock;
        private static int ClockTicks;

        /// <summary>The port the streamer listens on, which the streamers list hands to the program.</summary>
        public static int Port { get; private set; }

        public static void Start(int port)
        {
            Port = port;
            Companies = ReadCompanies();
            var server = new WebSocketServer(IPAddress.Loopback, port, false);
            server.AddWebSocketService<StreamerSession>("/");
            server.Start();
            MarketClock = new Timer(_ => Tick(), null, 1000, 1000);
            Console.WriteLine("Streamer listening on port " + port + ", " + Companies.Count + " companies");
        }

        /// <summary>
        /// The companies of the markets' companies answer (Data/CompaniesAndCategoriesData.json), by
        /// the columns its MappingKeys name.
        /// </summary>
        private static List<CompanyQuote> ReadCompanies()
        {
            var companies = new List<CompanyQuote>();
            JToken metaData = JObject.Parse(Program.Data("CompaniesAndCategoriesData.json"))["Data"]["CompaniesMetaData"];
            List<string> keys = metaData["MappingKeys"].Select(key => (string)key).ToList();
            foreach (JProperty row in ((JObject)metaData["DataFormatted"]).Properties())
            {
                JArray values = (JArray)row.Value;
                companies.Add(new CompanyQuote((string)values[keys.IndexOf("Ticker")], (string)values[keys.IndexOf("MarketAbrv")], (string)values[keys.IndexOf("IsIndex")] == "T"));
            }
            return companies;
        }

        /// <summary>
        /// Every second one company trades and its subscribers get the new quote; every
        /// HeartbeatIntervalInSeconds every connection gets a heartbeat.
        /// </summary>
        private static void Tick()
        {
            if (Companies.Count > 0)
            {
                CompanyQuote company = Companies[Random.Next(Companies.Count)];
                Dictionary<string, string> quote;
                lock (company)
                {
                    company.Trade(Random);
                    quote = company.Fields();
                }
                foreach (StreamerSession session in OpenSessions.Keys)
                    session.SendQuote(company, quote);
            }

            if (++ClockTicks % HeartbeatIntervalInSeconds == 0)
            {
                foreach (StreamerSession session in OpenSessions.Keys)
                    session.SendUpdate(HeartbeatTopic, new Dictionary<string, string>());
            }
        }

        /// <summary>The company that a topic names ("ticker.market" among its parts).</summary>
        private static CompanyQuote CompanyOfTopic(string topic)
        {
            string[] parts = topic.Split('.', ':');
            return Companies.FirstOrDefault(company => parts.Contains(company.Ticker) && parts.Contains(company.Market));
        }

        /// <summary>One connection of the program's stream hub client and the topics it subscribed.</summary>
        public class StreamerSession : WebSocketBehavior
        {
            private readonly ConcurrentDictionary<string, CompanyQuote> topics = new ConcurrentDictionary<string, CompanyQuote>();

            protected override void OnOpen()
            {
                OpenSessions[this] = true;
                Console.WriteLine("Streamer: connection " + ID);
            }

            protected override void OnClose(CloseEventArgs e)
            {
                bool removed;
                OpenSessions.TryRemove(this, out removed);
                Console.WriteLine("Streamer: closed " + ID);
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                string message = e.Data;
                Console.WriteLine("Streamer: " + message);
                if (message.StartsWith(SubscribePrefix))
                {
                    foreach (string topic in Split(message.Substring(SubscribePrefix.Length)))
                    {
                        CompanyQuote company = CompanyOfTopic(topic);
                        topics[topic] = company;
                        // A new subscriber gets the company's quote as it stands at once.
                        if (company != null)
                        {
                            Dictionary<string, string> quote;
                            lock (company)
                                quote = company.Fields();
                            SendUpdate(topic, quote);
                        }
                    }
                }
                else if (message.StartsWith(UnsubscribePrefix))
                {
                    foreach (string topic in Split(message.Substring(UnsubscribePrefix.Length)))
                    {
                        CompanyQuote company;
                        topics.TryRemove(topic, out company);
                    }
                }
                // The login message (LoginPrefix and the connection's id) needs no answer.
            }

            private static string[] Split(string topicList)
            {
                return topicList.Split(new[] { TopicSeparator }, StringSplitOptions.RemoveEmptyEntries);
            }

            public void SendQuote(CompanyQuote company, Dictionary<string, string> quote)
            {
                foreach (KeyValuePair<string, CompanyQuote> topic in topics)
                {
                    if (topic.Value == company)
                        SendUpdate(topic.Key, quote);
                }
            }

            /// <summary>One update: a flat JSON object of text values, its topic under TopicKey.</summary>
            public void SendUpdate(string topic, Dictionary<string, string> fields)
            {
                var update = new Dictionary<string, string>(fields);
                update[TopicKey] = topic;
                if (State == WebSocketState.Open)
                    Send(JsonConvert.SerializeObject(update));
            }
        }

        /// <summary>
        /// One company's quote for the day, under the market watch's column keys: every trade moves
        /// the last price a little from the one before and adds to the day's totals.
        /// </summary>
        public class CompanyQuote
        {
            public readonly string Ticker;
            public readonly string Market;
            private readonly bool isIndex;
            private decimal previousClose, open, high, low, last, bid, ask, value, yearHigh, yearLow;
            private long volume, trades, bidVolume, askVolume;

            public CompanyQuote(string ticker, string market, bool isIndex)
            {
                Ticker = ticker;
                Market = market;
                this.isIndex = isIndex;
                previousClose = isIndex ? 1000m : 10m;
                open = high = low = last = yearHigh = yearLow = previousClose;
                bid = ask = previousClose;
            }

            public void Trade(Random random)
            {
                // A step of up to half a percent either way, in hundredths.
                decimal step = Math.Round(last * (decimal)(random.NextDouble() - 0.5) / 100m, 2);
                last = Math.Max(0.01m, last + step);
                // The day's first trade opens it.
                if (trades++ == 0)
                    open = high = low = last;
                high = Math.Max(high, last);
                low = Math.Min(low, last);
                yearHigh = Math.Max(yearHigh, high);
                yearLow = Math.Min(yearLow, low);
                if (!isIndex)
                {
                    long quantity = random.Next(1, 50) * 100;
                    volume += quantity;
                    value += quantity * last;
                    bid = last - 0.01m;
                    ask = last + 0.01m;
                    bidVolume = random.Next(1, 100) * 100;
                    askVolume = random.Next(1, 100) * 100;
                }
            }

            public Dictionary<string, string> Fields()
            {
                decimal change = last - previousClose;
                var fields = new Dictionary<string, string>
                {
                    { "Last", Text(last) },
                    { "NetChange", Text(change) },
                    { "PercentChange", Text(Math.Round(change * 100m / previousClose, 2)) },
                    { "Open", Text(open) },
                    { "High", Text(high) },
                    { "Low", Text(low) },
                    { "PreClosePrice", Text(previousClose) },
                    { "YearHigh", Text(yearHigh) },
                    { "YearLow", Text(yearLow) },
                };
                if (!isIndex)
                {
                    fields["Volume"] = volume.ToString(CultureInfo.InvariantCulture);
                    fields["Value"] = Text(Math.Round(value, 2));
                    fields["TradesNo"] = trades.ToString(CultureInfo.InvariantCulture);
                    fields["Bid"] = Text(bid);
                    fields["Ask"] = Text(ask);
                    fields["BidVol"] = bidVolume.ToString(CultureInfo.InvariantCulture);
                    fields["AskVol"] = askVolume.ToString(CultureInfo.InvariantCulture);
                }
                return fields;
            }

            private static string Text(decimal number)
            {
                return number.ToString("0.00", CultureInfo.InvariantCulture);
            }
        }
    }
}
