using Newtonsoft.Json;

#region

#endregion

namespace TickerChartLive.Loaders.Trading.LorriLix.Responses
{
    /// <summary>
    /// Wrapper for the customer data reply. User and Annoucements are each null when their key is
    /// absent from it.
    /// </summary>
    public class LorriLixCustomerDataResponse
    {
        [JsonProperty("user")]
        public LorriLixUserInfoResponse User { get; set; }

        [JsonProperty("announcements")]
        public LorriLixAnnoucementsResponse Annoucements { get; set; }

        /// <summary>
        ///     Do not construct using new keyword, only via serialization!
        /// </summary>
        public LorriLixCustomerDataResponse() { }
    }
}
