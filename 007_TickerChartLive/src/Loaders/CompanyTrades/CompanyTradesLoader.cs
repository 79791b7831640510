/*
 * Builds and sends one request for a company's historical trades, then hands the text reply to the
 * parser. GetHistoricalCompanyTrades fills the request parameters from the user name, the
 * application language, the symbol, the market, the page size, an optional single day, an optional
 * paging cursor and any column filters, with trades sorted by trade time newest first. After
 * Perform, a successful reply goes to CompanyTradesParser along with the company. A failed request
 * yields a response with no data that carries the session-expired flag. The request helper and the
 * parser are created once in the constructor and reused for every call.
 */
using System;
using System.Collections.Generic;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.CompanyTrades;

namespace TickerChartLive.Loaders.CompanyTrades
{
    public class CompanyTradesLoader
    {
        #region Init
        /// <summary>
        /// Supplies the name of the method the request is sent to; only its
        /// GetHistoricalCompanyTradesInfoHttpRequest value is read here.
        /// </summary>
        private CompanyTradesHttpRequests httpRequest;

        /// <summary>
        /// The parser holds no fields, so sharing one instance across calls carries no state
        /// between them.
        /// </summary>
        private CompanyTradesParser parser;
        /// <summary>
        /// Init Loader
        /// </summary>
        public CompanyTradesLoader()
        {
            httpRequest = new CompanyTradesHttpRequests();
            parser = new CompanyTradesParser();
        }

        #endregion

        #region Get Historical Company Trades

