/*
 * Builds and sends HTTP requests that validate, upload, update, list and delete custom indicator
 * formulas, and that log failed uploads or updates. The calls go to links read from
 * AppConfiguration: a server base URL, a Java server base URL, a list link and a fail-log link.
 * Each public method reads the token and its own fields from a string-keyed argument dictionary.
 * It then fills an HttpDataRequest with a URL, authorization and either a JSON body or request
 * parameters, sends it, and passes the response text to ToJson. The class keeps no state between
 * calls.
 */
namespace TickerChartLive.Loaders.CustomIndicatorStrategy;

using System.Collections.Generic;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Properties;
using TickerChartLive.Loaders.Http;
using Common;
using Constants = Common.Constants;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class CustomIndicatorStrategyHttpRequests
{
    #region
    /// <summary>
    /// Posts the ID and column definition to the Java server's /submit/validate/syntax path as a
    /// JSON object. args must hold the token, "id" and "columnDefinition" keys, or the dictionary
    /// indexer throws KeyNotFoundException.
    /// </summary>
    public JToken ValidateZenraNixServerFormatHttpRequest(Dictionary<string, object> args)
    {
        var request = new HttpDataRequest()
        {
            RequestMethod = RequestMethod.POST,
            ContentType = RequestContentType.JSON,
            BaseURL = string.Format("{0}/submit/validate/syntax", AppConfiguration.GetInstance.Links.Link_ZenraNix_JavaServerBaseURL),
            Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]),
        };
        var map = new Dictionary<string, string>
        {
            { "ID", ConversionUtils.ToString(args["id"]) },
            { "Column Definition", ConversionUtils.ToString(args["columnDefinition"]) },
        };
        request.PostData = JsonConvert.SerializeObject(map, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
        var output = request.Send();
        return ToJson(output);
    }

    /// <summary>
    /// Uploads a new formula to the server base URL with no path suffix, sending MID, title, web
    /// formula and the parameter list.
    /// </summary>
    public JToken UploadZenraNixIndicatorToServerHttpRequest(Dictionary<string, object> args)
    {
        var request = new HttpDataRequest()
        {
            RequestMethod = RequestMethod.POST,
            BaseURL = AppConfiguration.GetInstance.Links.Link_ZenraNix_ServerBaseURL,
            Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]),
        };

        var map = new Dictionary<string, string>
        {
            { "MID", ConversionUtils.ToString(args["mID"]) },
            { "Title", ConversionUtils.ToString(args["title"]) },
            { "Web Formula", ConversionUtils.ToString(args["webFormula"]) },
        };

        var parameters = new List<Dictionary<string, string>>();

        // The cast needs args["parameters"] to be a List<IndicatorParameter>, and any other type
        // throws InvalidCastException. A null entry passes the cast but throws at Count in the
        // loop below.
        var indicatorParamsList = (List<IndicatorParameter>)args["parameters"];

        for (int i = 0; i < indicatorParamsList.Count; i++)
        {
            // Name, MaxValue, MinValue and Value are stored as they stand, and only DataType goes
            // through ConversionUtils.ToString.
            var parameter = new Dictionary<string, string>
            {
                { "Name", indicatorParamsList[i].Name },
                { "Type", ConversionUtils.ToString(indicatorParamsList[i].DataType) },
                { "Max", indicatorParamsList[i].MaxValue },
                { "Min", indicatorParamsList[i].MinValue },
                { "Default", indicatorParamsList[i].Value },
            };
            parameters.Add(parameter);
        }
        // The parameter list is serialized to a string first and stored as one string value. The
        // outer body therefore nests it as escaped text, such as
        // "Parameters":"[{\"Name\":\"Period\",...}]", rather than as a JSON array.
        map.Add("Parameters", JsonConvert.SerializeObject(parameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii }));

        request.PostData = JsonConvert.SerializeObject(map, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
        var output = request.Send();
        return ToJson(output);
    }

    /// <summary>
    /// Sends the same body as the upload, but appends the id from
    /// args[Constants.HTTP_SERVER_FORMULA_ID] as /FormulaId/{id}. With id 42 the URL ends in
    /// /FormulaId/42.
    /// </summary>
    public JToken UpdateZenraNixIndicatorToServerHttpRequest(Dictionary<string, object> args)
    {
        var request = new HttpDataRequest()
        {
            RequestMethod = RequestMethod.POST,
            BaseURL = string.Format("{0}/FormulaId/{1}", AppConfiguration.GetInstance.Links.Link_ZenraNix_ServerBaseURL, ConversionUtils.ToString(args[Constants.HTTP_SERVER_FORMULA_ID])),
            Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]),
        };

        var map = new Dictionary<string, string>
        {
            { "MID", ConversionUtils.ToString(args["mID"]) },
            { "Title", ConversionUtils.ToString(args["title"]) },
            { "Web Formula", ConversionUtils.ToString(args["webFormula"]) },
        };

        var parameters = new List<Dictionary<string, string>>();

        var indicatorParamsList = (List<IndicatorParameter>)args["parameters"];

        for (int i = 0; i < indicatorParamsList.Count; i++)
        {
            var parameter = new Dictionary<string, string>
            {
                { "Name", indicatorParamsList[i].Name },
                { "Type", ConversionUtils.ToString(indicatorParamsList[i].DataType) },
                { "Max", indicatorParamsList[i].MaxValue },
                { "Min", indicatorParamsList[i].MinValue },
                { "Default", indicatorParamsList[i].Value },
            };
            parameters.Add(parameter);
        }
        map.Add("Parameters", JsonConvert.SerializeObject(parameters, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii }));

        request.PostData = JsonConvert.SerializeObject(map, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
        var output = request.Send();
        return ToJson(output);
    }

    /// <summary>
    /// Sends only the current indicator MID as a request parameter to /updateZenranixIndicator on
    /// the Java server, and sets no body and no RequestMethod.
    /// </summary>
    public JToken UpdateZenraNixIndicatorJavaHttpRequest(Dictionary<string, object> args)
    {
        var request = new HttpDataRequest()
        {
            BaseURL = string.Format("{0}/updateZenranixIndicator", AppConfiguration.GetInstance.Links.Link_ZenraNix_JavaServerBaseURL),
            Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]),
        };

        request.Params.Add(new clsHttpRequestParamsInfo(Constants.CURRENT_INDICATOR_MID, ConversionUtils.ToString(args["currentIndicatorMID"])));
        var output = request.Send();
        return ToJson(output);
    }

    public JToken GetAllCustomIndicatorsFromServerHttpRequest(Dictionary<string, object> args)
    {
        var request = new HttpDataRequest()
        {
            BaseURL = AppConfiguration.GetInstance.Links.Link_ZenraNix_ListFormulas,
            Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]),
        };

        var output = request.Send();
        return ToJson(output);
    }

    /// <summary>
    /// Uses the same /FormulaId/{id} URL as the update, but sets neither RequestMethod nor a body.
    /// </summary>
    public JToken DeleteZenraNixIndicatorHttpRequest(Dictionary<string, object> args)
    {
        var request = new HttpDataRequest()
        {
            BaseURL = string.Format("{0}/FormulaId/{1}", AppConfiguration.GetInstance.Links.Link_ZenraNix_ServerBaseURL, ConversionUtils.ToString(args[Constants.HTTP_SERVER_FORMULA_ID])),
            Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]),
        };

        var output = request.Send();
        return ToJson(output);
    }

    public JToken DeleteZenraNixIndicatorJavaHttpRequest(Dictionary<string, object> args)
    {
        var request = new HttpDataRequest()
        {
            BaseURL = string.Format("{0}/deleteZenranixIndicator", AppConfiguration.GetInstance.Links.Link_ZenraNix_JavaServerBaseURL),
            Authorization = ConversionUtils.ToString(args[GlobalConstants.SYDETIA_TOKEN]),
        };

        // The value is read from args["mID"] but sent under the parameter name
        // Constants.HTTP_INDICATOR_ID.
        request.Params.Add(new clsHttpRequestParamsInfo(Constants.HTTP_INDICATOR_ID, ConversionUtils.ToString(args["mID"])));
        var output = request.Send();
        return ToJson(output);
    }

    /// <summary>
    /// Posts an error type and message to the fail-log link. Unlike the other methods it sets no
    /// Authorization, so args needs only the "errorType" and "errorMessage" keys.
    /// </summary>
    public JToken SendCustomIndicatorUploadOrUpdateFailReasonLogToServerHttpRequest(Dictionary<string, object> args)
    {
        var request = new HttpDataRequest()
        {
            RequestMethod = RequestMethod.POST,
            BaseURL = AppConfiguration.GetInstance.Links.Link_ZenraNix_LogFailReason,
        };

        var map = new Dictionary<string, string>
        {
            { "Error Type", ConversionUtils.ToString(args["errorType"]) },
            { "Error Message", ConversionUtils.ToString(args["errorMessage"]) },
        };

        request.PostData = JsonConvert.SerializeObject(map, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

        var output = request.Send();
        return ToJson(output);
    }

    /// <summary>
    /// Returns null when the response text is null or empty, so callers must check for null. Any
    /// other text goes to JToken.Parse, which throws JsonReaderException when it is not valid JSON,
    /// including whitespace-only text.
    /// </summary>
    private JToken ToJson(string data)
    {
        JToken tokenData = null;
        if (!string.IsNullOrEmpty(data))
            tokenData = JToken.Parse(data);
        return tokenData;
    }
   #endregion
}
