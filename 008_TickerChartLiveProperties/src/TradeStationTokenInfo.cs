/*
 * Holds an access token, a user id and a refresh token as plain read-write strings, marked
 * serializable, with a three-argument constructor and a parameterless one.
 */
using System.Xml.Serialization;
using System;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class TradeStationTokenInfo
    {
        string _Token;
        public string Token
        {
            get { return _Token; }
            set { _Token = value; }
        }

        string _UserId;
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        string _RefreshToken;
        public string RefreshToken
        {
            get { return _RefreshToken; }
            set { _RefreshToken = value; }
        }

        #region .ctor
        public TradeStationTokenInfo(string token, string userId, string refreshToken)
        {
            this.Token = token;
            this.UserId = userId;
            this.RefreshToken = refreshToken;
        }

        /// <summary>
        /// Leaves all three values null; a public parameterless constructor is the form
        /// XmlSerializer requires to rebuild an object.
        /// </summary>
        public TradeStationTokenInfo()
        {
            
        }
        #endregion
    }
}
