/*
 * Carries a call's outcome as a success flag, an untyped result that callers must cast, and an
 * error code, all set once by the constructor.
 */
using TickerChartLive_Properties;

namespace TickerChartLive.Loaders.Trading.TalsaTro
{
    public class TalsaTroResponse
    {
        public bool IsSuccess { get; private set; }
        public object Result { get; private set; }
        public TickerChartLive_Properties.TalsaTroErrorCode ErrorCode { get; private set; }

        public TalsaTroResponse(bool isSuccess, object data, TickerChartLive_Properties.TalsaTroErrorCode errorCode)
        {
            IsSuccess = isSuccess;
            Result = data;
            ErrorCode = errorCode;
        }
    }
}
