using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.Markets
{
    /// <summary>
    ///     Define the operations of the class that holding the <br />
    ///     requests logic for the websites markets.
    /// </summary>
    public class MarketsHttpRequests
    {
        #region Public Methods and Operators

        /// <summary>
        ///     Get the markets data from the Http client.
        /// </summary>
        /// <param name="args">
        ///     The param needed for the http request.
        /// </param>
        /// <returns>
        ///     JToken
        /// </returns>
        public JToken GetMarketsData(Dictionary<string, object> args)
        {
            // With no configured url nothing is sent and null is returned, which the caller
            // receives as the response token.
            string url = AppConfiguration.GetInstance.Links.MarketsDataUrl;
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            var req = new HttpDataRequest();
            req.NeedApplicationToBeConnected = false;

            // The args dictionary must contain the token key, or the indexer throws; an empty
            // token simply sends no Authorization.
            string authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]);
            if (!string.IsNullOrEmpty(authorization))
            {
                req.Authorization = authorization;
            }

            string ignoreSaudiMarketVal = ConversionUtils.ToString(args[GlobalConstants.KEY_SYDETIA_IGNORE_SAUDI_MARKET]);
            // The flag is added only when it is true; false or empty leaves the parameter off
            // entirely rather than sending "false".
            if (!string.IsNullOrEmpty(ignoreSaudiMarketVal) && ConversionUtils.ToBoolean(ignoreSaudiMarketVal))
            {
                req.Params.Add(new clsHttpRequestParamsInfo("IgnoreSaudiMarket", "true"));
            }

            req.BaseURL = url;

            string response = req.Send();
            return this.ToJson(response);
        }

        /// <summary>
        ///     Get the markets categories and companies data from the Http client.
        /// </summary>
        /// <param name="args">
        ///     The param needed for the http request.
        /// </param>
        /// <returns>
        ///     JToken
        /// </returns>
        public JToken GetMarketsCategoriesAndCompaniesData(Dictionary<string, object> args)
        {
            string url = AppConfiguration.GetInstance.Links.CompaniesAndCategoriesDataUrl;
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            var req = new HttpDataRequest();
            req.NeedApplicationToBeConnected = false;
            req.BaseURL = url;

            var response = req.Send();
            return this.ToJson(response);
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Parse the http response into Json object.
        /// </summary>
        /// <param name="data">
        ///     The http response data
        /// </param>
        /// <returns>
        ///     Json object
        /// </returns>
        private JToken ToJson(string data)
        {
            JToken rtnVal = null;

            // An empty or null body yields null instead of a parse error; malformed non-empty text
            // still throws from JToken.Parse.
            if (!string.IsNullOrEmpty(data))
            {
                rtnVal = JToken.Parse(data);
            }

            return rtnVal;
        }

        #endregion
    }
}
