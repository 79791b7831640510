/*
 * Turns server JSON replies about custom indicator strategies into CustomIndicatorStrategyResponse
 * objects and into a dictionary of indicator definitions. The validation and upload parsers
 * combine the reply with a success flag to choose VALID or INVALID and fill a list of detail
 * strings. The failed-upload builder is used by the upload parser and can also be called directly.
 * The list parser walks a "resultData" array, parses each entry's embedded "jsonRequest" text as a
 * nested array of parameters, and keys the results by server id. The class keeps no state between
 * calls.
 */
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using TickerChartInd.FormulaCreator;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

namespace TickerChartLive.Loaders.CustomIndicatorStrategy
{
    public class CustomIndicatorStrategyParser
    {
        public CustomIndicatorStrategyResponse ParseValidateZenraNixServerFormatResponse(JToken jsonResponse, bool isSuccess, string formulaServerFormat, string paramsInServerFormat)
        {
            // A null reply is treated as a format failure whatever isSuccess says.
            if (jsonResponse == null)
                return new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID, CustomIndicatorStrategyResponse.InvalidCodes.INCORRECT_SERVER_FORMAT);

            var jsonObject = jsonResponse as JObject;

            if (!isSuccess)
            {
                // isFormalCode is true only when the reply object has a "code" key whose string
                // form is exactly "1". For example, "code": 1 and "code": "1" both give true,
                // while a missing key gives false.
                bool isFormalCode = ((IDictionary<string, JToken>)jsonObject).Keys.Contains("code") && ConversionUtils.ToString(jsonResponse["code"]).Equals("1");

                var errKeyValues = new List<string>();
                errKeyValues.Add(string.Format("FormulaServerFormat: {0}", formulaServerFormat));
                errKeyValues.Add(string.Format("ParamsServerFormat: {0}", paramsInServerFormat));
                errKeyValues.Add(string.Format("Error: {0}", JsonConvert.SerializeObject(jsonResponse, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii })));
                errKeyValues.Add(ConversionUtils.ToString(jsonResponse["message"]));

                return new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.INVALID,
                                                           CustomIndicatorStrategyResponse.InvalidCodes.INCORRECT_SERVER_FORMAT,
                                                           errKeyValues,
                                                           isFormalCode);
            }


            // On success the reply body is not inspected at all. The result is VALID with no
            // detail list.
            return new CustomIndicatorStrategyResponse(CustomIndicatorStrategyResponse.Types.VALID, CustomIndicatorStrategyResponse.InvalidCodes.NONE);
        }

        public CustomIndicatorStrategyResponse ParseUploadZenraNixIndicatorToServerResponse(JToken jsonResponse, bool isSuccess, ZenraNixFormula zenraNixFormula, ConvertedFormulaInfo formulaInfo)
        {
            // A null reply and a failed call are handled the same way. The details then describe
            // the local formula rather than any server text.
            if (jsonResponse == null || !isSuccess)
                return BuildUploadZenraNixIndicatorToServerInvalidResponse(zenraNixFormula, formulaInfo);

            // The "result" field is taken as the server-assigned id. It is returned as the only
            // entry of the detail list, so callers read it from the first position of that list.
            var serverUniqueID = ConversionUtils.ToString(jsonResponse["result"]);

            var valid = CustomIndicatorStrategyResponse.Types.VALID;
            var invalidType = CustomIndicatorStrategyResponse.InvalidCodes.NONE;
            var errKeyValues = new List<string>();
            errKeyValues.Add(serverUniqueID);

            return new CustomIndicatorStrategyResponse(valid, invalidType, errKeyValues);
        }

        /// <summary>
        /// Public so callers can build the same failed-upload response without a server reply; the
        /// details name both the converted formula and the source ZenraNix formula.
        /// </summary>
        public CustomIndicatorStrategyResponse BuildUploadZenraNixIndicatorToServerInvalidResponse(ZenraNixFormula zenraNixFormula, ConvertedFormulaInfo formulaInfo)
        {
            // The four details come in order: converted formula, its params, then the source
            // formula's Name and ClassName.
            var valid = CustomIndicatorStrategyResponse.Types.INVALID;
            var invalidType = CustomIndicatorStrategyResponse.InvalidCodes.FAILED_UPLOAD;
            var errKeyValues = new List<string>();
            errKeyValues.Add(string.Format("FormulaServerFormat: {0}", formulaInfo.Formula));
            errKeyValues.Add(string.Format("ParamsServerFormat: {0}", formulaInfo.StringParams));
            errKeyValues.Add(string.Format("ZenraNixName: {0}", zenraNixFormula.Name));
            errKeyValues.Add(string.Format("ZenraNixClass: {0}", zenraNixFormula.ClassName));

            return new CustomIndicatorStrategyResponse(valid, invalidType, errKeyValues);
        }

        public Dictionary<string, CustomIndicatorStrategyInfo> ParseGetAllCustomIndicatorsFromServer(JToken jsResultData)
        {
            var lstServerIndicators = new Dictionary<string, CustomIndicatorStrategyInfo>();

            // A missing, non-array or empty "resultData" yields an empty dictionary rather than an
            // error.
            var resultData = jsResultData["resultData"] as JArray;
            if (resultData == null || resultData.Count < 1)
                return lstServerIndicators;

            for (int i = 0; i < resultData.Count; i++)
            {
                var indicator = new CustomIndicatorStrategyInfo();
                indicator.Caption = ConversionUtils.ToString(resultData[i]["tag"]);
                indicator.ClientUniqueID = ConversionUtils.ToString(resultData[i]["clientId"]);
                indicator.ServerUniqueID = ConversionUtils.ToString(resultData[i]["serverId"]);

                // "jsonRequest" holds JSON as a string, so it is parsed a second time.
                // JArray.Parse throws if that text is not a JSON array.
                var jsonParams = JArray.Parse(ConversionUtils.ToString(resultData[i]["jsonRequest"]));
                if (jsonParams != null && jsonParams.Any())
                {
                    for (int j = 0; j < jsonParams.Count; j++)
                    {
                        var parameter = new IndicatorParameter();
                        parameter.Name = ConversionUtils.ToString(jsonParams[j]["fieldName"]);
                        // The server's "typer" value is mapped to a parameter type; unknown values
                        // become Decimal.
                        parameter.DataType = ConvertToParameterType(ConversionUtils.ToString(jsonParams[j]["typer"]));
                        parameter.MaxValue = ConversionUtils.ToString(jsonParams[j]["maxValue"]);
                        parameter.MinValue = ConversionUtils.ToString(jsonParams[j]["minValue"]);
                        parameter.Value = ConversionUtils.ToString(jsonParams[j]["defaultValue"]);

                        indicator.LstParams.Add(parameter);
                    }
                }
                
                // Dictionary.Add throws on a repeated server id, which aborts the whole parse and
                // loses the entries already read.
                lstServerIndicators.Add(indicator.ServerUniqueID, indicator);
            }

            return lstServerIndicators;
        }

        private IndicatorParameter.ParameterType ConvertToParameterType(string paramType)
        {
            // Matching is exact and case-sensitive. Any other text, including null, falls through
            // to Decimal, so "integer" maps to Decimal.
            if (paramType == "Array")
                return IndicatorParameter.ParameterType.DataArray;
            else if (paramType == "Decimal")
                return IndicatorParameter.ParameterType.Decimal;
            else if (paramType == "Integer")
                return IndicatorParameter.ParameterType.Integer;

            return IndicatorParameter.ParameterType.Decimal;
        }
    }
}
