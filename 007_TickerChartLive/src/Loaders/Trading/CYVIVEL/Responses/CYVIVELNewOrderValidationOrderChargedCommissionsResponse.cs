/*
 * Wraps one commission block of a validation reply: the details object read from commItem and an
 * integer read from the discriminator key.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationOrderChargedCommissionsResponse
    {
        #region Properties

        #region CommissionsDetails

        /// <summary>
        /// Stays null when commItem is missing or null, so check it before reading any amount.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("commItem")]
        public CYVIVELNewOrderValidationOrderChargedCommissionsDetailsResponse CommissionsDetails
        {
            get => this.commissionsDetails;
            set => this.commissionsDetails = value;
        }


        private CYVIVELNewOrderValidationOrderChargedCommissionsDetailsResponse commissionsDetails;

        #endregion

        #region EstimatedCommissionsType

        /// <summary>
        /// The property name differs from its key, so the key must match the reply. A missing
        /// discriminator leaves 0.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("discriminator")]
        public int EstimatedCommissionsType
        {
            get => this.estimatedCommissionsType;
            set => this.estimatedCommissionsType = value;
        }


        private int estimatedCommissionsType;

        #endregion

        #endregion
    }
}
