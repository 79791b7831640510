/*
 * Fetches company and market financial data through one FinancialStatementHttpDataRequest per
 * call. Each request is pointed at a method of FinancialStatementsHttpRequests, filled with named
 * parameters and given its own success rule. When the check fails, the call returns a
 * FinancialDataResponse with null data and the fetching error code. Otherwise Json.NET
 * deserializes the text into that call's response type and wraps it with NO_ERROR. Most methods
 * log any exception and return the same error response, but the two main-fields methods have no
 * try block, so their exceptions reach the caller.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using Common;
using Common.ServerLogger;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive_Properties;
using bv;
using TickerChartLive.Views.Controls.FinancialStatements.FinancialData;

namespace TickerChartLive.Loaders.FinancialStatements
{
    public class FinancialStatementsLoader
    {
        /// <summary>
        /// Shared by every call in this loader, while each call builds a fresh request object, so
        /// parameters never carry over from one call to the next.
        /// </summary>
        private FinancialStatementsHttpRequests financialStatementsHttpRequests;
        /// <summary>
        /// Used only to map enum arguments to the strings placed in the request parameters.
        /// </summary>
        private FinancialStatementParser financialStatementJsonParser;

        public FinancialStatementsLoader()
        {
            this.financialStatementsHttpRequests = new FinancialStatementsHttpRequests();
            this.financialStatementJsonParser = new FinancialStatementParser();
        }

        public FinancialDataResponse GetCompanyFinancialReportFields(string companyID)
        {
            try
            {
                FinancialStatementHttpDataRequest httpRequest = new FinancialStatementHttpDataRequest();
                httpRequest.MethodName = financialStatementsHttpRequests.GetCompanyFinancialReportFields;
                // The array check matches the array type deserialized below, so an object body
                // fails the check and never reaches deserialization.
                httpRequest.SuccessResultType = DataRequestSuccessResultType.IS_ARRAY_RESPONSE;
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072950790), companyID);

                string responseString = httpRequest.Perform();

                // IsSuccess is written by Perform, so it is only meaningful after the call above.
                if (!httpRequest.IsSuccess)
                {
                    return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
                }

                // An array whose items don't fit the element type throws here; the catch logs it
                // and returns the error response.
                return new FinancialDataResponse(true, JsonConvert.DeserializeObject<CompanyFinancialFieldInfoResponse[]>(responseString), CompanyFinancialDataErrorCode.NO_ERROR);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Reached only after a caught exception; every failure path uses the same code, so
            // callers cannot tell a failed check from a thrown error.
            return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
        }

        /// <summary>
        /// STRING_RESPONSE accepts any non-empty JSON, so an object body passes the check and then
        /// throws during list deserialization, which lands in the catch.
        /// </summary>
        public FinancialDataResponse GetCompanyFinancialReportData(string companyID, FinancialStatementReportType reportType, CompanyFinancialStatementRange reportRange, int reportPeriod, bool growthState)
        {
            try
            {
                FinancialStatementHttpDataRequest httpRequest = new FinancialStatementHttpDataRequest();
                httpRequest.MethodName = financialStatementsHttpRequests.GetCompanyFinancialReportData;
                httpRequest.SuccessResultType = DataRequestSuccessResultType.STRING_RESPONSE;
                // Enum arguments go through the parser's server-format mappings; the int period is
                // sent as a string, while growthState is added as a boxed bool and not converted.
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(20027011 ^ -45226763 ^ -60651928), (object)financialStatementJsonParser.MapCompanyReportTypeToServerFormat(reportType));
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(-1732173153 << 3 ^ -971526050), companyID);
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(-618471139 ^ -616819419), (object)financialStatementJsonParser.MapCompanyReportRangeToServerFormat(reportRange));
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51164492), (object)ConversionUtils.ToString(reportPeriod));
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -998055517), (object)growthState);

                string responseString = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
                }

                return new FinancialDataResponse(true, JsonConvert.DeserializeObject<List<CompanyFinancialReportDataReponse>>(responseString), CompanyFinancialDataErrorCode.NO_ERROR);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
        }


        /// <summary>
        /// Follows the same flow as the report-data call, but takes an overview report type, sends
        /// no growth flag and yields a list of overview visual report responses.
        /// </summary>
        public FinancialDataResponse GetCompanyOverviewFinancialData(string companyID, OverviewFinancialVisualReport reportType, CompanyFinancialStatementRange reportRange, int reportPeriod)
        {
            try
            {
                FinancialStatementHttpDataRequest httpRequest = new FinancialStatementHttpDataRequest();
                httpRequest.MethodName = financialStatementsHttpRequests.GetOverviewFinancialFieldsData;
                httpRequest.SuccessResultType = DataRequestSuccessResultType.STRING_RESPONSE;
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(2001257685 ^ 2002149491), companyID);
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(1903431640 + 1395131897) ^ -998055473), (object)financialStatementJsonParser.MapOverviewFinancialVisualReportTypeToServerFormat(reportType));
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(1261907622 >> 6 ^ 20064386), (object)financialStatementJsonParser.MapCompanyReportRangeToServerFormat(reportRange));
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2084982560), (object)ConversionUtils.ToString(reportPeriod));

                string responseString = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
                }

                return new FinancialDataResponse(true, JsonConvert.DeserializeObject<List<CompanyFinancialOveriewVisualReportResponse>>(responseString), CompanyFinancialDataErrorCode.NO_ERROR);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
        }

        /// <summary>
        /// With no try block, a JSON parse error from Perform's success check or a deserialization
        /// error propagates to the caller instead of being logged. The second parameter's value is
        /// fixed by this method and is not an argument.
        /// </summary>
        public FinancialDataResponse GetComapnyFinnacialReportMainFieldsAnnualData(string companyID, int year)
        {
            FinancialStatementHttpDataRequest httpRequest = new FinancialStatementHttpDataRequest();
            httpRequest.MethodName = financialStatementsHttpRequests.GetCompanyFinancialReportsMainFieldsData;
            httpRequest.SuccessResultType = DataRequestSuccessResultType.STRING_RESPONSE;
            httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(-513145369 >> 6 ^ -6615887), companyID);
            httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(267282873 + 157485802) ^ 424640759), bv.ajj.tE1kD1vbB(1576631450 >> 4 ^ 96560165));
            httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(2102383723 ^ 2102468791), (object)ConversionUtils.ToString(year));

            string responseString = httpRequest.Perform();

            if (!httpRequest.IsSuccess)
            {
                return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
            }

            // Returns the same list type as the overview call, so callers handle both results the
            // same way.
            return new FinancialDataResponse(true, JsonConvert.DeserializeObject<List<CompanyFinancialOveriewVisualReportResponse>>(responseString), CompanyFinancialDataErrorCode.NO_ERROR);
        }

        /// <summary>
        /// Quarter variant of the annual call: it uses the same request method and result type, a
        /// different fixed second value, and also sends the quarter as a string. There is no try
        /// block here either.
        /// </summary>
        public FinancialDataResponse GetComapnyFinnacialReportMainFieldsQuarterData(string companyID, int year, int quarter)
        {
            FinancialStatementHttpDataRequest httpRequest = new FinancialStatementHttpDataRequest();
            httpRequest.MethodName = financialStatementsHttpRequests.GetCompanyFinancialReportsMainFieldsData;
            httpRequest.SuccessResultType = DataRequestSuccessResultType.STRING_RESPONSE;
            httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817139738), companyID);
            httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(1415024523 ^ 1414101983), bv.ajj.tE1kD1vbB(1138168209 >> 6 ^ 17936306));
            httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(-1173338027 + 2086338492) ^ 913685709), (object)ConversionUtils.ToString(year));
            httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(102178807 ^ 101313281), (object)ConversionUtils.ToString(quarter));

            string responseString = httpRequest.Perform();

            if (!httpRequest.IsSuccess)
            {
                return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
            }

            return new FinancialDataResponse(true, JsonConvert.DeserializeObject<List<CompanyFinancialOveriewVisualReportResponse>>(responseString), CompanyFinancialDataErrorCode.NO_ERROR);
        }

        /// <summary>
        /// Expects a JSON object and deserializes it into a flat string-to-string dictionary.
        /// </summary>
        public FinancialDataResponse GetFinancialIndicatorData(string financialIndicatorId, string companyID, CompanyFinancialStatementRange reportRange)
        {
            try
            {
                FinancialStatementHttpDataRequest httpRequest = new FinancialStatementHttpDataRequest();
                httpRequest.MethodName = financialStatementsHttpRequests.GetFinancialIndicatorDataHttpRequest;
                httpRequest.SuccessResultType = DataRequestSuccessResultType.IS_DICTIONARY_RESPONSE;
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(138115654 ^ 136699616), companyID);
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(~1006863667 ^ -1008562562), (object)financialStatementJsonParser.MapCompanyReportRangeToServerFormat(reportRange));
                // The period entry is added only when the user lacks the edit-range feature, so
                // authorized users' requests carry no period parameter at all.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.PERFORMANCE_INDICATORS_ALLOW_TO_EDIT_RANGE))
                {
                    // The period comes from FinancialDataService for the chosen range, not from a
                    // caller argument.
                    httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(-176059267 << 3 ^ -1407275184), (object)FinancialDataService.Instance.GetFinancialIndicatorDataPeriod(reportRange));
                }

                // The identifier is lower-cased before sending; a null identifier throws here, and
                // the catch logs it and returns the error response.
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(~-688718323 ^ 688668104), financialIndicatorId.ToLower());

                string responseString = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
                }

                return new FinancialDataResponse(true, JsonConvert.DeserializeObject<Dictionary<string, string>>(responseString), CompanyFinancialDataErrorCode.NO_ERROR);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
        }

        /// <summary>
        /// Ratios use the array check together with the same list type as report data, so a JSON
        /// array whose items don't fit that type throws and is caught.
        /// </summary>
        public FinancialDataResponse GetRatiosData(string companyID, CompanyFinancialStatementRange reportRange, int reportPeriod)
        {
            try
            {
                FinancialStatementHttpDataRequest httpRequest = new FinancialStatementHttpDataRequest();
                httpRequest.MethodName = financialStatementsHttpRequests.GetCompanyFinancialRatiosData;
                httpRequest.SuccessResultType = DataRequestSuccessResultType.IS_ARRAY_RESPONSE;
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(-525581976 ^ -525146674), companyID);
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(1714443969 ^ -1988125224 ^ -279888095), (object)financialStatementJsonParser.MapCompanyReportRangeToServerFormat(reportRange));
                // The period goes out as a string, for example 4 becomes "4".
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072938740), (object)ConversionUtils.ToString(reportPeriod));

                string responseString = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
                }

                return new FinancialDataResponse(true, JsonConvert.DeserializeObject<List<CompanyFinancialReportDataReponse>>(responseString), CompanyFinancialDataErrorCode.NO_ERROR);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
        }

        /// <summary>
        /// Returns an array of human-resources entries; the enum type is sent as its lower-cased
        /// string form.
        /// </summary>
        public FinancialDataResponse GetCompanyHumanResourcesData(string companyID, CompanyHumanResourcesType type)
        {
            string responseString = null;

            try
            {
                FinancialStatementHttpDataRequest httpRequest = new FinancialStatementHttpDataRequest();
                httpRequest.MethodName = financialStatementsHttpRequests.GetCompanyHumanResourcesData;
                httpRequest.SuccessResultType = DataRequestSuccessResultType.IS_ARRAY_RESPONSE;
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(-2063618334 ^ -2065626556), (object)companyID);
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(-1547446362 ^ -1547447852), ConversionUtils.ToString(type).ToLower());

                responseString = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
                }

                // The array check above guarantees a top-level array, so a failure here can only
                // come from item contents.
                return new FinancialDataResponse(true, JsonConvert.DeserializeObject<CompanyHumanResourcesInfoResponse[]>(responseString), CompanyFinancialDataErrorCode.NO_ERROR);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
        }

        /// <summary>
        /// Passes any non-empty JSON but deserializes into a single object, so an array body passes
        /// the check and then throws into the catch.
        /// </summary>
        public FinancialDataResponse GetHumanResourcePositions(string identifier)
        {
            string responseString = null;

            try
            {
                FinancialStatementHttpDataRequest httpRequest = new FinancialStatementHttpDataRequest();
                httpRequest.MethodName = financialStatementsHttpRequests.GetHumanResourcePositions;
                httpRequest.SuccessResultType = DataRequestSuccessResultType.STRING_RESPONSE;
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388367596), identifier);

                responseString = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
                }

                return new FinancialDataResponse(true, JsonConvert.DeserializeObject<CompanyHumanResourcesPositionsInfoResponse>(responseString), CompanyFinancialDataErrorCode.NO_ERROR);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
        }

        /// <summary>
        /// Sends only the company identifier; any non-empty JSON passes the check, and the body
        /// must deserialize into a list of corporate actions.
        /// </summary>
        public FinancialDataResponse GetCompanyCorporateActions(string comapnyID)
        {
            string responseString = null;

            try
            {
                FinancialStatementHttpDataRequest httpRequest = new FinancialStatementHttpDataRequest();
                httpRequest.MethodName = financialStatementsHttpRequests.GetCompanyCorporateActions;
                httpRequest.SuccessResultType = DataRequestSuccessResultType.STRING_RESPONSE;
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 302141414), comapnyID);

                responseString = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
                }

                return new FinancialDataResponse(true, JsonConvert.DeserializeObject<List<CompanyCorporateActionInfoResponse>>(responseString), CompanyFinancialDataErrorCode.NO_ERROR);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
        }

        /// <summary>
        /// Takes a market abbreviation and a year and returns a market-wide view rather than one
        /// company's data.
        /// </summary>
        public FinancialDataResponse GetMarketAvailableFinancialReports(string marketAbrv, int year)
        {
            string responseString = null;

            try
            {
                FinancialStatementHttpDataRequest httpRequest = new FinancialStatementHttpDataRequest();
                httpRequest.MethodName = financialStatementsHttpRequests.GetMarketAvailableReports;
                httpRequest.SuccessResultType = DataRequestSuccessResultType.STRING_RESPONSE;
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(886195031 ^ 885829607), (object)marketAbrv);
                httpRequest.Parameters.Add(bv.ajj.tE1kD1vbB(784771252 ^ 786170090), (object)ConversionUtils.ToString(year));

                responseString = httpRequest.Perform();

                if (!httpRequest.IsSuccess)
                {
                    return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
                }

                // The body is read as a two-level map, an outer key to an inner key to a report
                // info, and then wrapped in MarketFinancialReportsInfo; an exception from that
                // constructor is also caught below.
                return new FinancialDataResponse(true, new MarketFinancialReportsInfo(JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, CompanyFinancialReportsInfoReponse>>>(responseString)), CompanyFinancialDataErrorCode.NO_ERROR);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new FinancialDataResponse(false, null, CompanyFinancialDataErrorCode.FETCHING_COMAPNY_FINANCIAL_DATA_ERROR);
        }
    }
}
