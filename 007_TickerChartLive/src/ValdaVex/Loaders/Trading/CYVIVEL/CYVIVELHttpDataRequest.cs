/*
 * Runs one call through a caller-supplied delegate and judges its string response. A caller sets
 * MethodName, fills Parameters, optionally picks ValidationType, and then calls Perform. Perform
 * invokes the delegate and hands the result to VerifyResponse, which resets IsSuccess and
 * ErrorInfo and sends the response to the one validator that ValidationType selects. Validators
 * either scan the raw text or parse it as a JSON object and look for particular keys. The outcome
 * is held per instance, so reusing an instance overwrites the previous IsSuccess and ErrorInfo.
 */
using System;
using System.Collections.Generic;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Trading.CYVIVEL.Responses;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive_Properties;
using bv;


namespace TickerChartLive.Loaders.Trading.CYVIVEL
{
    public class CYVIVELHttpDataRequest
    {

        private bool isSuccess;
        public Boolean IsSuccess
        {
            get
            {
                return isSuccess;
            }
            private set
            {
                isSuccess = value;
            }
        }
        private CYVIVELHttpDataRequestValidationType validationType;
        public CYVIVELHttpDataRequestValidationType ValidationType
        {
            get
            {
                return validationType;
            }
            set
            {
                validationType = value;
            }
        }
        private CYVIVELErrorInfo errorInfo;
        public CYVIVELErrorInfo ErrorInfo
        {
            get
            {
                return errorInfo;
            }
            private set
            {
                errorInfo = value;
            }
        }
        /// <summary>
        /// Defaults to error-field validation and an empty parameter dictionary, so Perform needs
        /// only MethodName set before it can run.
        /// </summary>
        public CYVIVELHttpDataRequest() : base()
        {
            ValidationType = CYVIVELHttpDataRequestValidationType.ErrorFieldValidation;
            Parameters = new Dictionary<string, object>();
        }

        private DelegateMethodName methodName;
        public DelegateMethodName MethodName
        {
            get
            {
                return methodName;
            }
            set
            {
                methodName = value;
            }
        }
        private Dictionary<string, object> parameters;
        public Dictionary<string, object> Parameters
        {
            get
            {
                return parameters;
            }
            set
            {
                parameters = value;
            }
        }
        /// <summary>
        /// Returns the raw response even when validation fails, so callers must check IsSuccess
        /// rather than rely on a non-null result. If the delegate throws, or MethodName is null,
        /// the exception is logged, IsSuccess becomes false and null is returned.
        /// </summary>
        public string Perform()
        {
            string returnValue = null;

            try
            {
                string result = MethodName(Parameters);
                VerifyResponse(result);
                returnValue = result;
                return returnValue;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }

            IsSuccess = false;
            return returnValue;

        }

        public delegate string DelegateMethodName(Dictionary<string, object> args);

        /// <summary>
        /// Any exception inside a validator is logged and swallowed. Each validator clears
        /// IsSuccess before parsing, so a malformed response ends with IsSuccess false. A
        /// ValidationType with no matching case also leaves it false.
        /// </summary>
        private void VerifyResponse(string response)
        {
            try
            {
                IsSuccess = false;
                ErrorInfo = null;

                // A null or empty response counts as failure and leaves ErrorInfo null.
                if (string.IsNullOrEmpty(response))
                {
                    return;
                }

                switch (ValidationType)
                {
                    case CYVIVELHttpDataRequestValidationType.ErrorFieldValidation:
                        ErrorDataResponseValidation(response);
                        break;
                    case CYVIVELHttpDataRequestValidationType.ResponseCodeEqualsZeroValidation:
                        ResponseCodeEqualsZeroValidation(response);
                        break;
                    case CYVIVELHttpDataRequestValidationType.ResponseContainsEnablePasswordEncryptionValidation:
                        ResponseContainsEnablePasswordEncryptionValidation(response);
                        break;
                    case CYVIVELHttpDataRequestValidationType.ResponseContainspagLoginOkValidation:
                        ResponseContainspagLoginOkValidation(response);
                        break;
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Succeeds when the raw text lacks the marker string returned by ajj.tE1kD1vbB. Otherwise
        /// the whole response is deserialized as an error response and parsed into ErrorInfo; no
        /// other validator sets ErrorInfo.
        /// </summary>
        private void ErrorDataResponseValidation(string response)
        {
            if (!response.Contains(ajj.tE1kD1vbB(368756450 >> 3 ^ 44060852)))
            {
                IsSuccess = true;
                return;
            }

            IsSuccess = false;

            CYVIVELErrorResponse errorResponse = JsonConvert.DeserializeObject<CYVIVELErrorResponse>(response);

            ErrorInfo = CYVIVELParser.ParseErrorResponse(errorResponse);

        }

        /// <summary>
        /// Requires a JSON object that contains the first key, and whose second key's value,
        /// converted by ConversionUtils.ToString, equals an expected string. Failing any of these
        /// steps returns with IsSuccess still false.
        /// </summary>
        private void ResponseCodeEqualsZeroValidation(string response)
        {
            IsSuccess = false;

            // JObject.Parse throws on text that is not a JSON object, and VerifyResponse catches
            // that exception.
            JObject obj = JObject.Parse(response);

            if (obj == null)
            {
                return;
            }

            if (obj[ajj.tE1kD1vbB(80464608 ^ 81052262)] == null)
            {
                return;
            }

            if (ConversionUtils.ToString(obj[ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1997038460)]) != ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200449588))
            {
                return;
            }

            IsSuccess = true;
        }

        /// <summary>
        /// Succeeds on the mere presence of one top-level key; the key's value is not inspected.
        /// </summary>
        private void ResponseContainsEnablePasswordEncryptionValidation(string response)
        {

            IsSuccess = false;

            JObject obj = JObject.Parse(response);

            if (obj == null)
            {
                return;
            }

            if (obj[ajj.tE1kD1vbB(-1982731255 ^ -1982929769)] == null)
            {
                return;
            }

            IsSuccess = true;

        }

        /// <summary>
        /// Uses the same presence-only check as the previous validator, but against a different
        /// key.
        /// </summary>
        private void ResponseContainspagLoginOkValidation(string response)
        {

            IsSuccess = false;

            JObject obj = JObject.Parse(response);

            if (obj == null)
            {
                return;
            }

            if (obj[ajj.tE1kD1vbB(unchecked(-338792315 - 1751041388) ^ -2089770037)] == null)
            {
                return;
            }

            IsSuccess = true;

        }
    }

}
