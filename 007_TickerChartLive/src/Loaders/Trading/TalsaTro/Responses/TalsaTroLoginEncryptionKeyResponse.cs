/*
 * Reads the login encryption key reply, taking the key text from the JSON field configvalue.
 */
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.TalsaTro.Responses
{
    public class TalsaTroLoginEncryptionKeyResponse
    {
        [JsonProperty("configvalue")]
        public string EncryptionKey { get; set; }
    }
}
