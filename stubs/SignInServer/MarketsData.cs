// A part of the sign-in stand-in: the markets list (MarketsLoader.GetMarketsData), one made-up
// market read from Data/MarketsData.json in the form MarketsResponse deserializes.
namespace SignInServer
{
    public static class MarketsData
    {
        /// <summary>GET, Authorization header with the session token (optional), IgnoreSaudiMarket=true at times.</summary>
        [Path("/MarketsData")]
        public static string Markets(Request request)
        {
            return Program.Data("MarketsData.json");
        }
    }
}
