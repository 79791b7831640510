/*
 * Disconnect parameters with the reason fixed to RequestedByUser. They also carry a
 * ShowConfirmDisconnectMessage flag, which starts false and is then set from the constructor
 * argument. The flag stays settable after construction.
 */
namespace TickerChartLive.Services.Login
{
    public class DisconnectRequestedByUser : DisconnectReasonParams
    {
        private bool showConfirmDisconnectMessage = false;
        public bool ShowConfirmDisconnectMessage
        {
            get
            {
                return showConfirmDisconnectMessage;
            }
            set
            {
                showConfirmDisconnectMessage = value;
            }
        }

        public DisconnectRequestedByUser(bool showConfirmDisconnectMessage)
            : base(DisconnectReason.RequestedByUser)
        {
            ShowConfirmDisconnectMessage = showConfirmDisconnectMessage;
        }
    }
}
