/*
 * Holds the outcome of a call as a success flag, an untyped result object and an error code. The
 * constructor sets all three, and the private setters mean nothing outside this class can change
 * them afterwards.
 */
using bw;

namespace TickerChartLive.Services.Trading.TradeStation
{
    public class TradeStationResponse
    {
        // Fields
        private bool _IsSuccess;
        /// <summary>
        /// Typed as object, so a caller must cast it to whatever type the producer stored. A null
        /// argument is kept as given.
        /// </summary>
        private object _Result;
        private ErrorCode _ErrorCode;

        // Methods
        public TradeStationResponse(bool isSuccess, object data, ErrorCode errorCode)
        {
            bw.ajz.adtl();
            IsSuccess = isSuccess;
            Result = data;
            ErrorCode = errorCode;
        }

        // Properties
        public bool IsSuccess
        {
            get
            {
                return _IsSuccess;
            }
            // Private, so the flag can change only inside this class, which in practice means only
            // in the constructor.
            private set
            {
                _IsSuccess = value;
            }
        }
        public object Result
        {
            get
            {
                return _Result;
            }
            private set
            {
                _Result = value;
            }
        }
        public ErrorCode ErrorCode
        {
            get
            {
                return _ErrorCode;
            }
            private set
            {
                _ErrorCode = value;
            }
        }
    }
}
