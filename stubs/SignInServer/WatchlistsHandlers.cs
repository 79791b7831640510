// Part of the sign-in stand-in: the ready-made ("predefined") watchlists that the program asks for at
// the end of its login (WatchlistsLoader.GetPredefinedWatchlists / GetFollowedPredefinedWatchlists).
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
        /// market's list is the default. GET, the session token as the Authorization header.
        /// </summary>
        [Path("/FollowedPredefinedWatchlists")]
        public static string FollowedPredefinedWatchlists(Request request)
        {
            return "{\"success\":true,\"response\":{\"default_watchlist\":\"SMP\",\"watchlists\":[\"SMP\",\"1\"]}}";
        }
    }
}
