/*
 * Wraps each call to the trading back end in a static method that builds an HttpDataRequest, sets
 * its address and parameters, and returns the response string from Send. Most request methods
 * first return null when ApplicationStateService reports no internet connection. Every request
 * method catches only UriFormatException, logs its message through ServerLogger and returns null,
 * so any other exception reaches the caller. Endpoint addresses are built by appending a path to
 * SeldaBexBaseUrl, so the static URL fields must be set before the first call. Request bodies,
 * where set, come from ConvertPostDataToString, while the other values travel in request.Params.
 */
#region USING_DIRECTIVES

using System;
using System.Collections.Generic;

using Common;
using Common.ServerLogger;

using TickerChartLive.Loaders.Http;
using TickerChartLive_Properties;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizationSession;

#endregion

namespace TickerChartLive.Loaders.Trading.SeldaBex
{
    /// <summary>
    /// Holds no instance state: every member is static, so callers use the class name directly and
    /// all of them share the same URL fields.
    /// </summary>
    public class SeldaBexDataLoader
    {

        #region VARIABLES

        /// <summary>
        /// These must be set before any call. The endpoint paths are added to SeldaBexBaseUrl, so
        /// it should have no trailing slash.
        /// </summary>
        public static string SeldaBexBaseUrl;
        /// <summary>
        /// LogActiveLogin uses this as a complete address rather than a path, and sends nothing
        /// when it is null or empty.
        /// </summary>
        public static string SeldaBexConnectionLoggingUrl;
        /// <summary>
        /// GetCalsaNorLoginInfoUsingCybenixAccount uses this as a complete address, as is, with no
        /// check for null or empty.
        /// </summary>
        public static string SeldaBexCalsaNorUserRequestUrl;
        public static string SeldaBexInfoUrl;

        #endregion


        #region FUNCTIONS

