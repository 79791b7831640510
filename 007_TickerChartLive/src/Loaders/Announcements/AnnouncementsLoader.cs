/*
 * Fetches announcements for a company and optional market, either by month or by page, and returns
 * the parsed results in a LoaderResponse. Both public methods resolve the symbol and market
 * abbreviation to IDs through MarketsInfoService, then fill a DataRequest whose parameter keys
 * match the ones AnnouncementsHttpRequest.GetAnnouncementsHttpRequest reads, and perform it. On
 * failure they return an empty dictionary together with the request's session-expired flag. On
 * success AnnouncementsParser turns the JSON into a string-keyed dictionary, using the resolved
 * market ID. The two methods differ only in sending year and month or sending Page.
 */
using System;
using System.Collections.Generic;
using Common.Market;
using Newtonsoft.Json.Linq;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Announcements;
using Common;

namespace TickerChartLive.Loaders.Announcements
{
    public class AnnouncementsLoader
    {
        #region Variables
        /// <summary>
        /// Both are built once in the constructor and shared by both methods: the request object
        /// supplies the method DataRequest runs, and the parser reads its result.
        /// </summary>
        private AnnouncementsHttpRequest _httpRequest;
        private AnnouncementsParser _parser;
        #endregion

        public AnnouncementsLoader()
        {
            _httpRequest = new AnnouncementsHttpRequest();
            _parser = new AnnouncementsParser();
        }

        #region Stocks
        public LoaderResponse<Dictionary<string, AnnouncementInfo>> GetAnnouncements(string marketAbrv, string companySymbol, DateTime frmDate, DateTime toDate, string lastPushedAnnouncementId)
        {
            string marketID = string.Empty;
            string companyId = string.Empty;

            // An unknown symbol leaves companyId empty, but CompanyName is still added below, so
            // the request goes out with an empty company ID.
            CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(companySymbol);
            if (company != null)
                companyId = company.CompanyID;

            // An empty abbreviation leaves marketID empty, which skips the MarketAbr parameter and
            // is also the value the parser receives.
            if (!string.IsNullOrEmpty(marketAbrv))
                marketID = MarketsInfoService.Instance.GetMarketInfoByAbrv(marketAbrv).MarketID;

            //Init Request
            DataRequest request = new DataRequest();
            request.NeedAValidToken = false;
            request.MethodName = _httpRequest.GetAnnouncementsHttpRequest;
            request.SuccessResultType = DataRequestSuccessResultType.IS_DICTIONARY_RESPONSE;
            if (!string.IsNullOrEmpty(marketID))
                request.Parameters.Add("MarketAbr", marketID);
            if (!Common.GlobalFlags.IsArabic)
                request.Parameters.Add("arabic", "1");

            // Only the year of frmDate and the month of toDate are sent, formatted with the yyyy
            // and MM patterns, so the day parts are never sent.
            request.Parameters.Add("year", Common.ConversionUtils.ToString(frmDate, "yyyy"));
            request.Parameters.Add("month", Common.ConversionUtils.ToString(toDate, "MM"));

            request.Parameters.Add("CompanyName", companyId);
            request.Parameters.Add("SBID", lastPushedAnnouncementId);

            //Response
            JToken response = request.Perform();
            // The request's session-expired flag is passed through on failure, and the result is
            // an empty dictionary rather than null, so callers can iterate Data without a null
            // check.
            if (!request.IsSuccess)
                return new LoaderResponse<Dictionary<string, AnnouncementInfo>>(false, request.IsSessionExpired, new Dictionary<string, AnnouncementInfo>());

            return new LoaderResponse<Dictionary<string, AnnouncementInfo>>(true, false, _parser.ParseAnnouncements(response, marketID ));
        }

        public LoaderResponse<Dictionary<string, AnnouncementInfo>> GetAnnouncementsByPage(string marketAbrv, string companySymbol, string page, string lastPushedAnnouncementId)
        {
            string marketID = string.Empty;
            string companyId = string.Empty;

            CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(companySymbol);
            if (company != null)
                companyId = company.CompanyID;

            if (!string.IsNullOrEmpty(marketAbrv))
                marketID = MarketsInfoService.Instance.GetMarketInfoByAbrv(marketAbrv).MarketID;

            //Init Request
            DataRequest request = new DataRequest();
            request.NeedAValidToken = false;
            request.MethodName = _httpRequest.GetAnnouncementsHttpRequest;
            request.SuccessResultType = DataRequestSuccessResultType.IS_DICTIONARY_RESPONSE;
            if (!string.IsNullOrEmpty(marketID))
                request.Parameters.Add("MarketAbr", marketID);
            if (!Common.GlobalFlags.IsArabic)
                request.Parameters.Add("arabic", "1");
            
            // The page value is passed through as the given string, with no range check here.
            request.Parameters.Add("Page", page);
            request.Parameters.Add("CompanyName", companyId);
            request.Parameters.Add("SBID", lastPushedAnnouncementId);

            //Response
            JToken response = request.Perform();
            if (!request.IsSuccess)
                return new LoaderResponse<Dictionary<string, AnnouncementInfo>>(false, request.IsSessionExpired, new Dictionary<string, AnnouncementInfo>());

            return new LoaderResponse<Dictionary<string, AnnouncementInfo>>(true, false, _parser.ParseAnnouncements(response, marketID ));
        }
        #endregion
    }
}
