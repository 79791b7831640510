/*
 * Holds the str/val pair bound from the tipoStrumento key of the Strum response class; its members
 * are set only through deserialization or direct assignment.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    using Newtonsoft.Json;

    public class CYVIVELNewOrderValidationOrderStrumTipoStrumentoResponse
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
        /// A missing val key leaves 0. A JSON null throws under default settings because the
        /// property is a non-nullable double.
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
