/*
 * Holds the outcome of a GUID check: whether it succeeded, whether the caller should disconnect,
 * and a message. The constructor sets all three values and the private setters keep them unchanged
 * from outside.
 */
namespace TickerChartLive.Services.GUID
{
    public class GUIDResponse
    {
        private bool _IsSuccess;

        public bool IsSuccess
        {
            get => _IsSuccess;
            private set => _IsSuccess = value;
        }

        private bool _NeedDisconnect;

        public bool NeedDisconnect
        {
            get => _NeedDisconnect;
            private set => _NeedDisconnect = value;
        }

        private string _Message;

        public string Message
        {
            get => _Message;
            private set => _Message = value;
        }

        public GUIDResponse(bool isSuccess, bool needDisconnect, string message)
        {
            IsSuccess = isSuccess;
            NeedDisconnect = needDisconnect;
            Message = message;
        }
    }
}
