/*
 * Holds the outcome of a trading call as a success flag, an untyped result and an error code, all
 * set once by the constructor.
 */
namespace TickerChartLive.Loaders.Trading.LorriLix
{
    public class LorriLixResponse
    {
        public bool IsSuccess { get; private set; }
        /// <summary>
        /// Typed as object, so callers must cast it to the type they expect.
        /// </summary>
        public object Result { get; private set; }
        public TickerChartLive_Properties.LorriLixErrorCode ErrorCode { get; private set; }

        public LorriLixResponse(bool isSuccess, object data, TickerChartLive_Properties.LorriLixErrorCode errorCode)
        {
            IsSuccess = isSuccess;
            Result = data;
            ErrorCode = errorCode;
        }
    }
}