		/// <summary>
		/// Sends a form body to /login. The password is the first parameter but is sent second in
		/// the body, so callers must pass the two values in this order.
		/// </summary>
		public static string Login(string seldaBexPassword, string seldaBexUserName)
		{
            // Checked before any request is built, so an offline client gets null without a
            // network attempt.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.RequestMethod = RequestMethod.POST;
                request.ContentType = RequestContentType.FORM;
                request.IgnoreExtraFields = true;
                request.BaseURL = string.Format("{0}/login", SeldaBexBaseUrl);

                Dictionary<string, string> dicParams = new Dictionary<string, string>();
                dicParams.Add("username", seldaBexUserName);
                dicParams.Add("password", seldaBexPassword);
                // For user a and password b the body is username=a&password=b. Values are escaped,
                // so a password containing & is sent as %26 and cannot split the body into extra
                // fields.
                request.PostData = ConvertPostDataToString(dicParams);

                return request.Send();
            }
            catch (UriFormatException e)
            {
                // A malformed address is logged and gives null, the same result as being offline,
                // so callers cannot tell these two cases apart from the return value.
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Sends lang=ar when GlobalFlags.IsArabic is set and lang=en otherwise. The flag is read
        /// at call time, so the server only learns of a later language change if this is called
        /// again.
        /// </summary>
        public static string SetLanguage()
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.RequestMethod = RequestMethod.POST;
                request.ContentType = RequestContentType.FORM;
                request.IgnoreExtraFields = true;
                request.BaseURL = string.Format("{0}/set-language", SeldaBexBaseUrl);

                Dictionary<string, string> dicParams = new Dictionary<string, string>();
                dicParams.Add("lang", GlobalFlags.IsArabic ? "ar" : "en");
                request.PostData = ConvertPostDataToString(dicParams);

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Sends no parameters and leaves RequestMethod at HttpDataRequest's default instead of
        /// setting POST.
        /// </summary>
        public static string GetRandomSecurityQuestion()
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.ContentType = RequestContentType.FORM;
                request.IgnoreExtraFields = true;
                request.BaseURL = string.Format("{0}/getRandomSecurityQuestion", SeldaBexBaseUrl);

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Sends question_id and verify_code as a form body. Both values pass through unchanged
        /// apart from URL escaping, and a null value is sent as an empty field.
        /// </summary>
        public static string Verify(string questionId, string verifyCode)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.RequestMethod = RequestMethod.POST;
                request.ContentType = RequestContentType.FORM;
                request.IgnoreExtraFields = true;
                request.BaseURL = string.Format("{0}/verifySecurityQuestion", SeldaBexBaseUrl);

                Dictionary<string, string> dicParams = new Dictionary<string, string>();
                dicParams.Add("question_id", questionId);
                dicParams.Add("verify_code", verifyCode);
                request.PostData = ConvertPostDataToString(dicParams);

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Like GetRandomSecurityQuestion, this uses the default request method and sends no
        /// parameters at all.
        /// </summary>
        public static string GetUsersPortfolios()
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.ContentType = RequestContentType.FORM;
                request.IgnoreExtraFields = true;
                request.BaseURL = string.Format("{0}/usersPortfolios", SeldaBexBaseUrl);

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Asks for currency balances only: include_products_balance is fixed at false and
        /// include_currencies_balances at true. The portfolio goes out under the key id, whereas
        /// the order calls use the key portfolio.
        /// </summary>
        public static string GetPortfolioInfo(string portfolioId)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.ContentType = RequestContentType.FORM;
                request.IgnoreExtraFields = true;
                request.BaseURL = string.Format("{0}/getPortfolioCashBalecneInfo", SeldaBexBaseUrl);
                request.Params.Add(new clsHttpRequestParamsInfo("include_products_balance", "false"));
                request.Params.Add(new clsHttpRequestParamsInfo("include_currencies_balances", "true"));
                request.Params.Add(new clsHttpRequestParamsInfo("id", portfolioId));

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds the order query from three independent choices: an optional date window, six
        /// status flags and the updateable-only switch. Every boolean is sent as lowercase true or
        /// false, because bool.ToString gives True or False and ToLower is applied to each.
        /// </summary>
        public static string GetOrders(string portfolioId, SeldaBexOrderFromDate fromDate, SeldaBexOrderStatusType statusType, bool showAllPending)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.ContentType = RequestContentType.FORM;
                request.IgnoreExtraFields = true;
                request.BaseURL = string.Format("{0}/getOrders", SeldaBexBaseUrl);

                request.Params.Add(new clsHttpRequestParamsInfo("include_details", "false"));

                request.Params.Add(new clsHttpRequestParamsInfo("portfolio", portfolioId));

                // With All, no start or end date parameters are sent at all, so the date range is
                // left to the server.
                if (fromDate != SeldaBexOrderFromDate.All)
                {
                    // The window is counted from the session's server date, not the local clock,
                    // and .Date drops the time part.
                    DateTime date = AuthorizationSessionService.Instance.CurrentServerDate.Date;
                    switch (fromDate)
                    {
                        // Today reaches back one day. On the 10th of a month, the start day is the
                        // 9th and the end day is the 10th.
                        case SeldaBexOrderFromDate.Today:
                            {
                                date = date.AddDays(-1.0);
                                break;
                            }
                        // On the 10th, Week gives a start on the 3rd.
                        case SeldaBexOrderFromDate.Week:
                            {
                                date = date.AddDays(-7.0);
                                break;
                            }
                        // Month goes back a fixed 31 days, not one calendar month. AddDays carries
                        // over month and year boundaries, so on the 5th the start falls in the
                        // previous month, and in the previous year when the current month is
                        // January.
                        case SeldaBexOrderFromDate.Month:
                            {
                                date = date.AddDays(-31.0);
                                break;
                            }
                    }
                    // The start date is sent as three separate day, month and year fields rather
                    // than as a single date string.
                    request.Params.Add(new clsHttpRequestParamsInfo("start-date-day", ConversionUtils.ToString(date.Day)));
                    request.Params.Add(new clsHttpRequestParamsInfo("start-date-month", ConversionUtils.ToString(date.Month)));
                    request.Params.Add(new clsHttpRequestParamsInfo("start-date-year", ConversionUtils.ToString(date.Year)));
                    
                    // The end date is always the server's current day, and it is read again from
                    // the session service for each of the three fields.
                    request.Params.Add(new clsHttpRequestParamsInfo("end-date-day", ConversionUtils.ToString(AuthorizationSessionService.Instance.CurrentServerDate.Date.Day)));
                    request.Params.Add(new clsHttpRequestParamsInfo("end-date-month", ConversionUtils.ToString(AuthorizationSessionService.Instance.CurrentServerDate.Date.Month)));
                    request.Params.Add(new clsHttpRequestParamsInfo("end-date-year", ConversionUtils.ToString(AuthorizationSessionService.Instance.CurrentServerDate.Date.Year)));
                }

                // Each flag is true for All, so All sends all six as true. For each of the six
                // other listed statuses exactly one flag is true, following these pairings as
                // written: for example, EXECUTED sets only active. Any other status value leaves
                // all six false.
                bool shouldIncludeAll = (statusType == SeldaBexOrderStatusType.All || statusType == SeldaBexOrderStatusType.PARTIALLY_EXECUTED);
                bool shouldIncludeActive = (statusType == SeldaBexOrderStatusType.All || statusType == SeldaBexOrderStatusType.EXECUTED);
                bool shouldIncludeConditionalPending = (statusType == SeldaBexOrderStatusType.All || statusType == SeldaBexOrderStatusType.Expired);
                bool shouldIncludeDone = (statusType == SeldaBexOrderStatusType.All || statusType == SeldaBexOrderStatusType.DELETED);
                bool shouldIncludePending = (statusType == SeldaBexOrderStatusType.All || statusType == SeldaBexOrderStatusType.Pending);
                bool shouldIncludeWaitingAsynchronize = (statusType == SeldaBexOrderStatusType.All || statusType == SeldaBexOrderStatusType.DONE);


                request.Params.Add(new clsHttpRequestParamsInfo("all", shouldIncludeAll.ToString().ToLower()));

                request.Params.Add(new clsHttpRequestParamsInfo("active", shouldIncludeActive.ToString().ToLower()));

                request.Params.Add(new clsHttpRequestParamsInfo("conditional-pending", shouldIncludeConditionalPending.ToString().ToLower()));

                request.Params.Add(new clsHttpRequestParamsInfo("pending", shouldIncludePending.ToString().ToLower()));

                request.Params.Add(new clsHttpRequestParamsInfo("done", shouldIncludeDone.ToString().ToLower()));

                request.Params.Add(new clsHttpRequestParamsInfo("waitingAsynchronizeFill", shouldIncludeWaitingAsynchronize.ToString().ToLower()));

                // Showing all pending orders is not showing the updateable ones only, so the
                // caller's showAllPending value is sent negated as show-updateable-only.
                request.Params.Add(new clsHttpRequestParamsInfo("show-updateable-only", (!showAllPending).ToString().ToLower()));

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }            

