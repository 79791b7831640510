/*
 * Disconnect parameters that carry only the ReConnect reason and no extra data.
 */
namespace TickerChartLive.Services.Login
{
    public class DisconnectedByReconnectParams : DisconnectReasonParams
    {
        public DisconnectedByReconnectParams()
            : base(DisconnectReason.ReConnect)
        {

        }
    }
}
