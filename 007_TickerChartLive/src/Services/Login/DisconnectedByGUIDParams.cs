/*
 * Disconnect parameters with the reason fixed to DisconnectedByGUID. They carry a message text
 * taken from the constructor, which can be replaced later through Message.
 */
namespace TickerChartLive.Services.Login
{
    public class DisconnectedByGUIDParams : DisconnectReasonParams
    {
        private string message;
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        public DisconnectedByGUIDParams(string message)
            : base(DisconnectReason.DisconnectedByGUID)
        {
            Message = message;
        }
    }
}