        /// <summary>
        /// Only OrderID is read from order. A null order raises NullReferenceException, which the
        /// catch below does not handle.
        /// </summary>
        public static string GetOrderDetails(string portfolioId, cls_SeldaBexOrderInfo order)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.ContentType = RequestContentType.FORM;
                request.IgnoreExtraFields = true;
                request.BaseURL = string.Format("{0}/getOrderCustomerAttributes", SeldaBexBaseUrl);

                request.Params.Add(new clsHttpRequestParamsInfo("order", order.OrderID));
                request.Params.Add(new clsHttpRequestParamsInfo("portfolio", portfolioId));

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// The order is sent as id and the portfolio as portfolio, in Params with the default
        /// method rather than as a POST form body.
        /// </summary>
        public static string DeleteOrder(string portfolioId, string orderId)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.ContentType = RequestContentType.FORM;
                request.IgnoreExtraFields = true;
                request.BaseURL = string.Format("{0}/deleteOrder", SeldaBexBaseUrl);

                request.Params.Add(new clsHttpRequestParamsInfo("id", orderId));
                request.Params.Add(new clsHttpRequestParamsInfo("portfolio", portfolioId));

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }
        
        /// <summary>
        /// Posts a new order as a form body built from the order's fields. Enum members are sent as
        /// their integer values: an ExpirationType whose underlying value is 2 goes out as
        /// expiration=2.
        /// </summary>
        public static string ConfirmAddOrder(string portfolioId, cls_SeldaBexOrderInfo order)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.RequestMethod = RequestMethod.POST;
                request.ContentType = RequestContentType.FORM;
                request.IgnoreExtraFields = true;
                request.BaseURL = string.Format("{0}/confirmAddOrder", SeldaBexBaseUrl);

