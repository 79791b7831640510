/*
 * Holds the warning strings bound from the JSON key warnMsgs; the array keeps the JSON order and
 * stays null when the key is absent.
 */
namespace TickerChartLive.Loaders.Trading.CYVIVEL.Responses
{
    public class CYVIVELNewOrderValidationPropOutOrdAdeguatezzaResponse
    {
        private string[] warningMessage;

        [Newtonsoft.Json.JsonProperty(PropertyName = "warnMsgs")]
        public string[] WarningMessage
        {
            get
            {
                return this.warningMessage;
            }
            set
            {
                this.warningMessage = value;
            }
        }
    }
}
