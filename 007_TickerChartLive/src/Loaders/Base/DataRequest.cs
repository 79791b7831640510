/*
 * Specializes the request for JSON results, deciding success from a chosen response shape or key
 * and expiry from a "success" value of "REQUIRES_AUTHORIZATION". For example, {"success":"true"}
 * passes the default check, while {"success":"REQUIRES_AUTHORIZATION"} fails it and counts as an
 * expired session.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Common;

namespace TickerChartLive.Loaders.Base
{
    public class DataRequest : BaseDataRequest<JToken>
    {
        public DataRequest()
        {
            // Defaults to reading the lowercase "success" key; callers change this for endpoints
            // that report success differently.
            SuccessResultType = DataRequestSuccessResultType.SUCCESS_TRUE_FALSE;
        }

        public DataRequestSuccessResultType SuccessResultType { get; set; }

        public override bool CheckIsSuccess(JToken data)
        {
            // Required because the base Perform calls this with null after failures.
            if (data == null)
                return false;

            switch (SuccessResultType)
            {
                case DataRequestSuccessResultType.CAPITAL_SUCCESS_TRUE_FALSE:
                    // Values are compared as text ignoring case, so "true" and "TRUE" both count
                    // as success.
                    return string.Equals(ConversionUtils.ToString(data["Success"]), "true", System.StringComparison.InvariantCultureIgnoreCase);

                case DataRequestSuccessResultType.SUCCESS_TRUE_FALSE:
                    return string.Equals(ConversionUtils.ToString(data["success"]), "true", System.StringComparison.InvariantCultureIgnoreCase);

                // The array and object cases only test the token's type, not its contents, so an
                // empty array still succeeds.
                case DataRequestSuccessResultType.IS_ARRAY_RESPONSE:
                    return data is JArray;

                case DataRequestSuccessResultType.IS_DICTIONARY_RESPONSE:
                    return data is JObject;

                case DataRequestSuccessResultType.IS_VALID_TRUE_FALSE:
                    return string.Equals(ConversionUtils.ToString(data["is_valid"]), "true", System.StringComparison.InvariantCultureIgnoreCase);

                case DataRequestSuccessResultType.STRING_RESPONSE:
                    return !string.IsNullOrEmpty(ConversionUtils.ToString(data));
            }
            // Any enum value without a case counts as failure.
            return false;
        }

        protected override bool CheckIsSessionExpired(JToken data)
        {
            // The key is checked first so responses without "success", and non-object tokens such
            // as arrays, are never treated as expired.
            if (data is JObject && ((IDictionary<string, JToken>)data).ContainsKey("success"))
                return string.Equals(ConversionUtils.ToString(data["success"]), "REQUIRES_AUTHORIZATION", System.StringComparison.InvariantCultureIgnoreCase);
            return false;
        }
    }
}
