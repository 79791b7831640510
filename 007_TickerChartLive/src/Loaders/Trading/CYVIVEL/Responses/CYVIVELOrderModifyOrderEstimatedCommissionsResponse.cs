/*
 * Wraps an estimated commission: the amounts under "commItem" are deserialized into a details
 * object, and the integer under "discriminator" is kept beside them without being interpreted
 * here.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELOrderModifyOrderEstimatedCommissionsResponse
    {
        CYVIVELOrderModifyOrderEstimatedCommissionsDetailsResponse _CommissionsDetails;
        int _EstimatedCommissionsType;

        [JsonProperty("commItem")]
        public CYVIVELOrderModifyOrderEstimatedCommissionsDetailsResponse CommissionsDetails
        {
            get { return this._CommissionsDetails; }
            set { this._CommissionsDetails = value; }
        }

        /// <summary>
        /// Reads as 0 when the key is missing, indistinguishable from an explicit 0.
        /// </summary>
        [JsonProperty("discriminator")]
        public int EstimatedCommissionsType
        {
            get { return this._EstimatedCommissionsType; }
            set { this._EstimatedCommissionsType = value; }
        }
    }
}
