/*
 * Holds the str/val pair bound from the tipoPaese key of the Strum response class, read and
 * written by Newtonsoft.Json through plain getters and setters.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELNewOrderValidationOrderStrumTipoPaeseResponse
    {
        private string name;
        private double value;

        [JsonProperty("str")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Stays 0 when val is absent. Nothing checks that Name and Value belong together, so each
        /// one is stored as sent.
        /// </summary>
        [JsonProperty("val")]
        public double Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