                Dictionary<string, string> dicParams = new Dictionary<string, string>();
                dicParams.Add("type", ConversionUtils.ToString((int)order.Type));
                // The instrument is sent as symbol and market abbreviation joined by a dot, so ABC
                // and XYZ give ABC.XYZ.
                dicParams.Add("stock", order.Symbol + @"." + order.MarketAbrv);
                dicParams.Add("execution", ConversionUtils.ToString((int)order.ExecutionType));
                // Market orders always send price 0 whatever order.Price holds. Every other
                // execution type sends the order's own price.
                dicParams.Add("price", (order.ExecutionType == SeldaBexOrderExecutionType.Market ? "0" : ConversionUtils.ToString(order.Price)));
                dicParams.Add("UNKNOWN_FIELD_1", "UNKNOWN_VALUE_1");
                dicParams.Add("number-of-actions", ConversionUtils.ToString(order.OverallQuantity));
                dicParams.Add("UNKNOWN_FIELD_2", "0.0");
                dicParams.Add("expiration", ConversionUtils.ToString((int)order.ExpirationType));
                // The order's day count is sent only when OrderHasExpiryDay returns true.
                // Otherwise 0 is sent, so an ExpirationDays value left over from another expiry
                // type never reaches the server.
                dicParams.Add("expiration-days", (cls_SeldaBexOrderInfo.OrderHasExpiryDay(order) ? ConversionUtils.ToString(order.ExpirationDays) : "0"));
                // These two quantities use their own ToString instead of ConversionUtils.ToString,
                // so their text follows the default formatting of their type.
                dicParams.Add("min-number-of-actions", order.MinQuantity.ToString());
                dicParams.Add("visible-number-of-actions", order.VisibleQuantity.ToString());
                dicParams.Add("portfolio", portfolioId);
                // Each key is added only once. Dictionary.Add throws ArgumentException on a
                // repeated key, and that exception would not be caught here.
                request.PostData = ConvertPostDataToString(dicParams);                

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Edits the order identified by order.OrderID. Unlike ConfirmAddOrder, it sends its values
        /// in Params with the default method and fixes discretionary at 0.0. It sends no type,
        /// stock, minimum or visible quantity, so those cannot be changed through this call.
        /// </summary>
        public static string ConfirmUpdateOrder(string portfolioId, cls_SeldaBexOrderInfo order)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.ContentType = RequestContentType.FORM;
                request.IgnoreExtraFields = true;
                request.BaseURL = string.Format("{0}/editOrder", SeldaBexBaseUrl);

                request.Params.Add(new clsHttpRequestParamsInfo("id", order.OrderID));
                request.Params.Add(new clsHttpRequestParamsInfo("execution", ConversionUtils.ToString((int)order.ExecutionType)));
                // Same price rule as on add: Market sends 0, and every other execution type sends
                // order.Price.
                request.Params.Add(new clsHttpRequestParamsInfo("price", (order.ExecutionType == SeldaBexOrderExecutionType.Market ? "0" : ConversionUtils.ToString(order.Price))));
                request.Params.Add(new clsHttpRequestParamsInfo("number-of-actions", ConversionUtils.ToString(order.OverallQuantity)));
                request.Params.Add(new clsHttpRequestParamsInfo("discretionary", "0.0"));
                request.Params.Add(new clsHttpRequestParamsInfo("expiration", ConversionUtils.ToString((int)order.ExpirationType)));
                // Same expiry-day rule as on add: the day count is sent only when
                // OrderHasExpiryDay returns true, and 0 otherwise.
                request.Params.Add(new clsHttpRequestParamsInfo("expiration-days", (cls_SeldaBexOrderInfo.OrderHasExpiryDay(order) ? ConversionUtils.ToString(order.ExpirationDays) : "0")));
                request.Params.Add(new clsHttpRequestParamsInfo("portfolio", portfolioId));

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Posts a JSON-typed record of the current login. It returns null without sending when the
        /// logging address is unset, in addition to the usual offline check.
        /// </summary>
        public static string LogActiveLogin()
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
                return null;

            if (string.IsNullOrEmpty(SeldaBexConnectionLoggingUrl))
                return null;

