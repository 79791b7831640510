/*
 * Pairs an access token with its refresh token. The two-argument constructor fills both, and the
 * empty one leaves both null.
 */
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class NordevioTokenInfo
    {
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public NordevioTokenInfo(string token, string refreshToken)
        {
            Token = token;
            RefreshToken = refreshToken;
        }
        public NordevioTokenInfo()
        {

        }
    }
}
