/*
 * Holds the availability check reply. The JSON field success maps to Success and exists maps to
 * IsExist, which reports whether the server found the checked value. Absent fields read as false.
 */
namespace TickerChartLive.Loaders.TickerChartAccount.Response
{
    using Newtonsoft.Json;

    public class CheckIfExistResponse
    {
        private bool success;

        private bool isExist;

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

        [JsonProperty("exists")]
        public bool IsExist
        {
            get
            {
                return this.isExist;
            }
            set
            {
                this.isExist = value;
            }
        }
    }
}
