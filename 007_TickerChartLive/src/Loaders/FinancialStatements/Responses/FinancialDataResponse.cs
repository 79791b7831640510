/*
 * Wraps the outcome of a financial data request in a success flag, an untyped result the caller
 * must cast, and an error code, all set at construction.
 */
using Common;
using TickerChartLive_Properties;
namespace TickerChartLive.Loaders.FinancialStatements.Responses
{
    // Response for Financial data Request
    public class FinancialDataResponse {

        public bool IsSuccess { get; private set; }
        public object Result { get; private set; }
        public CompanyFinancialDataErrorCode ErrorCode { get; private set; }

        public FinancialDataResponse(bool isSuccess, object data, CompanyFinancialDataErrorCode errorCode)
        {
            IsSuccess = isSuccess;
            Result = data;
            ErrorCode = errorCode;
        }
    }
}
