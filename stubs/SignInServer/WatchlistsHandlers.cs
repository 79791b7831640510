// Part of the sign-in stand-in: the ready-made ("predefined") watchlists that the program asks for at
// the end of its login (WatchlistsLoader.GetPredefinedWatchlists / GetFollowedPredefinedWatchlists).
using System.Linq;
using Newtonsoft.Json.Linq;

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
        /// those the user last saved, else those of Data/FollowedWatchlists.txt (the made-up market's
        /// list, whose ID is the market's abbreviation as the program opens a market's watch by it,
        /// and the banks list); the first is the default. GET, the session token as the
        /// Authorization header.
        /// </summary>
        [Path("/FollowedPredefinedWatchlists")]
        public static string FollowedPredefinedWatchlists(Request request)
        {
            string[] followed = UserListsHandlers.FollowedBy(Sessions.UserOf(request.Http.Headers["Authorization"]));
            return new JObject
            {
                ["success"] = true,
                ["response"] = new JObject { ["default_watchlist"] = followed.FirstOrDefault() ?? "", ["watchlists"] = new JArray(followed) }
            }.ToString();
        }
    }
}
