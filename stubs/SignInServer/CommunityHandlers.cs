// A part of the sign-in stand-in: the community's analyses (AnalysisLoaderHttpRequests on the
// LINK_COMMUNITY_API_* addresses: by market, company and analyst, the analysts of a market, the
// feed of the followed analysts, the notifications, the user's own ideas, an analyst's profile,
// follow and unfollow) and the user's analyst profile (PublishChartLoaderHttpRequests on
// LINK_PUBLISH_CHART_LOAD/SAVE_PUBLISHER_PROFILE and _CHECK_IF_NICKNAME_EXISTS). The analysts
// and their ideas are those of Data/CommunityAnalysis.json (an analyst whose identifier is a
// user's name is that user); follows, notifications and profiles are kept in memory. It also
// keeps the ideas that a user publishes (PublishChartLoaderHttpRequests on
// LINK_COMMUNITY_PORTAL_ADD_ANALYSIS, deleted on LINK_DELETE_ANALYSIS) in memory, listed with the
// data file's, and gives the categories that an idea is published under (LINK_LOAD_CATEGORIES,
// the data file's categories).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class CommunityHandlers
    {
        static readonly Dictionary<string, HashSet<string>> Follows = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, List<JObject>> Notifications = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, JObject> PublisherProfiles = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
        static readonly List<JObject> Published = new List<JObject>();

        /// <summary>The data file, its ideas joined by those published while the server runs.</summary>
        static JObject Data
        {
            get
            {
                JObject data = JObject.Parse(Program.Data("CommunityAnalysis.json"));
                lock (Published)
                    foreach (JObject idea in Published)
                        ((JArray)data["ideas"]).Add(idea);
                return data;
            }
        }

        static JObject Answer(string key, JToken value)
        {
            return new JObject { ["success"] = true, ["response"] = new JObject { [key] = value } };
        }

        static int Number(Request request, string key, int otherwise)
        {
            int value;
            return int.TryParse(request.Http.QueryString[key], out value) && value > 0 ? value : otherwise;
        }

        /// <summary>An idea as AnalysisInfoResponse reads it: its analyst's names, its date as "M/d/yyyy h:mm:ss tt".</summary>
        static JObject Idea(JObject idea, JObject data, string user)
        {
            var analyst = data["analysts"].Cast<JObject>().First(a => (string)a["identifier"] == (string)idea["analyst"]);
            HashSet<string> follows;
            return new JObject
            {
                ["name"] = idea["identifier"],
                ["title"] = idea["title"],
                ["description"] = idea["description"],
                ["company_id"] = idea["company_id"],
                ["created"] = DateTime.Parse((string)idea["created"], CultureInfo.InvariantCulture).ToString("M/d/yyyy h:mm:ss tt", CultureInfo.InvariantCulture),
                ["interval_name"] = idea["interval_name"],
                ["interval_repeat"] = idea["interval_repeat"],
                ["likes"] = idea["likes"],
                ["views"] = idea["views"],
                ["nick_name"] = analyst["nick_name"],
                ["profile_name"] = analyst["name"],
                ["user_type"] = analyst["user_type"],
                ["access_type"] = "public",
                ["result_type"] = "idea",
                ["followed"] = Follows.TryGetValue(user, out follows) && follows.Contains((string)analyst["identifier"])
            };
        }

        /// <summary>The page (1 on) of a list of ideas, newest first.</summary>
        static JArray Page(IEnumerable<JObject> ideas, JObject data, string user, int page, int size)
        {
            return new JArray(ideas.OrderByDescending(i => (string)i["created"]).Skip((page - 1) * size).Take(size).Select(i => Idea(i, data, user)));
        }

        /// <summary>The market (its id or abbreviation, Data/MarketsData.json) of a company (Data/CompaniesAndCategoriesData.json).</summary>
        static bool InMarket(string companyId, string market)
        {
            var company = JObject.Parse(Program.Data("CompaniesAndCategoriesData.json")).SelectToken("Data.CompaniesMetaData.DataFormatted." + companyId) as JArray;
            var markets = JObject.Parse(Program.Data("MarketsData.json")).SelectToken("response.markets").Cast<JObject>();
            return company != null && markets.Any(m => (string)m["abb"] == (string)company[1] && ((string)m["abb"] == market || (string)m["market_id"] == market));
        }

        /// <summary>
        /// The session token as the Authorization header; below this path: GET Market/{market}
        /// (the market's ideas), Analyst/{nick name}, Analysts/{market} (the
        /// analysts with ideas there), MyIdeas, Feed (the followed analysts' ideas), Notifications,
        /// POST Notifications/Read (JSON "ScreenerIds"), GET Profile/{nick name}, POST Follow/{nick
        /// name} and Unfollow/{nick name} (a follow tells the analyst's user, UserFollow). Lists take the
        /// query's page and pageSize (1 and 10 when absent).
        /// </summary>
        [Path("/Community")]
        public static string Community(Request request)
        {
            string user = Sessions.UserOf(request.Http.Headers["Authorization"]);
            if (user == null)
                return Sessions.Expired;
            string[] route = request.Rest.Split('/');
            string arg = route.Length > 1 ? Uri.UnescapeDataString(route[1]) : "";
            int page = Number(request, "page", 1), size = Number(request, "pageSize", 10);
            JObject data = Data;
            var ideas = data["ideas"].Cast<JObject>();
            var analysts = data["analysts"].Cast<JObject>();
            // Analyst, Profile, Follow and Unfollow name the analyst by its nick name, as the program
            // shows it; its identifier keys its ideas and follows.
            string analystId = analysts.Where(a => string.Equals((string)a["nick_name"], arg, StringComparison.OrdinalIgnoreCase)).Select(a => (string)a["identifier"]).FirstOrDefault();
            lock (Follows)
            {
                HashSet<string> follows;
                if (!Follows.TryGetValue(user, out follows))
                    Follows[user] = follows = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                List<JObject> notes;
                if (!Notifications.TryGetValue(user, out notes))
                    Notifications[user] = notes = new List<JObject>();
                switch (route[0])
                {
                    case "Market":
                        return Answer("ideas", Page(ideas.Where(i => InMarket((string)i["company_id"], arg)), data, user, page, size)).ToString();
                    case "Analyst":
                        return Answer("ideas", Page(ideas.Where(i => (string)i["analyst"] == analystId), data, user, page, size)).ToString();
                    case "MyIdeas":
                        return Answer("ideas", Page(ideas.Where(i => string.Equals((string)i["analyst"], user, StringComparison.OrdinalIgnoreCase)), data, user, page, size)).ToString();
                    case "Feed":
                        return Answer("stream", Page(ideas.Where(i => follows.Contains((string)i["analyst"])), data, user, page, size)).ToString();
                    case "Analysts":
                        var withIdeas = ideas.Where(i => InMarket((string)i["company_id"], arg)).Select(i => (string)i["analyst"]).ToList();
                        return Answer("profiles", new JArray(analysts.Where(a => withIdeas.Contains((string)a["identifier"])).Select(a => new JObject { ["name"] = a["name"], ["nick_name"] = a["nick_name"] }))).ToString();
                    case "Notifications":
                        if (arg == "Read")
                        {
                            var read = ((JArray)JObject.Parse(request.Body)["ScreenerIds"] ?? new JArray()).Select(id => (string)id).ToList();
                            notes.Where(n => read.Contains((string)n["identifier"])).ToList().ForEach(n => n["read"] = true);
                            return "{\"success\":true}";
                        }
                        return Answer("notifications", new JArray(notes)).ToString();
                    case "Profile":
                        var analyst = analysts.FirstOrDefault(a => (string)a["identifier"] == analystId);
                        if (analyst == null)
                            return "{\"success\":false}";
                        int followers = Follows.Values.Count(f => f.Contains(analystId));
                        return Answer("profile", new JObject { ["identifier"] = analyst["identifier"], ["name"] = analyst["name"], ["nick_name"] = analyst["nick_name"], ["bio"] = analyst["bio"], ["user_type"] = analyst["user_type"], ["join_date"] = analyst["joined"], ["topics"] = ideas.Count(i => (string)i["analyst"] == analystId), ["likes"] = ideas.Where(i => (string)i["analyst"] == analystId).Sum(i => (int)i["likes"]), ["followers"] = followers, ["following"] = follows.Contains(analystId) }).ToString();
                    case "Follow":
                    case "Unfollow":
                        if (analystId == null || string.Equals(analystId, user, StringComparison.OrdinalIgnoreCase))
                            return "{\"success\":false}";
                        if (route[0] == "Unfollow")
                            return follows.Remove(analystId) ? "{\"success\":true}" : "{\"success\":false}";
                        if (follows.Add(analystId))
                        {
                            List<JObject> theirs;
                            if (!Notifications.TryGetValue(analystId, out theirs))
                                Notifications[analystId] = theirs = new List<JObject>();
                            theirs.Add(new JObject { ["identifier"] = Guid.NewGuid().ToString("N"), ["created"] = DateTime.Now.ToString("M/d/yyyy h:mm:ss tt", CultureInfo.InvariantCulture), ["nick_name"] = user, ["profile_name"] = user, ["user_type"] = "user", ["notification_type"] = "UserFollow", ["read"] = false });
                        }
                        return "{\"success\":true}";
                }
                return "{\"success\":false}";
            }
        }

        /// <summary>
        /// The user's analyst profile: GET (the session token as the Authorization header) gives
        /// it as PublishChartLoaderParser reads it ("LoadPublisherProfile" "PublisherInfo"); POST
        /// multipart publisherNickName, publisherAbout, publisherExperience ... saves it (a
        /// nickname another analyst has is refused).
        /// </summary>
        [Path("/PublisherProfile")]
        public static string PublisherProfile(Request request)
        {
            string user = Sessions.UserOf(request.Http.Headers["Authorization"]);
            if (user == null)
                return Sessions.Expired;
            lock (PublisherProfiles)
            {
                JObject profile;
                if (request.Http.HttpMethod == "POST")
                {
                    var parts = Multipart.Parts(request);
                    string nickName = Multipart.Text(parts, "publisherNickName").Trim();
                    if (nickName == "" || NickNameTaken(nickName, user))
                        return "{\"success\":false}";
                    PublisherProfiles[user] = new JObject { ["Id"] = user, ["Nickname"] = nickName, ["Name"] = user, ["Experiences"] = Multipart.Text(parts, "publisherExperience"), ["About"] = Multipart.Text(parts, "publisherAbout") };
                    return "{\"success\":true}";
                }
                if (!PublisherProfiles.TryGetValue(user, out profile))
                    profile = new JObject { ["Id"] = user, ["Nickname"] = "", ["Name"] = user, ["Experiences"] = "" };
                return new JObject { ["success"] = true, ["LoadPublisherProfile"] = new JObject { ["PublisherInfo"] = profile } }.ToString();
            }
        }

        static bool NickNameTaken(string nickName, string user)
        {
            return Data["analysts"].Any(a => string.Equals((string)a["nick_name"], nickName, StringComparison.OrdinalIgnoreCase) && !string.Equals((string)a["identifier"], user, StringComparison.OrdinalIgnoreCase))
                || PublisherProfiles.Any(p => p.Key != user && string.Equals((string)p.Value["Nickname"], nickName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>GET NickName/{nickName}: whether another analyst has it ("results" "exists").</summary>
        [Path("/NickName")]
        public static string NickName(Request request)
        {
            string user = Sessions.UserOf(request.Http.Headers["Authorization"]);
            if (user == null)
                return Sessions.Expired;
            lock (PublisherProfiles)
                return new JObject { ["success"] = true, ["results"] = new JObject { ["exists"] = NickNameTaken(Uri.UnescapeDataString(request.Rest), user) } }.ToString();
        }

        /// <summary>
        /// POST multipart (the session token as the Authorization header) ideaTitle, ideaDescription,
        /// symbolID (the company's id) and the chart's state file chartStateFile: keeps the idea as
        /// the user's, newest, and answers its name ("results" "permalink"). An idea without a title
        /// or a chart is refused.
        /// </summary>
        [Path("/Ideas")]
        public static string Ideas(Request request)
        {
            string user = Sessions.UserOf(request.Http.Headers["Authorization"]);
            if (user == null)
                return Sessions.Expired;
            var parts = Multipart.Parts(request);
            string title = Multipart.Text(parts, "ideaTitle").Trim();
            if (title == "" || Multipart.Text(parts, "chartStateFile") == "")
                return "{\"success\":false}";
            string name = Guid.NewGuid().ToString("N");
            lock (Published)
                Published.Add(new JObject { ["identifier"] = name, ["analyst"] = user, ["company_id"] = Multipart.Text(parts, "symbolID"), ["title"] = title, ["description"] = Multipart.Text(parts, "ideaDescription"), ["created"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture), ["likes"] = 0, ["views"] = 0 });
            return new JObject { ["success"] = true, ["results"] = new JObject { ["permalink"] = name } }.ToString();
        }

        /// <summary>POST IdeaDelete/{name}: deletes an idea that the user published.</summary>
        [Path("/IdeaDelete")]
        public static string IdeaDelete(Request request)
        {
            string user = Sessions.UserOf(request.Http.Headers["Authorization"]);
            if (user == null)
                return Sessions.Expired;
            lock (Published)
                return Published.RemoveAll(i => (string)i["identifier"] == request.Rest && (string)i["analyst"] == user) > 0 ? "{\"success\":true}" : "{\"success\":false}";
        }

        /// <summary>GET IdeaCategories/{application}: the categories and their sub-categories ("GetCategories" "CategoriesInfo").</summary>
        [Path("/IdeaCategories")]
        public static string IdeaCategories(Request request)
        {
            if (Sessions.UserOf(request.Http.Headers["Authorization"]) == null)
                return Sessions.Expired;
            return new JObject { ["success"] = true, ["GetCategories"] = new JObject { ["CategoriesInfo"] = Data["categories"] } }.ToString();
        }
    }
}
