/*
 * Base type for disconnect parameters. It holds a DisconnectReason that is set through the
 * constructor and can still be changed afterwards through Reason.
 */
namespace TickerChartLive.Services.Login
{
    public class DisconnectReasonParams
    {
        private DisconnectReason reason;
        public DisconnectReason Reason
        {
            get
            {
                return reason;
            }
            set
            {
                reason = value;
            }
        }

        public DisconnectReasonParams(DisconnectReason reason)
        {
            Reason = reason;
        }
    }
}
