/*
 * Success and session rules for the GUID request: any non-empty string body counts as success, and
 * session expiry is never reported, whatever the body holds.
 */
namespace TickerChartLive.Loaders.GUID
{
    public class GUIDDataRequest : TickerChartLive.Loaders.Base.BaseDataRequest<string>
    {
        public override bool CheckIsSuccess(string data)
        {
            return !string.IsNullOrEmpty(data);
        }

        protected override bool CheckIsSessionExpired(string data)
        {
            return false;
        }
    }
}
