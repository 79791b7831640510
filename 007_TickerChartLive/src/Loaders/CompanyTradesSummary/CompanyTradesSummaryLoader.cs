/*
 * Fetches the per-price trades summary for one company. The loader collects user name, language,
 * symbol, market and an optional trade date under the exact keys ComapnyTradesSummaryHttpRequests
 * reads, sets that class's method on a TimeAndSaleDataRequest and calls Perform. A successful
 * response is parsed by CompanyTradesSummaryParser into grouped records, and a failure carries the
 * session-expired flag. An exception is logged and returned as a failure with both flags false.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.CompanyTrades;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.CompanyTradeSummary;

namespace TickerChartLive.Loaders.CompanyTradesSummary
{
    public class CompanyTradesSummaryLoader
    {
        #region Init
        private ComapnyTradesSummaryHttpRequests httpRequest;

        private CompanyTradesSummaryParser parser;
        /// <summary>
        /// Init Loader
        /// </summary>
        public CompanyTradesSummaryLoader()
        {
            httpRequest = new ComapnyTradesSummaryHttpRequests();
            parser = new CompanyTradesSummaryParser();
        }

        #endregion

        #region Get Historical Company Trades Summary Data

        /// <summary>
        /// Unlike the trades loader there is no empty-symbol check, so this always returns a
        /// LoaderResponse. A null Company or Market throws inside the try and becomes a failed
        /// response.
        /// </summary>
        public LoaderResponse<List<CompanyTradeSummaryRecordInfo>> GetHistoricalCompanyTradesSummaryData(CompanyTradesSummaryRequsetInfo curComapnyTradesSummartRequsetInfo)
        {
            try
            {
                var dataRequest = new TimeAndSaleDataRequest();
                dataRequest.NeedAValidToken = false;
                dataRequest.MethodName = httpRequest.GetHistoricalCompanyTradesSummaryData;

                //Request Params
                dataRequest.Parameters.Add("UserName", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName);
                dataRequest.Parameters.Add("LanguageId", Common.GlobalFlags.ApplicationLanguageString);
                dataRequest.Parameters.Add("Sym", curComapnyTradesSummartRequsetInfo.Company.Symbol);
                // Bycol and UI are also hard-coded in the request method, which does not read
                // these entries.
                dataRequest.Parameters.Add("Bycol", "No");
                dataRequest.Parameters.Add("UI", "min");
                dataRequest.Parameters.Add("Market", curComapnyTradesSummartRequsetInfo.Company.Market.Abrv);
                if (curComapnyTradesSummartRequsetInfo.HistoricalTradesDate != null)
                {
                    // The date is added unconverted; the request method casts it to DateTime and
                    // does its own formatting, so it must hold a DateTime value.
                    dataRequest.Parameters.Add("TradeDate", curComapnyTradesSummartRequsetInfo.HistoricalTradesDate);
                }

                //Perform
                string historicalCompanyTradesSummaryResponse = dataRequest.Perform();

                if (dataRequest.IsSuccess)
                {
                    // The parser returns an empty list, not null, when nothing in the response
                    // matches.
                    return new LoaderResponse<List<CompanyTradeSummaryRecordInfo>>(true, false, parser.ParseHistoricalCompanyTradesSummaryData(curComapnyTradesSummartRequsetInfo.Company, historicalCompanyTradesSummaryResponse));
                }
                else
                {
                    return new LoaderResponse<List<CompanyTradeSummaryRecordInfo>>(false, dataRequest.IsSessionExpired, null);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<List<CompanyTradeSummaryRecordInfo>>(false, false, null);
        }

        #endregion
    }
}
