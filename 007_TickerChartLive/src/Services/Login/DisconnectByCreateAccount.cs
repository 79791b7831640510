/*
 * Disconnect parameters that carry only the CreateAccount reason and no extra data.
 */
namespace TickerChartLive.Services.Login
{
    public class DisconnectByCreateAccount : DisconnectReasonParams
    {
        public DisconnectByCreateAccount()
            : base(DisconnectReason.CreateAccount)
        {

        }
    }
}
