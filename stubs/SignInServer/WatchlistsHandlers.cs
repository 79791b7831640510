// Part of the sign-in stand-in: the ready-made ("predefined") watchlists that the program asks for at
// the end of its login (WatchlistsLoader.GetPredefinedWatchlists / GetFollowedPredefinedWatchlists).
using System.Linq;

namespace SignInServer
{
    public static class WatchlistsHandlers
    {
        /// <summary>
        /// The ready-made lists and their templates, as PredefinedWatchlistsResponse reads them
        /// ("success", "response" with "watchlists" and "watchlists_templates"), from the data file.
        /// GET, no parameters. The list names companies of the made-up market by their IDs
        /// (Data/CompaniesAndCategoriesData.json).
        /// </summary>
        [Path("/PredefinedWatchlists")]
        public static string PredefinedWatchlists(Request request)
        {
            return Program.Data("PredefinedWatchlists.json");
        }

        /// <summary>
        /// The ready-made lists the user follows, as FollowedPredefinedWatchlistsResponse reads them:
        /// the stand-in's user follows the made-up market's list (its ID is the market's
        /// abbreviation, as the program opens a market's watch by it) and the banks list, and the
        /// market's list is the default, until the user saves others (AccountHandlers.SaveFollowingWatchlists).
        /// GET, the session token as the Authorization header.
        /// </summary>
        [Path("/FollowedPredefinedWatchlists")]
        public static string FollowedPredefinedWatchlists(Request request)
        {
            string[] followed;
            string user = Sessions.UserOf(request.Http.Headers["Authorization"]);
            if (user == null || !AccountHandlers.Followed.TryGetValue(user, out followed))
                followed = new[] { "SMP", "1" };
            return new Newtonsoft.Json.Linq.JObject { ["success"] = true, ["response"] = new Newtonsoft.Json.Linq.JObject { ["default_watchlist"] = followed.FirstOrDefault() ?? "", ["watchlists"] = new Newtonsoft.Json.Linq.JArray(followed) } }.ToString();
        }
    }
}
