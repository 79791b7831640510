/*
 * Maps the JSON objects from successful login and token-renewal replies onto the response info
 * classes. Values are read by key and converted with ConversionUtils, so the results depend on the
 * exact key spellings used here.
 */
using System;
using Newtonsoft.Json.Linq;
using Common;
using TickerChartLive.Loaders.AuthorizationSession.Responses;

namespace TickerChartLive.Loaders.AuthorizationSession
{
    public class AuthorizationSessionParser
    {
        #region Login
        #region ParseLoginResponse
        /// <summary>
        /// Expects the "Memberinfo" object. A missing "Ixrinex" object makes the nested lookups
        /// fail.
        /// </summary>
        public AuthorizationResponseInfo ParseAuthorizationResponse(JToken response)
        {
            AuthorizationResponseInfo info = new AuthorizationResponseInfo();
            info.Token = ConversionUtils.ToString(response["AccessToken"]);
            info.Date = ConversionUtils.ToString(response["Date"]);
            SubscriptionType subscriptionType;
            // Enum.TryParse ignores case here and also accepts numeric strings. When parsing
            // fails, SubscriptionType keeps the enum's default value.
            if (Enum.TryParse<SubscriptionType>(ConversionUtils.ToString(response["MSubscriptionType"]), true, out subscriptionType))
                info.SubscriptionType = subscriptionType;
            info.IsNewProfile = Common.ConversionUtils.ToBoolean(Common.ConversionUtils.ToString(response["NewProfile"]));
            
            //Ixrinex
            info.Ixrinex = new AuthorizationResponseInfo_IxriNex();
            JToken ixrinexResponse = response["Ixrinex"];
            info.Ixrinex.Username = ConversionUtils.ToString(ixrinexResponse["IxrinexUserName"]);
            info.Ixrinex.Subscribed = ConversionUtils.ToBoolean(ConversionUtils.ToString(ixrinexResponse["IxrinexMemberSubscribed"]));
            info.Ixrinex.CanChangeUsername = ConversionUtils.ToBoolean(ConversionUtils.ToString(ixrinexResponse["IxrinexCanEditUsername"]));
            info.Ixrinex.Domain = ConversionUtils.ToString(ixrinexResponse["IxrinexDomain"]);
            info.Ixrinex.StreamerDomain = ConversionUtils.ToString(ixrinexResponse["IxrinexStreamingServerDomainURL"]);
            return info;
        }
        #endregion
        #endregion

        #region RenewBrowserTempToken
        /// <summary>
        /// Expects the GenBrowseTokenResult object, and a null argument makes the first lookup
        /// throw.
        /// </summary>
        public RenewBrowserTempTokenResponseInfo ParseRenewBrowserTempTokenResponse(JToken response)
        {
            RenewBrowserTempTokenResponseInfo info = new RenewBrowserTempTokenResponseInfo();
            info.UserName = ConversionUtils.ToString(response["UserName"]);
            info.Token = ConversionUtils.ToString(response["Token"]);
            return info;
        }
        #endregion
    }
}
