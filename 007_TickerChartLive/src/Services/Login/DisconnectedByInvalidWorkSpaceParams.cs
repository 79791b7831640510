/*
 * Disconnect parameters that carry only the InvalidWorkSpace reason; the callback in
 * LiveRegisterdAfterLoginService passes them when it disconnects.
 */
namespace TickerChartLive.Services.Login
{
    public class DisconnectedByInvalidWorkSpaceParams : DisconnectReasonParams
    {
        public DisconnectedByInvalidWorkSpaceParams()
            : base(DisconnectReason.InvalidWorkSpace)
        {

        }
    }
}