            try
            {
                // tc_username is sent exactly as stored, while the account username and id are
                // trimmed and lowercased, so " Bob " and "bob" give the same values. Both stored
                // values must be non-null, since Trim is called on them and only
                // UriFormatException is caught.
                string tcUsername = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
                string cybenixAccountUsername = ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserName.Trim().ToLower();
                string cybenixAccountId = ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserID.Trim().ToLower();

                // The suffix is appended after lowercasing and the result is hashed with MD5. The
                // server therefore receives the digest of the username, while the user id is sent
                // in plain text.
                cybenixAccountUsername = cybenixAccountUsername + "<USERNAME_HASH_SALT>";
                cybenixAccountUsername = CryptographyUtils.ComputeMD5(cybenixAccountUsername);

                HttpDataRequest request = new HttpDataRequest();
                request.BaseURL = SeldaBexConnectionLoggingUrl;
                request.RequestMethod = RequestMethod.POST;
                request.ContentType = RequestContentType.JSON;

                Dictionary<string, string> dicParams = new Dictionary<string, string>();
                dicParams.Add("tc_username", tcUsername);
                dicParams.Add("cybenix_username", cybenixAccountUsername);
                dicParams.Add("cybenix_user_id", cybenixAccountId);
                dicParams.Add("language", GlobalFlags.ApplicationLanguageString);
                request.PostData = ConvertPostDataToString(dicParams);

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Unlike most calls, this one skips the connection check and uses a fixed absolute
        /// address. It therefore does not depend on SeldaBexBaseUrl or the other URL fields.
        /// </summary>
        public static string GetCybenixUrls(string seldaBexUserName)
        {
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.BaseURL = "https://tc-app.login.broker.example/get-urls.php";
                // The name is hashed without Trim or ToLower, unlike in LogActiveLogin, so names
                // that differ in case or spacing give different digests here.
                seldaBexUserName = seldaBexUserName + "<USERNAME_HASH_SALT>";
                seldaBexUserName = CryptographyUtils.ComputeMD5(seldaBexUserName);                
                // Both values travel in Params. No body is set and RequestMethod is left at its
                // default.
                request.Params.Add(new clsHttpRequestParamsInfo("tc_version", ApplicationStateService.Instance.ApplicationVersion));
                request.Params.Add(new clsHttpRequestParamsInfo("cybenix_username", seldaBexUserName));                
                request.ContentType = RequestContentType.JSON;

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Also skips the connection check. It posts tc_version in Params and the hashed username
        /// and user id in the body, so one request carries values in both places.
        /// </summary>
        public static string GetCalsaNorLoginInfoUsingCybenixAccount()
        {
            try
            {
                HttpDataRequest request = new HttpDataRequest();
                request.BaseURL = SeldaBexCalsaNorUserRequestUrl;
                request.RequestMethod = RequestMethod.POST;
                request.Params.Add(new clsHttpRequestParamsInfo("tc_version", ApplicationStateService.Instance.ApplicationVersion));
                
                string cybenixAccountUsername = ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserName.Trim().ToLower();
                // This digest uses the suffix _tc rather than the suffix used by LogActiveLogin
                // and GetCybenixUrls, so the same username yields a different hash here.
                cybenixAccountUsername = cybenixAccountUsername + "_tc";
                cybenixAccountUsername = CryptographyUtils.ComputeMD5(cybenixAccountUsername);
                
                Dictionary<string, string> dicParams = new Dictionary<string, string>();
                dicParams.Add("cybenix_username", cybenixAccountUsername);
                // The user id is sent untrimmed and with its case kept, unlike the lowercased id
                // in LogActiveLogin.
                dicParams.Add("cybenix_user_id", ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserID);

                request.PostData = ConvertPostDataToString(dicParams);

                request.ContentType = RequestContentType.JSON;

                return request.Send();
            }
            catch (UriFormatException e)
            {
                ServerLogger.Instance.LogErrorMessage(e.Message);
                return null;
            }
        }


        /// <summary>
        /// Builds "key=value" pairs joined by "&amp;" in the dictionary's enumeration order.
        /// Example: username "a" and password "b" give "username=a&amp;password=b". Keys go in
        /// exactly as given, values are URL-encoded, and an empty dictionary yields an empty string.
        /// </summary>
        public static string ConvertPostDataToString(Dictionary<string, string> dicParams)
        {
            // Pairs are collected first and joined once at the end, so there is no leading or
            // trailing & in the result.
            List<string> postStringParams = new List<string>();
            foreach (string key in dicParams.Keys)
            {
                // A null value becomes an empty value, giving key= in the body.
                // Uri.EscapeDataString turns a space into %20 and = into %3D, so a value cannot
                // break the key=value pairing.
                postStringParams.Add(string.Format("{0}={1}", key, Uri.EscapeDataString(dicParams[key] ?? string.Empty)));
            }
            return string.Join("&", postStringParams.ToArray());
        }	
	
        #endregion
    }
}
