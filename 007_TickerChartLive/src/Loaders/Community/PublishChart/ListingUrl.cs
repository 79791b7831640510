using System.ComponentModel;

namespace TickerChartLive.Loaders.Community.PublishChart
{
    /// <summary>
    /// The community service's requests; its reply to each is wrapped under the request's
    /// description.
    /// </summary>
    public enum ListingUrl
    {
        [Description("LoadIdea")]
        LoadIdea,
        [Description("GetTags")]
        GetTags,
        [Description("LoadPublisherProfile")]
        LoadPublisherProfile,
        [Description("GetCategories")]
        GetCategories
    }
}