        /// <summary>
        /// Returns null rather than a LoaderResponse when the symbol is null or empty, so callers
        /// must check for null as well as for failure. Any exception while building or sending the
        /// request is logged and turned into a failed response with no data and the session flag
        /// false.
        /// </summary>
        public LoaderResponse<List<CompanyTradeRecordInfo>> GetHistoricalCompanyTrades(CompanyTradeRequestParams companyTradeRequestParams)
        {
            try
            {
                // This check sits inside the try, so a null params object or a null Company throws
                // here and ends as the failed response below.
                if (string.IsNullOrEmpty(companyTradeRequestParams.Company.Symbol))
                    return null;

                var dataRequest = new TimeAndSaleDataRequest();
                dataRequest.NeedAValidToken = false;
                dataRequest.MethodName = httpRequest.GetHistoricalCompanyTradesInfoHttpRequest;

                //Request Params
                dataRequest.Parameters.Add("UserName", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName);
                dataRequest.Parameters.Add("LanguageId", Common.GlobalFlags.ApplicationLanguageString.ToLower());
                dataRequest.Parameters.Add("symbol", companyTradeRequestParams.Company.Symbol);
                // Sort column and direction are fixed for every call, and callers cannot change
                // them.
                dataRequest.Parameters.Add("sort", "TradeTime");
                dataRequest.Parameters.Add("sortdirection", "DESC");
                // Market is read without a null check, so a company with no Market throws and ends
                // as a failed response.
                dataRequest.Parameters.Add("Market", companyTradeRequestParams.Company.Market.Abrv);

                // The request reads the page size always; -1 (the default) asks for all rows in one
                // page.
                dataRequest.Parameters.Add("pagesize", companyTradeRequestParams.PageSize);

                // HistoricalDate is nullable; when it has no value, no date keys are sent at all.
                if (companyTradeRequestParams.HistoricalDate != null)
                {
                    // The trade date is sent as day, full month name and year, separated by
                    // commas. This differs from the year-first order used by the summary request.
                    // The request asks a period: the day is its start and its end.
                    dataRequest.Parameters.Add("startdate", Common.ConversionUtils.ToString(companyTradeRequestParams.HistoricalDate.Value, "dd,MMMM,yyyy"));
                    dataRequest.Parameters.Add("enddate", dataRequest.Parameters["startdate"]);
                }

                if (!string.IsNullOrEmpty(companyTradeRequestParams.LastElementID))
                {
                    // This is the paging cursor. When it is null or empty, the first page is
                    // requested. The request has no key for it, so it is not sent.
                    dataRequest.Parameters.Add("Id", companyTradeRequestParams.LastElementID);
                }

                // FilterParams is enumerated without a null check, so it must be non-null. Each
                // filter adds keys chosen by its column, and a column other than Price, Volume,
                // Value or Split adds nothing.
                foreach (var filterInfo in companyTradeRequestParams.FilterParams)
                {
                    // Every operation except BetweenExclusive takes the single-value branch, which
                    // sends one operator key and one value key per column. Any unlisted operation
                    // also lands there through default.
                    switch (filterInfo.FilterOperation)
                    {
                        case TickerChartLive_Properties.CompanyTradesFilterOperation.Equals:
                        case TickerChartLive_Properties.CompanyTradesFilterOperation.Greater:
                        case TickerChartLive_Properties.CompanyTradesFilterOperation.GreaterOrEqual:
                        case TickerChartLive_Properties.CompanyTradesFilterOperation.Smaller:
                        case TickerChartLive_Properties.CompanyTradesFilterOperation.SmallerOrEqual:
                        default:
                            {
                                switch (filterInfo.FilterColumn)
                                {
                                    case CompanyTradesFilterColumn.Price:
                                        // The operator is sent as the enum's string form from
                                        // ToEnumString, and the filter value is sent as text.
                                        dataRequest.Parameters.Add("PriceFilterExpression", Common.ConversionUtils.ToEnumString(filterInfo.FilterOperation));
                                        dataRequest.Parameters.Add("priceFilterExpressionValue", Common.ConversionUtils.ToString(filterInfo.Value));
                                        break;
                                    case CompanyTradesFilterColumn.Volume:
                                        dataRequest.Parameters.Add("VolumeTradedFilterExpression", Common.ConversionUtils.ToEnumString(filterInfo.FilterOperation));
                                        dataRequest.Parameters.Add("volumeTradedFilterExpressionValue", Common.ConversionUtils.ToString(filterInfo.Value));
                                        break;
                                    case CompanyTradesFilterColumn.Value:
                                        dataRequest.Parameters.Add("TradesValueFilterExpression", Common.ConversionUtils.ToEnumString(filterInfo.FilterOperation));
                                        dataRequest.Parameters.Add("tradesValueFilterExpressionValue", Common.ConversionUtils.ToString(filterInfo.Value));
                                        break;
                                    case CompanyTradesFilterColumn.Split:
                                        dataRequest.Parameters.Add("SplitDeltaFilterExpression", Common.ConversionUtils.ToEnumString(filterInfo.FilterOperation));
                                        dataRequest.Parameters.Add("splitDeltaFilterExpressionValue", Common.ConversionUtils.ToString(filterInfo.Value));
                                        break;
                                }
                                break;
                            }
                        // BetweenExclusive sends the same two keys plus an End key that holds
                        // ValueToValue. For example, a Price filter with Value 10 and ValueToValue
                        // 20 sends PriceFilterExpression, priceFilterExpressionValue from 10 and
                        // priceFilterExpressionValueEnd from 20.
                        case TickerChartLive_Properties.CompanyTradesFilterOperation.BetweenExclusive:
                            {
                                switch (filterInfo.FilterColumn)
                                {
                                    case CompanyTradesFilterColumn.Price:
                                        dataRequest.Parameters.Add("priceFilterExpressionValueEnd", Common.ConversionUtils.ToString(filterInfo.ValueToValue));
                                        dataRequest.Parameters.Add("PriceFilterExpression", Common.ConversionUtils.ToEnumString(filterInfo.FilterOperation));
                                        dataRequest.Parameters.Add("priceFilterExpressionValue", Common.ConversionUtils.ToString(filterInfo.Value));
                                        break;
                                    case CompanyTradesFilterColumn.Volume:
                                        dataRequest.Parameters.Add("volumeTradedFilterExpressionValueEnd", Common.ConversionUtils.ToString(filterInfo.ValueToValue));
                                        dataRequest.Parameters.Add("VolumeTradedFilterExpression", Common.ConversionUtils.ToEnumString(filterInfo.FilterOperation));
                                        dataRequest.Parameters.Add("volumeTradedFilterExpressionValue", Common.ConversionUtils.ToString(filterInfo.Value));
                                        break;
                                    case CompanyTradesFilterColumn.Value:
                                        dataRequest.Parameters.Add("tradesValueFilterExpressionValueEnd", Common.ConversionUtils.ToString(filterInfo.ValueToValue));
                                        dataRequest.Parameters.Add("TradesValueFilterExpression", Common.ConversionUtils.ToEnumString(filterInfo.FilterOperation));
                                        dataRequest.Parameters.Add("tradesValueFilterExpressionValue", Common.ConversionUtils.ToString(filterInfo.Value));
                                        break;
                                    case CompanyTradesFilterColumn.Split:
                                        dataRequest.Parameters.Add("splitDeltaFilterExpressionValueEnd", Common.ConversionUtils.ToString(filterInfo.ValueToValue));
                                        dataRequest.Parameters.Add("SplitDeltaFilterExpression", Common.ConversionUtils.ToEnumString(filterInfo.FilterOperation));
                                        dataRequest.Parameters.Add("splitDeltaFilterExpressionValue", Common.ConversionUtils.ToString(filterInfo.Value));
                                        break;
                                }
                                break;
                            }
                    }
                }

                //Perform
                var historicalCompanyTradesResponse = dataRequest.Perform();

                if (dataRequest.IsSuccess)
                {
                    // The parser returns null for an empty reply, so a successful response can
                    // still carry null data.
                    return new LoaderResponse<List<CompanyTradeRecordInfo>>(true, false, parser.ParseCompanyTradesRecords(historicalCompanyTradesResponse, companyTradeRequestParams.Company));
                }
                else
                {
                    // On failure, the second flag carries the session-expired state, which lets
                    // callers tell an expired login apart from other errors.
                    return new LoaderResponse<List<CompanyTradeRecordInfo>>(false, dataRequest.IsSessionExpired, null);
                }
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            // This line is reached only after an exception, since both branches above return.
            return new LoaderResponse<List<CompanyTradeRecordInfo>>(false, false, null);
        }

        #endregion
    }
}
