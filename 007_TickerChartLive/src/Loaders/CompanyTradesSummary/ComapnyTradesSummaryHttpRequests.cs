/*
 * Builds and sends the HTTP request for a company's trades summary, choosing the base URL from the
 * configured historical prices links by the Market argument. A market with no entry, or an empty
 * configured URL, returns null without sending anything.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.CompanyTradesSummary
{
    public class ComapnyTradesSummaryHttpRequests
    {
        #region Get Historical Company Trades Summary Data

        public string GetHistoricalCompanyTradesSummaryData(Dictionary<string, object> args)
        {
            // Each args lookup uses the dictionary indexer, so a missing Market, UserName,
            // LanguageId or Sym key throws KeyNotFoundException.
            var market = Common.ConversionUtils.ToString(args["Market"]);

            string url = string.Empty;
            if (Common.AppConfiguration.GetInstance.Links.ht_Links_HistoricalPrices.ContainsKey(market))
            {
                url = Common.AppConfiguration.GetInstance.Links.ht_Links_HistoricalPrices[market];
            }

            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = url;
            request.Params.Add(new clsHttpRequestParamsInfo("UserName", Common.ConversionUtils.ToString(args["UserName"])));
            request.Params.Add(new clsHttpRequestParamsInfo("LanguageId", Common.ConversionUtils.ToString(args["LanguageId"])));
            request.Params.Add(new clsHttpRequestParamsInfo("Sym", Common.ConversionUtils.ToString(args["Sym"])));
            // Bycol and UI are fixed here, so any values the caller put under those keys are not
            // read.
            request.Params.Add(new clsHttpRequestParamsInfo("Bycol", "No"));
            request.Params.Add(new clsHttpRequestParamsInfo("UI", "min"));
            if (args.ContainsKey("TradeDate"))
            {
                // TradeDate must be a boxed DateTime or the cast throws; it is sent in
                // year,month-name,day order.
                request.Params.Add(new clsHttpRequestParamsInfo("TradeDate", Common.ConversionUtils.ToString((DateTime)args["TradeDate"], "yyyy,MMMM,dd")));
            }

            return request.Send();
        }

        #endregion
    }
}
