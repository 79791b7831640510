/*
 * Sends back-testing requests to a server and turns the JSON replies into LoaderResponse values
 * for the caller. Each public method builds a fresh HttpRequestWrapper and points it at one
 * handler on BackTestingHttpRequests. It fills the wrapper's Parameters with the authorization
 * token from AuthorizationSessionService and the values for that call, then calls Perform and only
 * afterwards reads IsSuccess and IsSessionExpired. Successful bodies go to BackTestingParser to
 * become typed lists or objects. Depending on the method, a failure comes back as a LoaderResponse
 * marked unsuccessful, or as null when no body arrived or an exception was logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using TickerChartLive.Services;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.BackTesting;
using Common.ServerLogger;
using Common;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Loaders.BackTesting
{
    /// <summary>
    /// The parser and the request source are made once in the constructor and shared by every call.
    /// The success and session flags and the parameters live in a new HttpRequestWrapper per call,
    /// so one call's outcome never carries over into the next.
    /// </summary>
    public class BackTestingLoader
    {
        #region Variables

        /// <summary>
        /// Turns the JToken bodies returned by Perform into the result types; every use below sits
        /// inside a branch where IsSuccess is already true.
        /// </summary>
        private BackTestingParser parser;

        /// <summary>
        /// Supplies the handlers that each call assigns to HttpRequestWrapper.HttpRequest; the
        /// wrapper passes each handler its Parameters dictionary and expects a JToken back.
        /// </summary>
        private BackTestingHttpRequests backTestingHttpRequests;

        #endregion

        #region Constructors

		/// <summary>
		/// Both collaborators are created here, so the methods below use them without null checks.
		/// </summary>
		public BackTestingLoader()
        {
            parser = new BackTestingParser();
            backTestingHttpRequests = new BackTestingHttpRequests();
        }

        #endregion





        #region General Functions Handles

        /// <summary>
        /// Asks the server for strategy results on one symbol from frmDate with the given capital
        /// and commission, and returns them sorted. The amounts arrive as strings and are forwarded
        /// unchanged, so their formatting is left to the caller and the server.
        /// </summary>
        public LoaderResponse<List<cls_BackTestingValues_Info>> StrategiesSearchBySymbol(string interval, DateTime frmDate, string initialCapital, string commission, string symbol)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.StrategiesSearchBySymbolHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                // IsVerifyAuthentication is set just above, so Perform will not send the request
                // when this token is absent or empty; in that case it runs the session-expired
                // handling and returns null.
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("user_id", cls_StrategyBackTesting_Operation.Instance.UserID);
                httpRequestWrapper.Parameters.Add("symbol", symbol);
                httpRequestWrapper.Parameters.Add("interval", interval);
                // The pattern puts a fixed time after the date instead of frmDate's own time.
                // GetStrategyHistoricalData and the other calls that add frmDate as a DateTime
                // leave its conversion to the handler.
                httpRequestWrapper.Parameters.Add("from_date", ConversionUtils.ToString(frmDate, "yyyy-MM-dd 16:00:00"));
                httpRequestWrapper.Parameters.Add("initial_capital", initialCapital);
                httpRequestWrapper.Parameters.Add("commission", commission);

                // Errors thrown by the handler are logged inside Perform and show up here as a
                // null body with both flags false.
                var data = httpRequestWrapper.Perform();

                // This check comes before the null test because Perform also returns null after a
                // server-reported expiry; checking first lets that case be reported as
                // isExpiredSession instead of a bare null. A missing token also gives null but
                // leaves IsSessionExpired false.
                if (httpRequestWrapper.IsSessionExpired)
                    return new LoaderResponse<List<cls_BackTestingValues_Info>>(isSuccess: false, isExpiredSession: true, result: null);

                // A null body here means the token was missing, no handler was set or the handler
                // failed. ValidateResponse gets the null, and the caller receives null rather than
                // a LoaderResponse, so callers must test for null before reading any flags.
                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }
          
                // IsSuccess is true only when the body's status field matches the success value,
                // ignoring case; any other status falls to the else branch.
                if (httpRequestWrapper.IsSuccess)
                {
					var objectList = parser.ParseJsonDataToListOfStrategiesInfo(data);
					// Sorts in place by calling CompareTo on one element with the other element's
					// StrategyToMarketPerformance value, so the order is whatever that CompareTo
					// defines. List.Sort is not stable, so equal entries may swap. A null list
					// from the parser throws here and ends in the null return below.
					objectList.Sort(delegate (cls_BackTestingValues_Info p1, cls_BackTestingValues_Info p2) { return p1.CompareTo(p2.StrategyToMarketPerformance); });	

                    return new LoaderResponse<List<cls_BackTestingValues_Info>>(isSuccess: true, isExpiredSession: false, result: objectList);
                }
                else
                {
                    // IsSessionExpired is always false at this point, because an expired session
                    // already returned above and Perform leaves the flag false for any non-null
                    // body, so this is a plain failure.
                    return new LoaderResponse<List<cls_BackTestingValues_Info>>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: null);
                }
            }
            catch (Exception ex)
            {
                // Any exception from building parameters, parsing or sorting is logged here, and
                // the method then falls through to return null.
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Requests summary performance of one strategy over an explicit list of trading dates in
        /// one market. Unlike the searches, it takes no start date and does not sort the parsed
        /// result.
        /// </summary>
        public LoaderResponse<List<cls_BackTestingValues_Info_Result>> GetStrategySummary(string strategyId, string interval, List<string> strDates, string initialCapital, string commission, string marketAbrv)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.GetStrategySummaryHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("user_id", cls_StrategyBackTesting_Operation.Instance.UserID);
                httpRequestWrapper.Parameters.Add("interval", interval);
                httpRequestWrapper.Parameters.Add("strategy_id", strategyId);
                httpRequestWrapper.Parameters.Add("market_abbriviation", marketAbrv);
                // The whole list object goes into the dictionary; the handler decides how a
                // List<string> is encoded, and an empty list is passed as it is.
                httpRequestWrapper.Parameters.Add("trading_dates", strDates);
                httpRequestWrapper.Parameters.Add("initial_capital", initialCapital);
                httpRequestWrapper.Parameters.Add("commission", commission);

                var data = httpRequestWrapper.Perform();

                if (httpRequestWrapper.IsSessionExpired)
                    return new LoaderResponse<List<cls_BackTestingValues_Info_Result>>(isSuccess: false, isExpiredSession: true, result: null);

                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }

                if (httpRequestWrapper.IsSuccess)
                {
                   // The parser receives the whole body, not its data member; GetAllStrategies, by
                   // contrast, passes data["data"].
                   var objectList = parser.ParseJsonDataStrategyPerformance(data);
                   return new LoaderResponse<List<cls_BackTestingValues_Info_Result>>(isSuccess: true, isExpiredSession: false, result: objectList);
                }
                else
                {
                    return new LoaderResponse<List<cls_BackTestingValues_Info_Result>>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Follows the same flow as StrategiesSearchBySymbol but covers a market and a watchlist
        /// string instead of one symbol; the results go through the same parser and the same sort.
        /// </summary>
        public LoaderResponse<List<cls_BackTestingValues_Info>> StrategiesSearchByMarket(string interval, DateTime frmDate, string initialCapital, string commission, string strWatchlistSymbols, string marketAbrv)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.StrategiesSearchByMarketHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("user_id", cls_StrategyBackTesting_Operation.Instance.UserID);
                httpRequestWrapper.Parameters.Add("interval", interval);
                httpRequestWrapper.Parameters.Add("from_date", ConversionUtils.ToString(frmDate, "yyyy-MM-dd 16:00:00"));
                httpRequestWrapper.Parameters.Add("initial_capital", initialCapital);
                httpRequestWrapper.Parameters.Add("commission", commission);

                // The watchlist is sent as one string, so any separator between symbols must
                // already be inside strWatchlistSymbols.
                httpRequestWrapper.Parameters.Add("watchlist_symbols", strWatchlistSymbols);
                httpRequestWrapper.Parameters.Add("market_abbriviation", marketAbrv);

                var data = httpRequestWrapper.Perform();

                if (httpRequestWrapper.IsSessionExpired)
                    return new LoaderResponse<List<cls_BackTestingValues_Info>>(isSuccess: false, isExpiredSession: true, result: null);

                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }

                if (httpRequestWrapper.IsSuccess)
                {
					var objectList = parser.ParseJsonDataToListOfStrategiesInfo(data);
					objectList.Sort(delegate (cls_BackTestingValues_Info p1, cls_BackTestingValues_Info p2) { return p1.CompareTo(p2.StrategyToMarketPerformance); });	

                    return new LoaderResponse<List<cls_BackTestingValues_Info>>(isSuccess: true, isExpiredSession: false, result: objectList);
                }
                else
                {
                    return new LoaderResponse<List<cls_BackTestingValues_Info>>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Fetches the historical data of one strategy over a market and watchlist; the parsed list
        /// is returned unsorted.
        /// </summary>
        public LoaderResponse<List<cls_StrategyHistoricalData_Info>> GetStrategyHistoricalData(string interval, DateTime frmDate, string initialCapital, string commission, string strategyId, string strWatchlistSymbols, string marketAbrv)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.GetStrategyHistoricalDataHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("user_id", cls_StrategyBackTesting_Operation.Instance.UserID);
                httpRequestWrapper.Parameters.Add("interval", interval);
                httpRequestWrapper.Parameters.Add("strategy_id", strategyId);
                // Here frmDate is added as a DateTime object, not as formatted text as in the
                // search methods, so the handler decides its form.
                httpRequestWrapper.Parameters.Add("from_date", frmDate);
                httpRequestWrapper.Parameters.Add("initial_capital", initialCapital);
                httpRequestWrapper.Parameters.Add("commission", commission);
                httpRequestWrapper.Parameters.Add("watchlist_symbols", strWatchlistSymbols);
                httpRequestWrapper.Parameters.Add("market_abbriviation", marketAbrv);

                var data = httpRequestWrapper.Perform();

                if (httpRequestWrapper.IsSessionExpired)
                    return new LoaderResponse<List<cls_StrategyHistoricalData_Info>>(isSuccess: false, isExpiredSession: true, result: null);

                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }

                if (httpRequestWrapper.IsSuccess)
                {
                    var lstStrategyPerformanceInfo = parser.ParseStrategyHistoricalData(data);

                    return new LoaderResponse<List<cls_StrategyHistoricalData_Info>>(isSuccess: true, isExpiredSession: false, result: lstStrategyPerformanceInfo);
                }
                else
                {
                    return new LoaderResponse<List<cls_StrategyHistoricalData_Info>>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Loads the actions one strategy produced on one symbol from frmDate, parsed into
        /// cls_StrategyAction_Info entries in the order the parser gives them.
        /// </summary>
        public LoaderResponse<List<cls_StrategyAction_Info>> GetCompanyStrategyActionsByStrategy(string interval, DateTime frmDate, string initialCapital, string commission, string symbol, string strategyId)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.GetCompanyStrategyActionsByStrategyHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("user_id", cls_StrategyBackTesting_Operation.Instance.UserID);
                httpRequestWrapper.Parameters.Add("strategy_id", strategyId);
                httpRequestWrapper.Parameters.Add("interval", interval);
                httpRequestWrapper.Parameters.Add("symbol", symbol);
                httpRequestWrapper.Parameters.Add("from_date", frmDate);
                httpRequestWrapper.Parameters.Add("initial_capital", initialCapital);
                httpRequestWrapper.Parameters.Add("commission", commission);

                var data = httpRequestWrapper.Perform();

                if (httpRequestWrapper.IsSessionExpired)
                    return new LoaderResponse<List<cls_StrategyAction_Info>>(isSuccess: false, isExpiredSession: true, result: null);

                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }

                if (httpRequestWrapper.IsSuccess)
                {
                    var objectList = parser.ParseJsonDataToListOfActionsInfo(data);

                    return new LoaderResponse<List<cls_StrategyAction_Info>>(isSuccess: true, isExpiredSession: false, result: objectList);
                }
                else
                {
                    return new LoaderResponse<List<cls_StrategyAction_Info>>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Returns per-company results of one strategy across a market and watchlist. It uses the
        /// same parser as the searches but leaves the list unsorted.
        /// </summary>
        public LoaderResponse<List<cls_BackTestingValues_Info>> GetCompaniesStrategyDetails(string interval, DateTime frmDate, string initialCapital, string commission, string strategyId, string strWatchlistSymbols, string marketAbrv)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.GetCompaniesStrategyDetailsHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("user_id", cls_StrategyBackTesting_Operation.Instance.UserID);
                httpRequestWrapper.Parameters.Add("interval", interval);
                httpRequestWrapper.Parameters.Add("strategy_id", strategyId);
                httpRequestWrapper.Parameters.Add("from_date", frmDate);
                httpRequestWrapper.Parameters.Add("initial_capital", initialCapital);
                httpRequestWrapper.Parameters.Add("commission", commission);
                httpRequestWrapper.Parameters.Add("watchlist_symbols", strWatchlistSymbols);
                httpRequestWrapper.Parameters.Add("market_abbriviation", marketAbrv);

                var data = httpRequestWrapper.Perform();

                if (httpRequestWrapper.IsSessionExpired)
                    return new LoaderResponse<List<cls_BackTestingValues_Info>>(isSuccess: false, isExpiredSession: true, result: null);

                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }

                if (httpRequestWrapper.IsSuccess)
                {
                    var objectList = parser.ParseJsonDataToListOfStrategiesInfo(data);

                    return new LoaderResponse<List<cls_BackTestingValues_Info>>(isSuccess: true, isExpiredSession: false, result: objectList);
                }
                else
                {
                    return new LoaderResponse<List<cls_BackTestingValues_Info>>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Fetches the user's strategies and passes the body's data member, together with the
        /// caller's dictionary, to ParseAllStrategiesResponse; anything the parser does with that
        /// dictionary happens on the caller's own instance.
        /// </summary>
        public LoaderResponse<GetAllStrategiesResponseInfo> GetAllStrategies(Dictionary<string, cls_SecuredTradingStrategyInfo> dicSecuredTradingStrategiesTracking)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.GetAllStrategiesHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("user_id", cls_StrategyBackTesting_Operation.Instance.UserID);

                // No IsSessionExpired check comes before the null test here. A server-reported
                // expiry, for which Perform returns null, therefore reaches the caller as a null
                // return rather than as an expired-session response.
                var data = httpRequestWrapper.Perform();

                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }

                if (httpRequestWrapper.IsSuccess)
                {
                    // The body is known to be non-null here, because IsSuccess requires one. For
                    // an object body without a data member, the Newtonsoft indexer yields null and
                    // the parser receives null.
                    var result = parser.ParseAllStrategiesResponse(data["data"], dicSecuredTradingStrategiesTracking);

                    return new LoaderResponse<GetAllStrategiesResponseInfo>(isSuccess: true, isExpiredSession: false, result: result);
                }
                else
                {
                    return new LoaderResponse<GetAllStrategiesResponseInfo>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Asks the server to load the user's back-testing strategies and reports only whether that
        /// succeeded. The reply body is discarded, and the success flag also serves as the bool
        /// result.
        /// </summary>
        public LoaderResponse<bool> LoadBackTestingUserStrategies()
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.LoadBackTestingUserStrategiesHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("user_id", cls_StrategyBackTesting_Operation.Instance.UserID);

                httpRequestWrapper.Perform();

                // A null body leaves IsSuccess false, so a missing token or a failed request gives
                // a non-null response with result false. Null comes back only after an exception.
                return new LoaderResponse<bool>(isSuccess: httpRequestWrapper.IsSuccess, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: httpRequestWrapper.IsSuccess);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Looks up the back-testing user ID by sending the logged-in user name instead of user_id,
        /// and returns the body's data member as a string. Apart from DeleteStrategy, it is the
        /// only call here that still returns a LoaderResponse after an exception.
        /// </summary>
        public LoaderResponse<string> StrategyBackTestingUserID()
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.StrategyBackTestingUserIDHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("username", ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName);

                var data = httpRequestWrapper.Perform();

                // The order of the conditions matters. IsSuccess is true only for a non-null body,
                // so data.Any() runs only when data exists. Any() is false for a token with no
                // children, and a missing data member reads as null.
                if (httpRequestWrapper.IsSuccess && data.Any() && data["data"] != null)
                {
                    var result = ConversionUtils.ToString(data["data"]);

                    return new LoaderResponse<string>(isSuccess: true, isExpiredSession: false, result: result);
                }
                else
                {
                    return new LoaderResponse<string>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            // Reached only after an exception. It returns a failed response rather than null, with
            // isExpiredSession false whatever the session state.
            return new LoaderResponse<string>(isSuccess: false, isExpiredSession: false, result: null);
        }

        /// <summary>
        /// Deletes one strategy by ID, sending only the token and the strategy ID with no user_id.
        /// Every path returns a LoaderResponse, so callers never get null.
        /// </summary>
        public LoaderResponse<bool> DeleteStrategy(string strategyId)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.DeleteStrategyHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("strategy_id", strategyId);

                var data = httpRequestWrapper.Perform();

                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    // Unlike the other null-body branches, this one returns a failed response with
                    // result false. isExpiredSession comes from the wrapper: it is true for a
                    // server-reported expiry and false for a missing token.
                    return new LoaderResponse<bool>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: false);
                }
                // For a non-null body, isSuccess and result both mirror IsSuccess, so a reply with
                // a failing status gives false for both.
                return new LoaderResponse<bool>(isSuccess: httpRequestWrapper.IsSuccess, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: httpRequestWrapper.IsSuccess);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return new LoaderResponse<bool>(isSuccess: false, isExpiredSession: false, result: false);
        }

        /// <summary>
        /// Sends an edited strategy with its text fields encrypted and its stops turned into string
        /// dictionaries. It returns the ID string from the reply's data member, which can be null
        /// even on success.
        /// </summary>
        public LoaderResponse<string> UpdateStrategy(cls_NewStrategy_StrategyBackTesting strategyInfo)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.UpdateStrategyHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("strategy_id", strategyInfo.id);
                // Sends "1" only when active equals true; any other value sends "0".
                httpRequestWrapper.Parameters.Add("active", strategyInfo.active == true ? "1" : "0");
                // Title, both equations and both descriptions each go through
                // clsBackTestingCryptographyUtils.Encrypt before sending; interval, run_on_open
                // and the stops are sent unencrypted.
                httpRequestWrapper.Parameters.Add("title", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.title));
                httpRequestWrapper.Parameters.Add("interval", strategyInfo.data_interval);
                httpRequestWrapper.Parameters.Add("in_equation", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.in_equation));
                httpRequestWrapper.Parameters.Add("in_equation_des", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.in_equation_description));
                httpRequestWrapper.Parameters.Add("out_equation", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.out_equation));
                httpRequestWrapper.Parameters.Add("out_equation_des", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.out_equation_description));
                httpRequestWrapper.Parameters.Add("run_on_open", strategyInfo.run_on_open);
            
                // Each stop becomes a two-entry dictionary holding stop_type converted to a string
                // and stop_value as it is. A null stops list throws in the loop and ends in the
                // null return through the catch; an empty list is sent as an empty list.
                var stopsDictionaryList = new List<Dictionary<string, string>>();

                for (int i = 0; i < strategyInfo.stops.Count; i++)
                {
                    var stopObjDictionary = new Dictionary<string, string>();

                    stopObjDictionary.Add("stop_type", ConversionUtils.ToString(strategyInfo.stops[i].stop_type));
                    stopObjDictionary.Add("stop_value", strategyInfo.stops[i].stop_value);

                    stopsDictionaryList.Add(stopObjDictionary);
                }

                httpRequestWrapper.Parameters.Add("stops", stopsDictionaryList);

                var data = httpRequestWrapper.Perform();

                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }

                if (httpRequestWrapper.IsSuccess)
                {
                    // strategy_id stays null when the reply has no data member, so a successful
                    // update can still return a null result.
                    string strategy_id = null;
                    if (data["data"] != null)
                    {
                        strategy_id = ConversionUtils.ToString(data["data"]);
                    }

                    // In this branch isSuccess is always true, because the branch is entered only
                    // when IsSuccess holds.
                    return new LoaderResponse<string>(isSuccess: httpRequestWrapper.IsSuccess, isExpiredSession: false, result: strategy_id);
                }
                    
                else
                {
                    return new LoaderResponse<string>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Builds exactly the same parameters as UpdateStrategy, including strategy_id from
        /// strategyInfo.id, but sends them through the add handler. The result is the reply's data
        /// member as a string, or null if the reply has none.
        /// </summary>
        public LoaderResponse<string> AddNewStrategy(cls_NewStrategy_StrategyBackTesting strategyInfo)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.AddNewStrategyHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("strategy_id", strategyInfo.id);
                httpRequestWrapper.Parameters.Add("active", strategyInfo.active == true ? "1" : "0");
                httpRequestWrapper.Parameters.Add("title", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.title));
                httpRequestWrapper.Parameters.Add("interval", strategyInfo.data_interval);
                httpRequestWrapper.Parameters.Add("in_equation", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.in_equation));
                httpRequestWrapper.Parameters.Add("in_equation_des", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.in_equation_description));
                httpRequestWrapper.Parameters.Add("out_equation", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.out_equation));
                httpRequestWrapper.Parameters.Add("out_equation_des", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.out_equation_description));
                httpRequestWrapper.Parameters.Add("run_on_open", strategyInfo.run_on_open);
                
                var stopsDictionaryList = new List<Dictionary<string, string>>();

                for (int i = 0; i < strategyInfo.stops.Count; i++)
                {
                    var stopObjDictionary = new Dictionary<string, string>();

                    stopObjDictionary.Add("stop_type", ConversionUtils.ToString(strategyInfo.stops[i].stop_type));
                    stopObjDictionary.Add("stop_value", strategyInfo.stops[i].stop_value);

                    stopsDictionaryList.Add(stopObjDictionary);
                }

                httpRequestWrapper.Parameters.Add("stops", stopsDictionaryList);

                var response = httpRequestWrapper.Perform();

                // Handled as in UpdateStrategy: a null body, including one caused by a
                // server-reported expiry, returns null, so no expired-session flag reaches the
                // caller.
                if (response == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }
                    
                if (httpRequestWrapper.IsSuccess)
                {
                    string strategy_id = null;
                    if (response["data"] != null)
                    {
                        strategy_id = ConversionUtils.ToString(response["data"]);
                    }
                  
                    return new LoaderResponse<string>(isSuccess: httpRequestWrapper.IsSuccess, isExpiredSession: false, result: strategy_id);
                }
                    
                else
                {
                    return new LoaderResponse<string>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: null);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Polls the server for the user's strategy run progress and returns it as an int,
        /// converted from the data member's string form.
        /// </summary>
        public LoaderResponse<int> GetStrategyRunningProgress()
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.GetStrategyRunningProgressHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("user_id",cls_StrategyBackTesting_Operation.Instance.UserID);

                var data = httpRequestWrapper.Perform();

                // IsSuccess implies a non-null body, so data can be indexed here without a null
                // check.
                if (httpRequestWrapper.IsSuccess)
                {
                    var progress = ConversionUtils.ToInt(ConversionUtils.ToString(data["data"]));

                    return new LoaderResponse<int>(isSuccess: true, isExpiredSession: false, result: progress);
                }
                else
                {
                    // A failure puts -1 in the result as well as setting isSuccess false; null is
                    // returned only after an exception.
                    return new LoaderResponse<int>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: -1);;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Sends the same strategy fields as UpdateStrategy plus a secured flag, and reports only
        /// success as a bool; the reply body is not parsed.
        /// </summary>
        public LoaderResponse<bool> FollowStrategy(cls_NewStrategy_StrategyBackTesting strategyInfo)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.FollowStrategyHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("strategy_id", strategyInfo.id);
                httpRequestWrapper.Parameters.Add("active", strategyInfo.active == true ? "1" : "0");
                httpRequestWrapper.Parameters.Add("title", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.title));
                httpRequestWrapper.Parameters.Add("interval", strategyInfo.data_interval);
                httpRequestWrapper.Parameters.Add("in_equation", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.in_equation));
                httpRequestWrapper.Parameters.Add("in_equation_des", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.in_equation_description));
                httpRequestWrapper.Parameters.Add("out_equation", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.out_equation));
                httpRequestWrapper.Parameters.Add("out_equation_des", clsBackTestingCryptographyUtils.Encrypt(strategyInfo.out_equation_description));
                httpRequestWrapper.Parameters.Add("run_on_open", strategyInfo.run_on_open);
                // secured follows the same rule as active: "1" only for true, "0" otherwise.
                httpRequestWrapper.Parameters.Add("secured", strategyInfo.secured == true ? "1" : "0");

                var stopsDictionaryList = new List<Dictionary<string, string>>();

                for (int i = 0; i < strategyInfo.stops.Count; i++)
                {
                    var stopObjDictionary = new Dictionary<string, string>();

                    stopObjDictionary.Add("stop_type", ConversionUtils.ToString(strategyInfo.stops[i].stop_type));
                    stopObjDictionary.Add("stop_value", strategyInfo.stops[i].stop_value);

                    stopsDictionaryList.Add(stopObjDictionary);
                }

                httpRequestWrapper.Parameters.Add("stops", stopsDictionaryList);

                var data = httpRequestWrapper.Perform();

                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }
                    
                // Perform returns null whenever a failed reply reports an expired session, so
                // IsSessionExpired is always false once the body is non-null. The expired flag
                // passed here is therefore false, and isSuccess and result both mirror IsSuccess.
                return new LoaderResponse<bool>(isSuccess: httpRequestWrapper.IsSuccess, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: httpRequestWrapper.IsSuccess);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Stops following one strategy, sending only the token and the strategy ID. A null body
        /// returns null here, where DeleteStrategy returns a failed response instead.
        /// </summary>
        public LoaderResponse<bool> UnFollowStrategy(string strategyId)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.UnFollowStrategyHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("strategy_id", strategyId);

                var data = httpRequestWrapper.Perform();

                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }
                return new LoaderResponse<bool>(isSuccess: httpRequestWrapper.IsSuccess, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: httpRequestWrapper.IsSuccess);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        /// <summary>
        /// Fetches the watch events for the given strategy IDs and parses the whole body into
        /// clsStrategyWatchRecordInfo records.
        /// </summary>
        public LoaderResponse<List<clsStrategyWatchRecordInfo>> GetAllStrategiesWatchEvents(List<string> watchedStrategiesIDs)
        {
            try
            {
                var httpRequestWrapper = new HttpRequestWrapper { HttpRequest = backTestingHttpRequests.GetAllStrategiesWatchEventsHttpRequest };

                httpRequestWrapper.IsVerifyAuthentication = true;
                httpRequestWrapper.Parameters.Add("authorizationToken", AuthorizationSessionService.Instance.AuthorizationToken);
                httpRequestWrapper.Parameters.Add("user_id", cls_StrategyBackTesting_Operation.Instance.UserID);
                // The ID list goes into the dictionary as a single object, and the handler decides
                // how it is encoded.
                httpRequestWrapper.Parameters.Add("watched_strategies", watchedStrategiesIDs);

                var data = httpRequestWrapper.Perform();

                if (data == null)
                {
                    cls_StrategyBackTesting_Operation.ValidateResponse(null);
                    return null;
                }

                if (httpRequestWrapper.IsSuccess)
                {
                    return new LoaderResponse<List<clsStrategyWatchRecordInfo>>(isSuccess: true, isExpiredSession: false, result: parser.ParseGetAllStrategiesWatchEventsResponse(data));
                }
                // Reached when the body is non-null but its status is not success; under Perform's
                // rules isExpiredSession is always false here.
                return new LoaderResponse<List<clsStrategyWatchRecordInfo>>(isSuccess: false, isExpiredSession: httpRequestWrapper.IsSessionExpired, result: null);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }

            return null;
        }

        #endregion

        #region Http Request Wrapper

        /// <summary>
        /// Runs one request handler and records whether the reply counts as a success or as an
        /// expired session. Each instance serves one call: Parameters is filled first, then Perform
        /// sets IsSuccess and IsSessionExpired, which stay false until then.
        /// </summary>
        private class HttpRequestWrapper
        {
            /// <summary>
            /// Handlers receive the whole parameter dictionary, so key names such as
            /// authorizationToken and user_id form the contract between the loader methods and
            /// BackTestingHttpRequests.
            /// </summary>
            public delegate JToken HttpRequestHandler(Dictionary<string, object> args);

            /// <summary>
            /// Set only in Perform's finally block, from the body held in data at that moment.
            /// </summary>
            public bool IsSuccess { get; private set; }

            /// <summary>
            /// True only when the body is not successful and its session field matches the expired
            /// value. Perform returns null in exactly that case, so a true flag always comes with a
            /// null return.
            /// </summary>
            public bool IsSessionExpired { get; private set; }

            /// <summary>
            /// When set, Perform does not call the handler unless Parameters holds a non-empty
            /// authorizationToken string.
            /// </summary>
            public bool IsVerifyAuthentication { get; set; }

            public HttpRequestHandler HttpRequest { get; set; }

            /// <summary>
            /// Values are typed as object, so strings, DateTime values, lists and nested
            /// dictionaries can all be passed; the handler decides how each one is sent.
            /// </summary>
            public Dictionary<string, object> Parameters { get; set; }

            public HttpRequestWrapper()
            {
                Parameters = new Dictionary<string, object>();
            }

            /// <summary>
            /// Returns the reply body, or null when no handler was set, the token check failed, a
            /// failed reply reported an expired session, or anything in the try threw.
            /// </summary>
            public JToken Perform()
            {
                JToken data = null;

                try
                {
                    if (HttpRequest != null)
                    {
                        if (IsVerifyAuthentication)
                        {
                            // The cast expects the token to be stored as a string. A value of
                            // another type throws InvalidCastException, which the catch below
                            // logs, leaving data null.
                            if (!Parameters.ContainsKey("authorizationToken") || string.IsNullOrEmpty((string)Parameters["authorizationToken"]))
                            {
                                // This exit leaves data null, so the finally block sets
                                // IsSessionExpired false even though the expiry handling has
                                // already run; the caller sees only a null body.
                                OnSessionExpired();
                                return null;
                            }
                        }

                        data = HttpRequest(Parameters);

                        // An expiry counts only when the status is not success, so a successful
                        // reply that also carries the expired value is returned normally. For a
                        // body that is not a JSON object, the name indexer throws here, and the
                        // catch turns it into null.
                        if (!CheckIsSuccess(data) && CheckIsSessionExpired(data))
                        {
                            OnSessionExpired();
                            // The finally block still runs after this return and reads data, which
                            // still holds the reply. IsSessionExpired therefore ends up true while
                            // the caller gets null.
                            return null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                    // Clearing data makes the finally block set both flags false, so a handler
                    // that threw looks like an empty reply rather than an expiry.
                    data = null;
                }
                finally
                {
                    // Runs on every exit, including the early returns inside the try, so the flags
                    // always match the final value of data.
                    IsSuccess = CheckIsSuccess(data);
                    IsSessionExpired = !IsSuccess && CheckIsSessionExpired(data);
                }

                return data;
            }

            /// <summary>
            /// The status text is compared with the invariant culture ignoring case, so a value
            /// that differs only in letter case still counts as success; a null body counts as
            /// failure.
            /// </summary>
            protected bool CheckIsSuccess(JToken data)
            {
                if (data != null)
                {
                    return string.Equals(ConversionUtils.ToString(data["STATUS_FIELD"]), "SUCCESS_VALUE", StringComparison.InvariantCultureIgnoreCase);
                }

                return false;
            }

            /// <summary>
            /// Checks that the session field exists before converting it, returning false for a
            /// null body or a missing field; the match ignores case as in CheckIsSuccess.
            /// </summary>
            private bool CheckIsSessionExpired(JToken data)
            {
                if (data != null && data["SESSION_FIELD"] != null)
                {
                    return string.Equals(ConversionUtils.ToString(data["SESSION_FIELD"]), "SESSION_EXPIRED_VALUE", StringComparison.InvariantCultureIgnoreCase);
                }

                return false;
            }

            /// <summary>
            /// The expiry handling runs directly on the thread that called Perform and finishes
            /// before Perform returns null, so its effects are in place before the loader method
            /// looks at the result.
            /// </summary>
            private void OnSessionExpired()
            {
                AuthorizationSessionService.Instance.HandleSessionExpiredOnThisThread();
            }
        }

        #endregion
    }
}
