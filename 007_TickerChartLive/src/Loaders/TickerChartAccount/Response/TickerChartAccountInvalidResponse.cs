/*
 * Holds a rejection reply, mapping success and message to Success and Message. The loader fills
 * this type whenever the server answered but the request was not judged successful, so Message
 * carries the server's text.
 */
namespace TickerChartLive.Loaders.TickerChartAccount.Response
{
    using Newtonsoft.Json;

    public class TickerChartAccountInvalidResponse
    {
        private bool success;

        private string message;

        [JsonProperty("success")]
        public bool Success
        {
            get
            {
                return this.success;
            }
            set
            {
                this.success = value;
            }
        }

        [JsonProperty("message")]
        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }
    }
}
