/*
 * Fetches advance/decline line data for a market symbol and an index symbol, and returns it as an
 * ADLineIndicatorInfo wrapped in a LoaderResponse. A DataRequest is set up to call
 * ADLineHttpRequest.GetAdLineDataHttpRequest with the two symbols as keyed parameters. On success
 * the raw response is turned into a string and handed to AdLineParser. Any other outcome becomes
 * an unsuccessful LoaderResponse with no data.
 */
using Newtonsoft.Json.Linq;
using System;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ADLine;
using Common;
using Common.ServerLogger;

namespace TickerChartLive.Loaders.ADLineIndicator
{
    public class ADLineLoader
    {
        private AdLineParser parser;
        private ADLineHttpRequest httpRequest;

        public ADLineLoader()
        {
            parser = new AdLineParser();
            httpRequest = new ADLineHttpRequest();
        }

        public LoaderResponse<ADLineIndicatorInfo> GetAdLineData(string marketSymbol, string indexSymbol)
        {
            try
            {
                var dataRequest = new DataRequest();
                dataRequest.NeedAValidToken = false;
                dataRequest.SuccessResultType = DataRequestSuccessResultType.STRING_RESPONSE;
                // The delegate is assigned without being called here; GetAdLineDataHttpRequest
                // looks up its values by key in a dictionary, so the keys added below are what it
                // depends on.
                dataRequest.MethodName = httpRequest.GetAdLineDataHttpRequest;
                dataRequest.Parameters.Add(ResponseText.StringDecoder.tE1kD1vbB(1503303668 ^ 1503320168), marketSymbol);
                dataRequest.Parameters.Add(ResponseText.StringDecoder.tE1kD1vbB(-100347620 << 5 ^ 1085911786), indexSymbol);
                var response = dataRequest.Perform();
                if (!dataRequest.IsSuccess)
                {
                    // The session-expired flag is passed on so callers can tell an expired session
                    // apart from other request failures.
                    return new LoaderResponse<ADLineIndicatorInfo>(false, dataRequest.IsSessionExpired, null);
                }

                var responseText = ConversionUtils.ToString(response);
                // Success is reported even when the parser returns null, which it does for empty
                // text or a parse error, so callers must still check the data for null.
                return new LoaderResponse<ADLineIndicatorInfo>(true, false, parser.ParseAdLineDataResponse(responseText));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // This line is reached only after an exception has been logged.
            return new LoaderResponse<ADLineIndicatorInfo>(false, false, null);
        }
    }
}
