/*
 * Sends the two authentication calls, login and browser temp-token renewal, and parses each text
 * reply into JSON. Both requests clear NeedApplicationToBeConnected, and both return null when the
 * reply is empty. Login posts a JSON body holding UserName and UserPW, while renewal puts the
 * token into the configured URL template with string.Format.
 */
using System;
using System.Collections.Generic;
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.AuthorizationSession
{
    public class AuthorizationSessionHttpRequests
    {
        #region Login
        public JToken LoginHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.RequestMethod = RequestMethod.POST;
            request.ContentType = RequestContentType.JSON;
            request.NeedApplicationToBeConnected = false;
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_AuthorizationSession_Login;

            Dictionary<string, object> postDataDictionary = new Dictionary<string, object>();
            postDataDictionary.Add("UserName", ConversionUtils.ToString(args["UserName"]));
            postDataDictionary.Add("UserPW", ConversionUtils.ToString(args["UserPW"]));
            request.PostData = Newtonsoft.Json.JsonConvert.SerializeObject(postDataDictionary, new Newtonsoft.Json.JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            //Send Request
            string response = request.Send();

            //Convert Response
            return ToJson(response);
        }
        #endregion

        #region RenewBrowserTempTokenHttpRequest
        public JToken RenewBrowserTempTokenHttpRequest(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.NeedApplicationToBeConnected = false;

            //BaseURL
            string token = ConversionUtils.ToString(args["Token"]);
            // The token is inserted into the configured link's format placeholder to form the
            // request URL.
            request.BaseURL = string.Format(AppConfiguration.GetInstance.Links.Link_AuthorizationSession_RenewBrowserToken,token);

            //Send Request
            string response = request.Send();

            //Convert Response
            return ToJson(response);
        }
        #endregion

        #region ToJson
        /// <summary>
        /// An empty reply gives null, and invalid JSON throws out of JToken.Parse.
        /// </summary>
        private JToken ToJson(string data)
        {
            JToken jToken = null;
            if (!string.IsNullOrEmpty(data))
            {
                jToken = JToken.Parse(data);
            }
            return jToken;
        }
        #endregion
    }
}
