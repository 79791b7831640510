// Part of the sign-in stand-in: what it keeps for each signed-in user while it runs: the ready-made
// watchlists the user follows (SAVE_FOLLOWING_WATCHLISTS), the user's cloud watchlists
// (LINK_CLOUD_WATCHLISTS_BASE) and the user's uploaded market-watch filters (USER_FILTERS_URL,
// USER_FILTER_ADD_URL, USER_FILTER_DELETE_URL). The user is the one of the session token that the
// request carries as its Authorization header; a request without a known token gets the answer
// the program reads as an expired session.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class UserListsHandlers
    {
        static readonly ConcurrentDictionary<string, string[]> Followed = new ConcurrentDictionary<string, string[]>();
        static readonly ConcurrentDictionary<string, Dictionary<string, JObject>> Watchlists = new ConcurrentDictionary<string, Dictionary<string, JObject>>();
        static readonly ConcurrentDictionary<string, Dictionary<string, JObject>> Filters = new ConcurrentDictionary<string, Dictionary<string, JObject>>();

        const string Expired = "{\"success\":\"REQUIRES_AUTHORIZATION\"}";
        const string Done = "{\"success\":true}";

        static string User(Request request)
        {
            return Sessions.UserOf(request.Http.Headers["Authorization"]);
        }

        /// <summary>
        /// The ready-made lists a user follows: those last saved, else the first lines of
        /// Data/FollowedWatchlists.txt (the default list's ID first).
        /// </summary>
        public static string[] FollowedBy(string userName)
        {
            string[] saved;
            return userName != null && Followed.TryGetValue(userName, out saved) ? saved : Program.DataLines("FollowedWatchlists.txt");
        }

        /// <summary>
        /// POST {"watchlistIDs": "id,id,..."} (WatchlistsLoader.SaveFollowedWatchlistsMarkets): the
        /// ready-made lists the user follows from now on; IDs that no list has are left out.
        /// </summary>
        [Path("/SaveFollowingWatchlists")]
        public static string SaveFollowingWatchlists(Request request)
        {
            string userName = User(request);
            if (userName == null)
                return Expired;
            var known = new HashSet<string>(JObject.Parse(Program.Data("PredefinedWatchlists.json"))["response"]["watchlists"].Select(list => (string)list["identifier"]));
            string ids = (string)JObject.Parse(request.Body)["watchlistIDs"] ?? "";
            Followed[userName] = ids.Split(',').Where(known.Contains).Distinct().ToArray();
            return Done;
        }

        /// <summary>
        /// The user's cloud watchlists (WatchlistHttpRequests): req=get_all answers
        /// {"success": true, "watchlists": {"data": [{id, name, isDeleted, companies}]}};
        /// req=delete&amp;key=ID marks that list deleted (the program removes its own copy when it sees
        /// that); POST req=set {"id", "name", "companies": [company IDs]} adds or replaces a list.
        /// </summary>
        [Path("/CloudWatchlists")]
        public static string CloudWatchlists(Request request)
        {
            string userName = User(request);
            if (userName == null)
                return Expired;
            Dictionary<string, JObject> lists = Watchlists.GetOrAdd(userName, _ => new Dictionary<string, JObject>());
            lock (lists)
            {
                switch (request.Http.QueryString["req"])
                {
                    case "get_all":
                        return new JObject { ["success"] = true, ["watchlists"] = new JObject { ["data"] = new JArray(lists.Values) } }.ToString();
                    case "delete":
                        JObject list;
                        if (!lists.TryGetValue(request.Http.QueryString["key"] ?? "", out list))
                            return "{\"success\":false}";
                        list["isDeleted"] = "true";
                        return Done;
                    case "set":
                        JObject body = JObject.Parse(request.Body);
                        string id = (string)body["id"];
                        if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty((string)body["name"]))
                            return "{\"success\":false}";
                        lists[id] = new JObject { ["id"] = id, ["name"] = body["name"], ["isDeleted"] = "false", ["companies"] = body["companies"] ?? new JArray() };
                        return Done;
                }
            }
            return "{\"success\":false}";
        }

        /// <summary>
        /// The user's uploaded filters: GET answers them as an array of {id, title, equation,
        /// sortingEquation, sortingColumn, sortingColumnID, note} (FilterParser); POST {"id", "title",
        /// "equation", "sortingColumn", "sortingEquation", "sortingColumnID"} (FilterLoader.UploadUserFilter)
        /// adds the filter or replaces the one of that ID.
        /// </summary>
        [Path("/UserFilters")]
        public static string UserFilters(Request request)
        {
            string userName = User(request);
            if (userName == null)
                return Expired;
            Dictionary<string, JObject> filters = Filters.GetOrAdd(userName, _ => new Dictionary<string, JObject>());
            lock (filters)
            {
                if (request.Http.HttpMethod != "POST")
                    return new JArray(filters.Values).ToString();
                return Keep(filters, JObject.Parse(request.Body));
            }
        }

        /// <summary>
        /// POST {"title", "note", "equation", "sortingColumn", "sortingColumnEquation"}
        /// (UploadFilterEquationLoader): a new uploaded filter, under a new ID.
        /// </summary>
        [Path("/UserFilterAdd")]
        public static string UserFilterAdd(Request request)
        {
            string userName = User(request);
            if (userName == null)
                return Expired;
            JObject body = JObject.Parse(request.Body);
            body["id"] = Guid.NewGuid().ToString();
            body["sortingEquation"] = body["sortingColumnEquation"];
            Dictionary<string, JObject> filters = Filters.GetOrAdd(userName, _ => new Dictionary<string, JObject>());
            lock (filters)
                return Keep(filters, body);
        }

        /// <summary>POST, the filter's ID as the last part of the path (USER_FILTER_DELETE_URL's {0}): removes it.</summary>
        [Path("/UserFilterDelete")]
        public static string UserFilterDelete(Request request)
        {
            string userName = User(request);
            if (userName == null)
                return Expired;
            Dictionary<string, JObject> filters = Filters.GetOrAdd(userName, _ => new Dictionary<string, JObject>());
            lock (filters)
                return filters.Remove(Uri.UnescapeDataString(request.Rest)) ? Done : "{\"success\":false}";
        }

        /// <summary>A filter needs an ID, a title and an equation.</summary>
        static string Keep(Dictionary<string, JObject> filters, JObject filter)
        {
            if (new[] { "id", "title", "equation" }.Any(key => string.IsNullOrEmpty((string)filter[key])))
                return "{\"success\":false}";
            filters[(string)filter["id"]] = filter;
            return Done;
        }
    }
}
