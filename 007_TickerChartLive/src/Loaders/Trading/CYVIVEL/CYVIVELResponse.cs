namespace TickerChartLive.Loaders.Trading.CYVIVEL
{
    /// <summary>
    /// Carries one call's outcome; Result is untyped, so callers must cast it to the reply type they
    /// expect.
    /// </summary>
    public class CYVIVELResponse
    {
        public bool IsSuccess { get; private set; }
        public object Result { get; private set; }
        public TickerChartLive_Properties.CYVIVELErrorCode ErrorCode { get; private set; }

        public CYVIVELResponse(bool isSuccess, object data, TickerChartLive_Properties.CYVIVELErrorCode errorCode)
        {
            IsSuccess = isSuccess;
            Result = data;
            ErrorCode = errorCode;
        }
    }
}
