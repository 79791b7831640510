/*
 * Runs one data call, held as a delegate plus a parameter dictionary, and records whether the
 * returned text counts as success. Callers set MethodName, fill Parameters, optionally change
 * SuccessResultType, call Perform, and then read IsSuccess next to the returned string. Perform
 * logs any exception from the delegate and treats it as a null response. CheckIsSuccess then
 * parses the text as JSON and applies the rule that SuccessResultType selects.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Common;
using Common.ServerLogger;
using TickerChartLive.Loaders.Base;
using bv;

namespace TickerChartLive.Loaders.FinancialStatements
{
    public class FinancialStatementHttpDataRequest
    {
        /// <summary>
        /// Shape of the call that Perform makes: it receives Parameters and returns the raw
        /// response text, which may be null.
        /// </summary>
        public delegate string DelegateMethodName(Dictionary<string, object> args);

        private DataRequestSuccessResultType successResultType;
        public DataRequestSuccessResultType SuccessResultType
        {
            get { return this.successResultType; }
            set { this.successResultType = value; }
        }

        private bool isSuccess;
        public bool IsSuccess
        {
            get { return this.isSuccess; }
            // Only Perform sets this, and it reflects the most recent call.
            private set { this.isSuccess = value; }
        }

        private DelegateMethodName methodName;
        public DelegateMethodName MethodName
        {
            get { return this.methodName; }
            set { this.methodName = value; }
        }

        private Dictionary<string, object> parameters;
        public Dictionary<string, object> Parameters
        {
            get { return this.parameters; }
            set { this.parameters = value; }
        }


        public FinancialStatementHttpDataRequest()
        {
            // New requests check a success flag by default and start with an empty dictionary, so
            // callers can Add keys straight away.
            this.SuccessResultType = DataRequestSuccessResultType.SUCCESS_TRUE_FALSE;
            this.Parameters = new Dictionary<string, object>();
        }

        public string Perform()
        {
            string responseString = null;
            try
            {
                // MethodName must be set before Perform; a null delegate throws here, and the
                // catch below logs that and turns it into a null response.
                responseString = (this.MethodName)(Parameters);
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                responseString = null;
            }
            finally
            {
                // Runs after a caught exception too, so a null response gives IsSuccess false.
                // Because this sits in finally, a JSON parse error thrown by CheckIsSuccess is not
                // caught here and leaves Perform.
                this.IsSuccess = this.CheckIsSuccess(responseString);
            }

            return responseString;
        }

        public bool CheckIsSuccess(string response)
        {
            if (string.IsNullOrEmpty(response))
            {
                return false;
            }

            // Throws when the text is not valid JSON.
            JToken parsedResponse = JToken.Parse(response);
            if (parsedResponse != null)
            {
                switch (this.SuccessResultType)
                {
                    case DataRequestSuccessResultType.CAPITAL_SUCCESS_TRUE_FALSE:
                        // The flag cases read a field by string key, which Json.NET allows only on
                        // objects, so an array or bare value throws here instead of returning
                        // false. The comparison ignores case.
                        return string.Equals(ConversionUtils.ToString(parsedResponse[bv.ajj.tE1kD1vbB(351238485 ^ 351653895)]), bv.ajj.tE1kD1vbB(unchecked(2055481476 - 60918629) ^ 1994574713), System.StringComparison.InvariantCultureIgnoreCase);

                    case DataRequestSuccessResultType.SUCCESS_TRUE_FALSE:
                        return string.Equals(ConversionUtils.ToString(parsedResponse[bv.ajj.tE1kD1vbB(1503303668 ^ 1503301244)]), bv.ajj.tE1kD1vbB(1384818230 ^ 1384837200), System.StringComparison.InvariantCultureIgnoreCase);

                    case DataRequestSuccessResultType.IS_ARRAY_RESPONSE:
                        // Only the top-level shape is checked here, so an empty array still
                        // passes.
                        return parsedResponse is JArray;

                    case DataRequestSuccessResultType.IS_DICTIONARY_RESPONSE:
                        return parsedResponse is JObject;

                    case DataRequestSuccessResultType.IS_VALID_TRUE_FALSE:
                        return string.Equals(ConversionUtils.ToString(parsedResponse[bv.ajj.tE1kD1vbB(1484074736 ^ 1483463636)]), bv.ajj.tE1kD1vbB(955612057 ^ 955592191), System.StringComparison.InvariantCultureIgnoreCase);

                    case DataRequestSuccessResultType.STRING_RESPONSE:
                        // Any token passes if ConversionUtils.ToString gives it a non-empty string
                        // form.
                        return !string.IsNullOrEmpty(ConversionUtils.ToString(parsedResponse));

                    default:
                        return false;
                }
            }
            return false;
        }
    }
}
