/*
 * Wraps a TalsaTroUserResponse and reads customer fields from its TalsaTroUserInfo, returning null
 * when the object was built without a response.
 */
using TickerChartLive.Loaders.Trading.TalsaTro.Responses;

namespace TickerChartLive.Services.Trading.TalsaTro
{
    public class TalsaTroUser
    {
        private TalsaTroUserResponse _talsaTroUser;

        public TalsaTroUser()
        {
        }

        public TalsaTroUser(TalsaTroUserResponse rcUser)
        {
            _talsaTroUser = rcUser;
        }

        /// <summary>
        /// Returns null if the parameterless constructor was used.
        /// </summary>
        public string GetCustomerNumber()
        {
            if (_talsaTroUser != null)
            {
                return _talsaTroUser.TalsaTroUserInfo.CustomerNumber;
            }
            return null;
        }

        /// <summary>
        /// The id returned is the info's UserId field.
        /// </summary>
        public string GetCustomerId()
        {
            if (_talsaTroUser != null)
            {
                return _talsaTroUser.TalsaTroUserInfo.UserId;
            }
            return null;
        }
    }
}
