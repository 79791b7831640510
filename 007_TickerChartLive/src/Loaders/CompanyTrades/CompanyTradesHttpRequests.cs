using System;
using System.Collections.Generic;
using Common;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.CompanyTrades
{
    public class CompanyTradesHttpRequests
    {
        /// <summary>
        /// Sends one page request of historical trades for args["symbol"]. It returns null when no
        /// URL is set up for that symbol. The keys pagesize, sort and sortdirection must be
        /// present, or the indexer throws. No loader gives live or page: the server's are used.
        /// </summary>
        public string GetHistoricalCompanyTradesInfoHttpRequest(Dictionary<string, object> args)
        {
            string strBaseURL = null;

            // The URL table may be missing entirely or may lack the symbol; either case ends in
            // the null return below.
            if (AppConfiguration.GetInstance.Links.ht_Links_HistoricalCompanyTradesPrices != null)
            if (AppConfiguration.GetInstance.Links.ht_Links_HistoricalCompanyTradesPrices.ContainsKey(ConversionUtils.ToString(args["symbol"])))
                strBaseURL = Microsoft.VisualBasic.Strings.Trim(AppConfiguration.GetInstance.Links.ht_Links_HistoricalCompanyTradesPrices[ConversionUtils.ToString(args["symbol"])]);
            if (string.IsNullOrEmpty(strBaseURL))
                return null;

            #region - set http request params -

            HttpDataRequest objRequest = new HttpDataRequest();
            objRequest.BaseURL = strBaseURL;

            //set request parameters
            objRequest.Params.Add(new clsHttpRequestParamsInfo("live", ""));
            objRequest.Params.Add(new clsHttpRequestParamsInfo("page", ""));
            objRequest.Params.Add(new clsHttpRequestParamsInfo("pagesize", ConversionUtils.ToString(args["pagesize"])));
            objRequest.Params.Add(new clsHttpRequestParamsInfo("sort", ConversionUtils.ToString(args["sort"])));
            objRequest.Params.Add(new clsHttpRequestParamsInfo("sortdirection", ConversionUtils.ToString(args["sortdirection"])));
            if (args.ContainsKey("compact"))
                objRequest.Params.Add(new clsHttpRequestParamsInfo("compact", ConversionUtils.ToString(args["compact"])));

            if (args.ContainsKey("sid"))
                objRequest.Params.Add(new clsHttpRequestParamsInfo("sid", ConversionUtils.ToString(args["sid"])));

            if (args.ContainsKey("cls"))
                objRequest.Params.Add(new clsHttpRequestParamsInfo("cls", ConversionUtils.ToString(args["cls"])));

            // When "startdate" is present, "start" is ignored. Either branch sends "startdate" and
            // "enddate"; the "start" branch sends an empty "startdate" and still needs "enddate".
            if (args.ContainsKey("startdate"))
            {
                objRequest.Params.Add(new clsHttpRequestParamsInfo("startdate", ConversionUtils.ToString(args["startdate"])));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("enddate", ConversionUtils.ToString(args["enddate"])));
            }
            else if (args.ContainsKey("start"))
            {
                objRequest.Params.Add(new clsHttpRequestParamsInfo("start", ConversionUtils.ToString(args["start"])));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("startdate", string.Empty));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("enddate", ConversionUtils.ToString(args["enddate"])));
            }

            // Each pair of blocks works the same way: the first key alone sends its group, and the
            // second key sends itself plus the first group. For example, "dmc" without "last"
            // sends an empty "last" and still needs "vol" in args.
            if (args.ContainsKey("last"))
            {
                objRequest.Params.Add(new clsHttpRequestParamsInfo("last", ConversionUtils.ToString(args["last"])));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("vol", ConversionUtils.ToString(args["vol"])));
            }
            else if (args.ContainsKey("dmc"))
            {
                objRequest.Params.Add(new clsHttpRequestParamsInfo("dmc", ConversionUtils.ToString(args["dmc"])));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("last", string.Empty));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("vol", ConversionUtils.ToString(args["vol"])));
            }

            if (args.ContainsKey("ask"))
            {
                objRequest.Params.Add(new clsHttpRequestParamsInfo("ask", ConversionUtils.ToString(args["ask"])));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("asksize", ConversionUtils.ToString(args["asksize"])));
            }
            else if (args.ContainsKey("ltp"))
            {
                objRequest.Params.Add(new clsHttpRequestParamsInfo("ltp", ConversionUtils.ToString(args["ltp"])));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("ask", string.Empty));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("asksize", ConversionUtils.ToString(args["asksize"])));
            }

            if (args.ContainsKey("bid"))
            {
                objRequest.Params.Add(new clsHttpRequestParamsInfo("bid", ConversionUtils.ToString(args["bid"])));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("bidsize", ConversionUtils.ToString(args["bidsize"])));
            }
            else if (args.ContainsKey("ltv"))
            {
                objRequest.Params.Add(new clsHttpRequestParamsInfo("ltv", ConversionUtils.ToString(args["ltv"])));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("bid", string.Empty));
                objRequest.Params.Add(new clsHttpRequestParamsInfo("bidsize", ConversionUtils.ToString(args["bidsize"])));
            }

            #endregion

            // Parameters go out in the order added here, and that order is part of the signed URL.
            return objRequest.Send();
        }
    }
}
