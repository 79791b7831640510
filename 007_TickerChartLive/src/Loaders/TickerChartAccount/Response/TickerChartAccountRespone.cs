/*
 * Wraps every account call result. The base LoaderResponse<object> receives the success flag, the
 * session-expired flag and the payload. ErrorCode adds a CreateAccountErrorCode naming the branch
 * that produced it. The payload is one of the response classes here, or null.
 */
namespace TickerChartLive.Loaders.TickerChartAccount.Response
{
    using TickerChartLive.Loaders.Base;

    public class TickerChartAccountRespone : LoaderResponse<object>
    {
        private TickerChartLive_Properties.CreateAccountErrorCode errorCode;

        public TickerChartLive_Properties.CreateAccountErrorCode ErrorCode
        {
            get
            {
                return this.errorCode;
            }
            set
            {
                this.errorCode = value;
            }
        }

        public TickerChartAccountRespone(bool isSuccess, bool isSessionExpired, object data, TickerChartLive_Properties.CreateAccountErrorCode errorCode) : base(isSuccess, isSessionExpired, data)
        {
            this.ErrorCode = errorCode;
        }
    }
}
