/*
 * Acts as the client side of a remote trading service: sign-in, portfolio and cash-account
 * queries, order search, order entry, change and cancel, keep-alive and cash transfers, plus one
 * broker registration call. Each public method fills a fresh CYVIVELHttpDataRequest with a method
 * name from CYVIVELHttpRequests and key/value parameters. It calls Perform, checks the returned
 * body and the request's IsSuccess flag, deserializes the JSON into a response class and hands
 * that to CYVIVELParser to build the payload of a CYVIVELResponse. The RSA key held in
 * EncryptionKey links the calls. GetEncryptionKey, Login and Verify set it, and failed data
 * requests overwrite it with the key the server returns in its error info. Login and Verify read
 * it to decide whether to encrypt the secrets they send. Sign-in therefore runs as
 * GetEncryptionKey, then Login, then Verify, before the portfolio and order methods are used.
 */
using System;
using System.Collections.Generic;
using TickerChartLive;
using TickerChartLive_Properties;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services.CurrentSubscriptions;
using TickerChartLive.Loaders.Trading.CYVIVEL.Responses;
using TickerChartLive.Loaders.Trading.Common.Responses;
using TickerChartLive.Services.Markets;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json;

namespace TickerChartLive.Loaders.Trading.CYVIVEL
{
    #region CYVIVEL Loader

    /// <summary>
    /// Wraps every request to the trading service. Each method builds the parameters, performs the
    /// request and returns a CYVIVELResponse. Exceptions are logged and mapped to RequestError,
    /// except in Logout. The encryption key and the last request time are shared state updated by
    /// these calls.
    /// </summary>
    public class CYVIVELLoader
    {
        #region Private Fields

        /// <summary>
        /// Holds the service method names; each request method reads one of its properties into
        /// MethodName. It is created once in the constructor and shared by every call.
        /// </summary>
        private CYVIVELHttpRequests httpRequests;
        /// <summary>
        /// Turns deserialized response objects into the payloads returned to callers. It also
        /// builds the encryption key info that GetEncryptionKey, Login and Verify store in
        /// EncryptionKey.
        /// </summary>
        private CYVIVELParser parser;

        #endregion

        #region Properties

        public int OTPResendTimeout { get; set; }

        /// <summary>
        /// Only a successful Login writes this; Verify and the other requests leave it as it was.
        /// </summary>
        public string MobileNumber { get; set; }

        /// <summary>
        /// Every method that sends a request through the loader, except GetEncryptionKey, sets this
        /// to local DateTime.Now just before Perform. The private setter means only this class
        /// moves it forward. RegisterFentaFenUser does not touch it.
        /// </summary>
        public DateTime LastRequestTimeStamp { get; private set; }

        /// <summary>
        /// Null until GetEncryptionKey, Login or Verify stores a key. While it is null, or its
        /// EnablePasswordEncryption is false, Login and Verify send the password and verify code as
        /// given. A failed data request replaces it with whatever key info that request's ErrorInfo
        /// carries.
        /// </summary>
        public CYVIVELEncryptionKeyInfo EncryptionKey { get; set; }

        #endregion

        #region Constructors

        #region Constructor(CYVIVELLoader)

        /// <summary>
        /// Only creates the helpers; no request is sent here, and EncryptionKey, MobileNumber and
        /// OTPResendTimeout keep their default values until the sign-in calls fill them.
        /// </summary>
        public CYVIVELLoader()
        {
            this.httpRequests = new CYVIVELHttpRequests();
            this.parser = new CYVIVELParser();
        }

        #endregion

        #endregion

        #region Private Methods

        #region Method(GetOrderRequestTimeStamp)

        /// <summary>
        /// Returns the whole number of milliseconds since the Unix epoch, formatted with
        /// OrdersTimeStampFormat. ValidateNewOrder, EvaluatingMaximumQuantity and ConfirmNewOrder
        /// each add it as a parameter, so every order call carries a fresh value.
        /// </summary>
        private string GetOrderRequestTimeStamp()
        {
            // Generate a timestamp of the milliseconds elapsed since the Unix epoch
            DateTime now = DateTime.Now;
            // DateTime.Subtract ignores Kind. Without this conversion the local wall-clock time
            // would be measured against a UTC epoch, and the result would be off by the machine's
            // UTC offset, for example by 10,800,000 ms at three hours ahead.
            now = now.ToUniversalTime();
            TimeSpan t = now.Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            // Math.Truncate drops the sub-millisecond part before formatting: a TotalMilliseconds
            // of 1234.7 becomes 1234, not 1235. The value is still a double when handed to the
            // formatter.
            return ConversionUtils.ToString(Math.Truncate(t.TotalMilliseconds), CYVIVELConstants.OrdersTimeStampFormat);
        }

        #endregion

        #region Method(ParseResponseToObject<T>)

        /// <summary>
        /// Thin wrapper over Json.NET deserialization. Malformed JSON makes it throw, and the
        /// caller's catch block then logs the exception and returns RequestError. A literal JSON
        /// null yields a null object, and the caller fails on its first property access.
        /// </summary>
        private T ParseResponseToObject<T>(string response)
        {
            return JsonConvert.DeserializeObject<T>(response);
        }

        #endregion

        #endregion

        #region Request Methods

        #region Method(GetEncryptionKey)

        /// <summary>
        /// Fetches the server's public RSA key and the flag that says whether passwords must be
        /// encrypted. The key is stored in EncryptionKey, and the success response carries no
        /// payload, so callers read the property afterwards. Calling this before Login lets Login
        /// encrypt the password.
        /// </summary>
        public CYVIVELResponse GetEncryptionKey()
        {
            // Any failure inside, including bad JSON or a null response object, is logged and ends
            // as RequestError through the return after the catch.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // This request sends only the client key and application type and does not set
                // LastRequestTimeStamp, unlike Login and the data requests.
                httpDataRequest.MethodName = this.httpRequests.GetEncryptionKeyHttpRequest;
                // ClientKey and ApplicationType are added to almost every request in this class;
                // the parameter keys and values come from CYVIVELConstants.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);

                // Perform request
                string response = httpDataRequest.Perform();

                // Check request status
                if (httpDataRequest.IsSuccess == false)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // Parse response
                CYVIVELGetEncryptionKeyResponse responseObject = ParseResponseToObject<CYVIVELGetEncryptionKeyResponse>(response);

                // Parse encryption key
                this.EncryptionKey = this.parser.ParseEncryptionKeyResponse(responseObject.EnablePasswordEncryption, responseObject.RSA_PublicKeyExponent, responseObject.RSA_PublicKeyModulus);

                // Return response
                return new CYVIVELResponse(true, null, CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception, then falls through to the shared RequestError return below
                // the catch.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(Login)

        /// <summary>
        /// Sends the user name and password, encrypting the password with the stored RSA key when
        /// the key asks for it. On success it refreshes EncryptionKey, OTPResendTimeout and
        /// MobileNumber from the reply and returns the parsed login info. When the server rejects
        /// the login it returns InvalidLogin carrying the parser's view of the rejection.
        /// </summary>
        public CYVIVELResponse Login(string username, string password)
        {
            // Deserialization and parser errors below are caught, logged and reported as
            // RequestError, not as InvalidLogin.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // The method name comes from the shared CYVIVELHttpRequests instance, as in every
                // request method here.
                httpDataRequest.MethodName = this.httpRequests.LoginHttpRequest;
                // Login uses LoginOnly, Verify uses Full and Logout uses LastRequestTimeStamp; the
                // data requests leave ValidationType at whatever the request class defaults to.
                httpDataRequest.ValidationType = CYVIVELHttpDataRequestValidationType.LoginOnly;

                // Encrypt password if needed
                if ((this.EncryptionKey != null) && (this.EncryptionKey.EnablePasswordEncryption))
                    password = CryptographyUtils.EncryptRSA(password, this.EncryptionKey.RSA_PublicKeyModulus, this.EncryptionKey.RSA_PublicKeyExponent);

                // Add request data
                httpDataRequest.Parameters.Add(CYVIVELConstants.Version, CYVIVELConstants.VersionValue);
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
                // When encryption is enabled this is the RSA ciphertext, because the parameter
                // variable was reassigned above. The caller's own string is unchanged, since
                // strings are immutable and the parameter is a local copy of the reference.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Password, password);
                httpDataRequest.Parameters.Add(CYVIVELConstants.SourceType, CYVIVELConstants.SourceTypeValue);
                httpDataRequest.Parameters.Add(CYVIVELConstants.UserName, username);
                // Language follows GlobalFlags.IsArabic here and in Verify; the other requests
                // that send a language use the fixed LangValue.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Lang, GlobalFlags.IsArabic ? CYVIVELConstants.LangValueArabic : CYVIVELConstants.LangValueEnglish);
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // ClientType is sent on the sign-in calls and on the order validation and
                // evaluation requests, not on the plain data queries.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientType, CYVIVELConstants.ClientTypeValue);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;
                // The reply is deserialized before IsSuccess is checked because a rejected login
                // also carries a body, which ParseInvalidLoginResponse reads. A null body is
                // treated as a transport failure and returns RequestError.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // Parse response
                CYVIVELLoginResponse responseObject = ParseResponseToObject<CYVIVELLoginResponse>(response);

                // Check request result
                if (httpDataRequest.IsSuccess == false)
                    return new CYVIVELResponse(false, this.parser.ParseInvalidLoginResponse(responseObject), CYVIVELErrorCode.InvalidLogin);

                // Parse encryption key
                this.EncryptionKey = this.parser.ParseEncryptionKeyResponse(responseObject.EnablePasswordEncryption, responseObject.RSA_PublicKeyExponent, responseObject.RSA_PublicKeyModulus);

                // Parse OTP resend timeout
                this.OTPResendTimeout = (int)ConversionUtils.ToDouble(responseObject.OTPResendTimeout);

                // Parse mobile number
                this.MobileNumber = responseObject.MobileNumber;
                
                // Return response
                return new CYVIVELResponse(true, this.parser.ParseLoginResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(Verify)

        /// <summary>
        /// Second sign-in step after Login. It sends the credentials again with the verify code and
        /// a RememberMe flag. A rejected code still refreshes the key and resend timeout from the
        /// reply's top-level fields and returns InvalidLogin. An accepted code reads the same
        /// fields from the nested PagLoginOK object and returns the parsed verify info.
        /// </summary>
        public CYVIVELResponse Verify(string username, string password, string verifyCode)
        {
            // A missing PagLoginOK object on success throws when its fields are read and ends here
            // as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Uses its own method name, so Verify is a separate call that does not reuse
                // Login's request object.
                httpDataRequest.MethodName = this.httpRequests.VerifyHttpRequest;
                // Full validation is used only by this step of the sign-in flow.
                httpDataRequest.ValidationType = CYVIVELHttpDataRequestValidationType.Full;

                // Encrypt password and verify code if needed
                if ((this.EncryptionKey != null) && (this.EncryptionKey.EnablePasswordEncryption))
                {
                    // Uses the key Login stored, so a key refreshed by Login is the one applied
                    // here.
                    password = CryptographyUtils.EncryptRSA(password, this.EncryptionKey.RSA_PublicKeyModulus, this.EncryptionKey.RSA_PublicKeyExponent);
                    // The verify code is encrypted separately with the same modulus and exponent,
                    // so both secrets reach the server in the same form.
                    verifyCode = CryptographyUtils.EncryptRSA(verifyCode, this.EncryptionKey.RSA_PublicKeyModulus, this.EncryptionKey.RSA_PublicKeyExponent);
                }

                // Add request data
                httpDataRequest.Parameters.Add(CYVIVELConstants.Version, CYVIVELConstants.VersionValue);
                // The parameter set mirrors Login's, plus the verify code and the RememberMe flag.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
                httpDataRequest.Parameters.Add(CYVIVELConstants.SourceType, CYVIVELConstants.SourceTypeValue);
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientType, CYVIVELConstants.ClientTypeValue);
                httpDataRequest.Parameters.Add(CYVIVELConstants.UserName, username);
                httpDataRequest.Parameters.Add(CYVIVELConstants.Password, password);
                // When encryption is enabled this is the RSA ciphertext of the code, produced
                // above.
                httpDataRequest.Parameters.Add(CYVIVELConstants.VerifyCode, verifyCode);
                // RememberMe is sent with a fixed value from the constants.
                httpDataRequest.Parameters.Add(CYVIVELConstants.RememberMe, CYVIVELConstants.RememberMeValue);
                // Language is chosen the same way as in Login.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Lang, GlobalFlags.IsArabic ? CYVIVELConstants.LangValueArabic : CYVIVELConstants.LangValueEnglish);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;
                // As in Login, a null body means no usable reply; otherwise the body is parsed
                // whether or not IsSuccess is set.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // Parse response
                CYVIVELVerifyResponse responseObject = ParseResponseToObject<CYVIVELVerifyResponse>(response);

                // Check request result
                if (httpDataRequest.IsSuccess == false)
                {

                    // Parse encryption key
                    this.EncryptionKey = this.parser.ParseEncryptionKeyResponse(responseObject.EnablePasswordEncryption, responseObject.RSA_PublicKeyExponent, responseObject.RSA_PublicKeyModulus);

                    // Parse OTP resend timeout
                    this.OTPResendTimeout = (int)ConversionUtils.ToDouble(responseObject.OTPResendTimeout);

                    // Before this return the key and resend timeout are replaced from the failed
                    // reply, so another Verify attempt encrypts with the latest key and the UI can
                    // read the new timeout.
                    return new CYVIVELResponse(false, this.parser.ParseInvalidVerifyResponse(responseObject), CYVIVELErrorCode.InvalidLogin);
                }

                // Parse encryption key
                this.EncryptionKey = this.parser.ParseEncryptionKeyResponse(responseObject.PagLoginOK.EnablePasswordEncryption, responseObject.PagLoginOK.RSA_PublicKeyExponent, responseObject.PagLoginOK.RSA_PublicKeyModulus);

                // Parse OTP resend timeout
                this.OTPResendTimeout = (int)ConversionUtils.ToDouble(responseObject.PagLoginOK.OTPResendTimeout);

                // Return response
                return new CYVIVELResponse(true, this.parser.ParseVerifyResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion
        
        #region Method(Logout)

        /// <summary>
        /// Ends the session. There is no try/catch here, so an exception from Perform reaches the
        /// caller rather than being turned into RequestError. Success returns the boolean true as
        /// payload.
        /// </summary>
        public CYVIVELResponse Logout()
        {
            // Create HTTP data request
            CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
            // The response body is never deserialized in this method, so no response class is
            // involved.
            httpDataRequest.MethodName = this.httpRequests.LogoutHttpRequest;
            // Logout is the only request that uses the LastRequestTimeStamp validation type; the
            // timestamp itself is updated just before Perform.
            httpDataRequest.ValidationType = CYVIVELHttpDataRequestValidationType.LastRequestTimeStamp;

            // Add request data
            httpDataRequest.Parameters.Add(CYVIVELConstants.Lang, CYVIVELConstants.LangValue);
            // Unlike Login and Verify, no user name or password is sent; the server is given only
            // language, client key and application type.
            httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
            httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);

            // Perform request
            LastRequestTimeStamp = DateTime.Now;
            // A null body and IsSuccess false both map to RequestError. Unlike the data requests,
            // ErrorInfo is not read and EncryptionKey is left unchanged.
            string response = httpDataRequest.Perform();

            // Check request result
            if ((response == null) || (httpDataRequest.IsSuccess == false))
                return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

            // Return true
            return new CYVIVELResponse(true, true, CYVIVELErrorCode.NONE);
        }

        #endregion

        #region Method(GetPortfolios)

        /// <summary>
        /// Lists the user's portfolios. This method shows the pattern shared by the data requests
        /// below: a null body gives RequestError, and IsSuccess false copies the server's key into
        /// EncryptionKey and returns ErrorInfo with InvalidRequest. Otherwise the body is
        /// deserialized and parsed into the payload.
        /// </summary>
        public CYVIVELResponse GetPortfolios()
        {
            // Errors in deserialization or parsing are logged by the catch below and returned as
            // RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Only referrer and application type are sent; unlike later calls there is no
                // GBSCustomerCode.
                httpDataRequest.MethodName = this.httpRequests.GetPortfoliosHttpRequest;
                
                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);
                // ApplicationType appears on every request in this class except Login-free paths
                // like RegisterFentaFenUser, which sends none.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // A null result means Perform produced no body at all; that case is separated from
                // a server-reported failure.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // When the server reports failure, ErrorInfo is read for its key. If ErrorInfo
                // were null, the resulting exception would be logged and end as RequestError.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // The failure payload is the ErrorInfo object itself, so callers can read the
                    // server's error details from Data.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELGetPortfoliosResponse responseObject = ParseResponseToObject<CYVIVELGetPortfoliosResponse>(response);

                // Return response
                return new CYVIVELResponse(true, this.parser.ParseGetPortfoliosResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(GetPortfolioHoldings)

        /// <summary>
        /// Fetches the holdings of one portfolio. The account is identified by the customer code
        /// and a combined sub-account id built from the portfolio info.
        /// </summary>
        public CYVIVELResponse GetPortfolioHoldings(CYVIVELPortfolioInfo portfolioInfo)
        {
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Same request shape as GetPortfolios, with extra account identification
                // parameters.
                httpDataRequest.MethodName = this.httpRequests.GetPortfolioHoldingsHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);
                // Unlike GetPortfolios, this call sends client key, fixed language and source type
                // as well.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
                // The fixed LangValue is used here, not the GlobalFlags.IsArabic choice made at
                // sign-in.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Lang, CYVIVELConstants.LangValue);
                httpDataRequest.Parameters.Add(CYVIVELConstants.SourceType, CYVIVELConstants.SourceTypeValue);
                // ApplicationType is the last shared constant before the account-specific values.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);

                // GBSCustomerCode identifies the customer; the same value is also sent as
                // CustomerIdentityNo below.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, portfolioInfo.GBSCustomerCode);
                // Joins branch code, portfolio id and a default sub-account code with the
                // separator constant. For branch B and portfolio P it yields B, sep, P, sep,
                // default code. The portfolio's own SecuritySubAccountCode is not used here.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SecuritySubAccountIdCombination, portfolioInfo.SecurityAccountBranchCode + CYVIVELConstants.AccountArrtibutesSeparator + portfolioInfo.PortfolioId + CYVIVELConstants.AccountArrtibutesSeparator + CYVIVELConstants.PortfolioHoldingDefaultSecuritySubAccountCode);
                // The customer code is sent a second time under the CustomerIdentityNo key.
                httpDataRequest.Parameters.Add(CYVIVELConstants.CustomerIdentityNo, portfolioInfo.GBSCustomerCode);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled exactly as in GetPortfolios: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // On server failure the stored key is replaced with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest so the caller can tell a rejected
                    // request from a transport failure.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELGetPortfolioHoldingsResponse responseObject = ParseResponseToObject<CYVIVELGetPortfolioHoldingsResponse>(response);

                // Return response
                return new CYVIVELResponse(true, this.parser.ParseGetPortfolioHoldingsResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(GetCashAccountBuyingPower)

        /// <summary>
        /// Asks for the buying power of the portfolio's cash account, identified by one combined
        /// string and the customer code.
        /// </summary>
        public CYVIVELResponse GetCashAccountBuyingPower(CYVIVELPortfolioInfo portfolioInfo)
        {
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Same request shape as the other data queries.
                httpDataRequest.MethodName = this.httpRequests.GetCashAccountBuyingPowerHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);

                // AccountIdCombinationFormat receives six values in this order: security branch,
                // portfolio id, security sub-account code, cash branch, cash account code and
                // currency. The format string decides how they are laid out.
                httpDataRequest.Parameters.Add(CYVIVELConstants.AccountIdCombination, string.Format(CYVIVELConstants.AccountIdCombinationFormat, portfolioInfo.SecurityAccountBranchCode, portfolioInfo.PortfolioId, portfolioInfo.SecuritySubAccountCode, portfolioInfo.CashAccountBranchCode, portfolioInfo.CashAccountCode, portfolioInfo.CurrencyCode));
                // Application type and customer code follow the account id.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Customer code comes from the portfolio info, not from a separate argument as in
                // ListOpenOrders.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, portfolioInfo.GBSCustomerCode);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled as in the other data queries: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // On server failure the stored key is replaced with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELCashAccountBuyingPowerResponse responseObject = ParseResponseToObject<CYVIVELCashAccountBuyingPowerResponse>(response);

                // Return response
                return new CYVIVELResponse(true, this.parser.ParseCashAccountBuyingPowerResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(OrderSearchInquiry)

        /// <summary>
        /// Searches orders for one portfolio between two dates. Optional filters cover symbol,
        /// order number, buy or sell side and a set of statuses, and the search returns one page of
        /// results as chosen by args.PageNumber.
        /// </summary>
        public CYVIVELResponse OrderSearchInquiry(CYVIVELSearchForOrdersRequestParamsInfo args)
        {
            // A null args, PortfolioInfo or LstOrderStatus throws inside this block and ends as
            // RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Method name for the search; ListOpenOrders parses the same response type through
                // a different parser method.
                httpDataRequest.MethodName = this.httpRequests.OrderSearchInquiryHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);

                // The symbol filter is sent as a key/value pair: SearchParamsKey names the field
                // and SearchParamsValue carries the symbol without its abbreviation.
                if (string.IsNullOrEmpty(args.SymbolWithoutAbrv) == false)
                {
                    // Symbolkey tells the server which field the value belongs to.
                    httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsKey, CYVIVELConstants.Symbolkey);
                    // The symbol is sent without its abbreviation, as given in args.
                    httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsValue, args.SymbolWithoutAbrv);
                }

                // The order number uses the same two parameter keys. If both symbol and order
                // number are set, both pairs are added under those keys, and the outcome depends
                // on how Parameters handles a repeated key.
                if (string.IsNullOrEmpty(args.OrderNumber) == false)
                {
                    // OrderNumberKey tells the server the value is an order number.
                    httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsKey, CYVIVELConstants.OrderNumberKey);
                    // The order number string is sent as given in args.
                    httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsValue, args.OrderNumber);
                }

                // Prepare request account identifications
                var accountIdentificationsList = new List<Dictionary<string, string>>();

                // One account entry is built from the portfolio's branch code and id; the id is
                // stored under the SecuritySubAccountCode key.
                Dictionary<string, string> accountIdentificationItem = new Dictionary<string, string>();
                // The branch code goes under SecuritySubAccountBranchCode.
                accountIdentificationItem.Add(CYVIVELConstants.SecuritySubAccountBranchCode, args.PortfolioInfo.SecurityAccountBranchCode);
                // PortfolioId is stored under the SecuritySubAccountCode key.
                accountIdentificationItem.Add(CYVIVELConstants.SecuritySubAccountCode, args.PortfolioInfo.PortfolioId);
                // The list holds this single entry, so the search covers only the portfolio in
                // args.
                accountIdentificationsList.Add(accountIdentificationItem);

                httpDataRequest.Parameters.Add(CYVIVELConstants.SearchCustomerAccountInf, JsonConvert.SerializeObject(accountIdentificationsList, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii }));

                // Dates are split into separate day, month and year strings, so the time of day in
                // FromDate and ToDate is not sent.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsFromDay, ConversionUtils.ToString(args.FromDate.Day));
                // Month part of the start date.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsFromMonth, ConversionUtils.ToString(args.FromDate.Month));
                // Year part of the start date.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsFromYear, ConversionUtils.ToString(args.FromDate.Year));
                // The end date is split the same way as the start date.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsToDay, ConversionUtils.ToString(args.ToDate.Day));
                // Month part of the end date.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsToMonth, ConversionUtils.ToString(args.ToDate.Month));
                // Year part of the end date.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsToYear, ConversionUtils.ToString(args.ToDate.Year));

                // Sell and Buy each add their own parameter key. Any other OrderSign value adds
                // neither, which leaves the side unfiltered.
                if (args.OrderSign == SearchInquiryOrderSignType.Sell)
                    httpDataRequest.Parameters.Add(CYVIVELConstants.SearchOrderSell, CYVIVELConstants.OrderSignSellValue);
                else if (args.OrderSign == SearchInquiryOrderSignType.Buy)
                    httpDataRequest.Parameters.Add(CYVIVELConstants.SearchOrderBuy, CYVIVELConstants.OrderSignBuyValue);

                // Version and client key follow the filters.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Version, CYVIVELConstants.VersionValue);
                // Client key constant, as on most requests.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);

                // PageNumber is passed as the value object from args without conversion.
                httpDataRequest.Parameters.Add(CYVIVELConstants.PageNumber, args.PageNumber);
                // Application type as on other requests.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Customer code comes from the portfolio info in args.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, args.PortfolioInfo.GBSCustomerCode);

                // Collects the server codes for the requested statuses. Values not listed in the
                // switch are skipped, and duplicates in args produce duplicate codes.
                List<string> lstOrderStatus = new List<string>();
                // Every status in args is visited once, in order.
                foreach (SearchInquiryOrderStatus orderStatus in args.LstOrderStatus)
                {
                    // Maps one status to its server code.
                    switch (orderStatus)
                    {
                        // New maps to OrderStatusNew; ListOpenOrders also sends this code.
                        case SearchInquiryOrderStatus.New:
                            {
                                lstOrderStatus.Add(CYVIVELConstants.OrderStatusNew);
                                break;
                            }
                        // Open maps to OrderStatusOpen, the other code ListOpenOrders sends.
                        case SearchInquiryOrderStatus.Open:
                            {
                                lstOrderStatus.Add(CYVIVELConstants.OrderStatusOpen);
                                break;
                            }
                        // Cancelled maps to OrderStatusCancelled.
                        case SearchInquiryOrderStatus.Cancelled:
                            {
                                lstOrderStatus.Add(CYVIVELConstants.OrderStatusCancelled);
                                break;
                            }
                        // Filled maps to OrderStatusFilled.
                        case SearchInquiryOrderStatus.Filled:
                            {
                                lstOrderStatus.Add(CYVIVELConstants.OrderStatusFilled);
                                break;
                            }
                        // Executed maps to OrderStatusExecuted.
                        case SearchInquiryOrderStatus.Executed:
                            {
                                lstOrderStatus.Add(CYVIVELConstants.OrderStatusExecuted);
                                break;
                            }
                        // InActive maps to OrderStatusInActive.
                        case SearchInquiryOrderStatus.InActive:
                            {
                                lstOrderStatus.Add(CYVIVELConstants.OrderStatusInActive);
                                break;
                            }
                        // Rejected maps to OrderStatusRejected.
                        case SearchInquiryOrderStatus.Rejected:
                            {
                                lstOrderStatus.Add(CYVIVELConstants.OrderStatusRejected);
                                break;
                            }
                        // ReInActive maps to OrderStatusReInActive.
                        case SearchInquiryOrderStatus.ReInActive:
                            {
                                lstOrderStatus.Add(CYVIVELConstants.OrderStatusReInActive);
                                break;
                            }
                    }
                }

                // With no recognised status the parameter is left out entirely rather than sent as
                // an empty list. The list is added as an object, and the request class turns it
                // into wire form.
                if (lstOrderStatus.Count > 0)
                    httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsOrderStatus, lstOrderStatus);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled as in the other data queries: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // On server failure the stored key is replaced with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELOrderSearchInquiryResponse responseObject = ParseResponseToObject<CYVIVELOrderSearchInquiryResponse>(response);

                // Return response
                return new CYVIVELResponse(true, this.parser.ParseOrderSearchInquiryResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(ListOpenOrders)

        /// <summary>
        /// Lists orders with status New or Open for a customer. It uses the search endpoint's
        /// response type with a fixed status list and only the first page, so results beyond that
        /// page are not fetched.
        /// </summary>
        public CYVIVELResponse ListOpenOrders(string gbsCustomerCode)
        {
            // Errors in deserialization or parsing are logged and returned as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Has its own method name but shares CYVIVELOrderSearchInquiryResponse with
                // OrderSearchInquiry.
                httpDataRequest.MethodName = this.httpRequests.ListOpenOrdersHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);
                // Version and client key are sent as in the search call.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Version, CYVIVELConstants.VersionValue);
                // Client key constant, as on most requests.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);

                // Fixed to the same two codes OrderSearchInquiry sends for New and Open.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SearchParamsOrderStatus, new List<string> { CYVIVELConstants.OrderStatusNew, CYVIVELConstants.OrderStatusOpen });
                // Page one only; see the method comment.
                httpDataRequest.Parameters.Add(CYVIVELConstants.PageNumber, CYVIVELConstants.PageNumberValueOne);
                // Application type as on other requests.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Only the customer code is sent, with no portfolio, so the list spans the
                // customer's accounts as the server scopes them.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, gbsCustomerCode);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled as in the other data queries: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // On server failure the stored key is replaced with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELOrderSearchInquiryResponse responseObject = ParseResponseToObject<CYVIVELOrderSearchInquiryResponse>(response);

                // Return response
                return new CYVIVELResponse(true, this.parser.ParseOpenOrdersResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(GetOrderDetails)

        /// <summary>
        /// Fetches full details for one order. If the parser cannot build the details, it returns
        /// FailToParse, which is separate from RequestError.
        /// </summary>
        public CYVIVELResponse GetOrderDetails(string gbsCustomerCode, CYVIVELPortfolioInfo portfolio, CYVIVELOrderInfo orderInfo)
        {
            // Errors here are logged and returned as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Method name for the order details request.
                httpDataRequest.MethodName = this.httpRequests.GetOrderDetailsHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);
                // Four parts joined by the separator: the portfolio's branch code, the order's own
                // PortfolioId (not the portfolio argument's), the portfolio's sub-account code and
                // the default market code.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SecuritySubAccountIdCombination, portfolio.SecurityAccountBranchCode + CYVIVELConstants.AccountArrtibutesSeparator + orderInfo.PortfolioId + CYVIVELConstants.AccountArrtibutesSeparator + portfolio.SecuritySubAccountCode + CYVIVELConstants.AccountArrtibutesSeparator + CYVIVELConstants.OrderModificationDefaultMarketCode);
                // The insertion date is formatted with OrderInsertionDateFormat; together with the
                // order number it identifies the order.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderInsertionDate, ConversionUtils.ToString(orderInfo.InsertionDate, CYVIVELConstants.OrderInsertionDateFormat));
                // The broker-side order number from orderInfo.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSOrderNumber, orderInfo.GBSOrderNumber);

                // Application type and customer code come last.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Customer code is a separate argument here rather than read from the portfolio.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, gbsCustomerCode);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled as in the other data queries: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // On server failure the stored key is replaced with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELOrderDetailsResponse responseObject = ParseResponseToObject<CYVIVELOrderDetailsResponse>(response);

                // Return response
                CYVIVELOrderDetailsInfo orderDetailsInfo = this.parser.ParseOrderDetailsResponse(responseObject);

                // A null from the parser means the reply was received but could not be mapped, so
                // the code is FailToParse.
                if (orderDetailsInfo == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.FailToParse);

                // Success carries the parsed details as payload.
                return new CYVIVELResponse(true, orderDetailsInfo, CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(ValidateNewOrder)

        /// <summary>
        /// Sends a new order for server-side validation. The parsed validation reply is returned;
        /// ConfirmNewOrder later sends the confirming request.
        /// </summary>
        public CYVIVELResponse ValidateNewOrder(CYVIVELPortfolioInfo portfolio, CYVIVELNewOrderRequestInfo newOrderRequestInfo)
        {
            // A null portfolio or request info throws here and ends as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Method name for new order validation.
                httpDataRequest.MethodName = this.httpRequests.ValidateNewOrderHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);

                // The stock is sent without its abbreviation, while the market check further down
                // uses the full Symbol.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderStock, newOrderRequestInfo.SymbolWithoutAbrv);
                // Quantity is converted to a string through ConversionUtils.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderQuantity, ConversionUtils.ToString(newOrderRequestInfo.Quantity));

                // Two separate checks: Sell and Buy each add the OrderSign key, and any other sign
                // value adds no side at all.
                if (newOrderRequestInfo.OrderSign == CYVIVELOrderSign.Sell)
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderSign, CYVIVELConstants.OrderSignSellValue);
                // Buy adds the OrderSign key with the buy value.
                if (newOrderRequestInfo.OrderSign == CYVIVELOrderSign.Buy)
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderSign, CYVIVELConstants.OrderSignBuyValue);

                // Each known time type adds its code. GoodTillDate also adds either the expiry as
                // day, month and year (GTY) or a number of days under Value (GTX). A time type not
                // listed adds nothing.
                switch (newOrderRequestInfo.TimeParameterType)
                {
                    // Day sends only its time code.
                    case CYVIVELTimeParameterType.Day:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueDay);
                        break;
                    // GoodTillDate sends its time code and then the expiry chosen below.
                    case CYVIVELTimeParameterType.GoodTillDate:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueGoodTillDate);
                        // The good-till-date type decides how the expiry is sent.
                        switch (newOrderRequestInfo.GoodTillDateOrderType)
                        {
                            // Expiry day 5 of month 3 is sent as ExpiryDay "5" and ExpiryMonth
                            // "3", plus the year as a string.
                            case CYVIVELGoodTillDateOrderType.GTY:
                                httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryDay, ConversionUtils.ToString(newOrderRequestInfo.GoodTillDate.Day));
                                httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryMonth, ConversionUtils.ToString(newOrderRequestInfo.GoodTillDate.Month));
                                httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryYear, ConversionUtils.ToString(newOrderRequestInfo.GoodTillDate.Year));
                                break;
                            // GTX sends a count of days instead of a date, for example ExpiryDays
                            // 7 as Value "7".
                            case CYVIVELGoodTillDateOrderType.GTX:
                                httpDataRequest.Parameters.Add(CYVIVELConstants.Value, ConversionUtils.ToString(newOrderRequestInfo.ExpiryDays));
                                break;
                        }
                        break;
                    // The remaining time types send only their own code.
                    case CYVIVELTimeParameterType.FillOrKill:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueFillOrKill);
                        break;
                    // Automatic match code.
                    case CYVIVELTimeParameterType.AutomaticMatch:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueAutomaticMatch);
                        break;
                    // Closing auction code.
                    case CYVIVELTimeParameterType.ClosingAuction:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueClosingAuction);
                        break;
                    // Closing session code.
                    case CYVIVELTimeParameterType.ClosingSession:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueClosingSession);
                        break;
                    // First opening auction code.
                    case CYVIVELTimeParameterType.AxessOpeningAuction1:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueAxessOpeningAuction1);
                        break;
                    // Second opening auction code.
                    case CYVIVELTimeParameterType.AxessOpeningAuction2:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueAxessOpeningAuction2);
                        break;
                }
                
                // The shown quantity is sent only when it is set and positive: null or 0 is
                // omitted, 100 is sent as "100".
                if (newOrderRequestInfo.DiscolsedQuantity.HasValue && newOrderRequestInfo.DiscolsedQuantity.Value > 0)
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderShowQunatity, ConversionUtils.ToString(newOrderRequestInfo.DiscolsedQuantity.Value));
                // Minimum fill is sent whenever it has a value, including 0.
                if (newOrderRequestInfo.MinimumFillQuantity.HasValue)
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderMinimumFillQuantity, ConversionUtils.ToString(newOrderRequestInfo.MinimumFillQuantity.Value));

                // The OrderPortfolio format gets seven values: security branch, portfolio id, fund
                // account code, order group, an empty fifth value, cash branch and cash account
                // code.
                httpDataRequest.Parameters.Add(CYVIVELConstants.AccountId, string.Format(CYVIVELConstants.OrderPortfolio, portfolio.SecurityAccountBranchCode, portfolio.PortfolioId, CYVIVELConstants.PortfolioFundAccountCode, CYVIVELConstants.PortfolioOrderGroup, string.Empty, portfolio.CashAccountBranchCode, portfolio.CashAccountCode));

                // Limit adds the price type and the limit price; Market adds only the type; other
                // price types add neither.
                switch (newOrderRequestInfo.OrderPriceType)
                {
                    // Limit orders carry the limit price as a string.
                    case CYVIVELOrderPriceType.Limit:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.OrderPriceType, CYVIVELConstants.OrderPriceTypeValueLimit);
                        httpDataRequest.Parameters.Add(CYVIVELConstants.LimitPrice, ConversionUtils.ToString(newOrderRequestInfo.LimitPrice));
                        break;
                    // Market orders carry no price.
                    case CYVIVELOrderPriceType.Market:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.OrderPriceType, CYVIVELConstants.OrderPriceTypeValueMarket);
                        break;
                }
                
                // The market lookup uses the full Symbol and picks one of two values for the
                // account parameter.
                if (MarketsInfoService.Instance.IsCompanyInNomuParallelMarket(newOrderRequestInfo.Symbol))
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderVesitstedAccount, CYVIVELConstants.OrderVesitstedAccountNomuParallelMarketCompanyValue);
                else
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderVesitstedAccount, CYVIVELConstants.OrderVesitstedAccountNomuAndMainMarketCompaniesValue);
                    
                // Fixed order type and application type.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderType, CYVIVELConstants.OrderTypeValue);
                // Application type as on other requests.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);

                // Customer code comes from the request info.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, newOrderRequestInfo.GBSCustomerCode);

                // Version, client key and client type as at sign-in.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Version, CYVIVELConstants.VersionValue);
                // Client key constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
                // Client type as sent by Login and Verify.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientType, CYVIVELConstants.ClientTypeValue);

                // The epoch-millisecond timestamp from GetOrderRequestTimeStamp, generated at this
                // moment.
                httpDataRequest.Parameters.Add(CYVIVELConstants.TimeStamp, GetOrderRequestTimeStamp());
                // OrderSource is sent here but not in EvaluatingMaximumQuantity.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderSource, CYVIVELConstants.OrderSourceValue);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled as in the other data queries: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // On server failure the stored key is replaced with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELNewOrderValidationResponse responseObject = ParseResponseToObject<CYVIVELNewOrderValidationResponse>(response);

                // Return response
                return new CYVIVELResponse(true, this.parser.ParseNewOrderValidationResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(ConfirmNewOrder)

        /// <summary>
        /// Confirms a validated order. The reply is parsed with the same response type as
        /// validation but through the confirmation parser. The referrer comes from the caller
        /// instead of the usual constant.
        /// </summary>
        public CYVIVELResponse ConfirmNewOrder(string referrer, string gbsCustomerCode, string portfolioId, string securityAccountBranchCode)
        {
            // Errors here are logged and returned as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Method name for new order confirmation.
                httpDataRequest.MethodName = this.httpRequests.ConfirmNewOrderHttpRequest;


                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Lang, CYVIVELConstants.LangValue);
                // The caller-supplied referrer replaces ReferrerValue for this request only.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, referrer);

                // Client key constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);

                // The combination format takes only the branch code and portfolio id.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SecuritySubAccountIdCombination, string.Format(CYVIVELConstants.OrderPortfolioSecuritySubAccountIdCombinationFormat, securityAccountBranchCode, portfolioId));
                // The default sub-account code is sent separately from the combination.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SecuritySubAccountCode, CYVIVELConstants.PortfolioHoldingDefaultSecuritySubAccountCode);
                // Result and market parameters are fixed constants.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ConfirmNewOrderResult, CYVIVELConstants.ConfirmNewOrderResultValue);
                // Market value constant for confirmation.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ConfirmNewOrderMarket, CYVIVELConstants.ConfirmNewOrderMarketValue);
                // A fresh epoch-millisecond timestamp, not the one sent during validation.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ConfirmNewOrderTimeStamp, GetOrderRequestTimeStamp());
                // Application type and customer code come last.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Customer code argument.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, gbsCustomerCode);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled as in the other data queries: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // On server failure the stored key is replaced with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELNewOrderValidationResponse responseObject = ParseResponseToObject<CYVIVELNewOrderValidationResponse>(response);

                // Return response
                return new CYVIVELResponse(true, this.parser.ParseNewOrderConfrimationResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(EvaluateMaximumQty)

        /// <summary>
        /// Asks the server for the largest quantity allowed for an order. It builds almost the same
        /// parameters as ValidateNewOrder, but with a fixed quantity, an empty ExpiryDate for every
        /// listed time type, AccountIdFormat instead of OrderPortfolio, and no OrderSource.
        /// </summary>
        public CYVIVELResponse EvaluatingMaximumQuantity(CYVIVELEvaluatingMaximumQuantityRequestInfo evaluationMaximumQuantityRequestInfo)
        {
            // Errors here are logged and returned as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Method name for the maximum quantity evaluation.
                httpDataRequest.MethodName = this.httpRequests.EvaluatingMaximumQuantityHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);

                // Stock is sent without abbreviation, as in ValidateNewOrder.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderStock, evaluationMaximumQuantityRequestInfo.SymbolWithoutAbrv);
                // The quantity is the constant OrderQuantityValue, not a user value, since the
                // server computes the maximum.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderQuantity, CYVIVELConstants.OrderQuantityValue);

                // As in ValidateNewOrder, a sign other than Sell or Buy sends no side.
                if (evaluationMaximumQuantityRequestInfo.OrderSign == CYVIVELOrderSign.Sell)
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderSign, CYVIVELConstants.OrderSignSellValue);
                // Buy adds the buy value.
                if (evaluationMaximumQuantityRequestInfo.OrderSign == CYVIVELOrderSign.Buy)
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderSign, CYVIVELConstants.OrderSignBuyValue);
                // Same mapping as ValidateNewOrder, except that each listed case also sends
                // ExpiryDate with EmptyValue.
                switch (evaluationMaximumQuantityRequestInfo.TimeParameterType)
                {
                    // Day sends its code with an empty expiry date.
                    case CYVIVELTimeParameterType.Day:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueDay);
                        // Sent with EmptyValue in every listed case; for GoodTillDate the real
                        // expiry goes in the day, month and year or Value parameters instead.
                        httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryDate, CYVIVELConstants.EmptyValue);
                        break;
                    // GoodTillDate sends its code, an empty ExpiryDate, and the expiry chosen
                    // below.
                    case CYVIVELTimeParameterType.GoodTillDate:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueGoodTillDate);
                        httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryDate, CYVIVELConstants.EmptyValue);
                        // GTY sends day, month and year; GTX sends a count of days.
                        switch (evaluationMaximumQuantityRequestInfo.GoodTillDateOrderType)
                        {
                            // Date parts are sent as separate strings.
                            case CYVIVELGoodTillDateOrderType.GTY:
                                httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryDay, ConversionUtils.ToString(evaluationMaximumQuantityRequestInfo.GoodTillDate.Day));
                                httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryMonth, ConversionUtils.ToString(evaluationMaximumQuantityRequestInfo.GoodTillDate.Month));
                                httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryYear, ConversionUtils.ToString(evaluationMaximumQuantityRequestInfo.GoodTillDate.Year));
                                break;
                            // Count of days under Value.
                            case CYVIVELGoodTillDateOrderType.GTX:
                                httpDataRequest.Parameters.Add(CYVIVELConstants.Value, ConversionUtils.ToString(evaluationMaximumQuantityRequestInfo.ExpiryDays));
                                break;
                        }
                        break;
                    // The remaining time types send their code with an empty expiry.
                    case CYVIVELTimeParameterType.FillOrKill:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueFillOrKill);
                        httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryDate, CYVIVELConstants.EmptyValue);
                        break;
                    case CYVIVELTimeParameterType.AutomaticMatch:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueAutomaticMatch);
                        httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryDate, CYVIVELConstants.EmptyValue);
                        break;
                    case CYVIVELTimeParameterType.ClosingAuction:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueClosingAuction);
                        httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryDate, CYVIVELConstants.EmptyValue);
                        break;
                    case CYVIVELTimeParameterType.ClosingSession:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueClosingSession);
                        httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryDate, CYVIVELConstants.EmptyValue);
                        break;
                    case CYVIVELTimeParameterType.AxessOpeningAuction1:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueAxessOpeningAuction1);
                        httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryDate, CYVIVELConstants.EmptyValue);
                        break;
                    case CYVIVELTimeParameterType.AxessOpeningAuction2:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.TimeParameter, CYVIVELConstants.TimeParameterValueAxessOpeningAuction2);
                        httpDataRequest.Parameters.Add(CYVIVELConstants.ExpiryDate, CYVIVELConstants.EmptyValue);
                        break;
                }

                // As in ValidateNewOrder: the shown quantity is sent only when set and above zero.
                if (evaluationMaximumQuantityRequestInfo.DiscolsedQuantity.HasValue && evaluationMaximumQuantityRequestInfo.DiscolsedQuantity.Value > 0)
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderShowQunatity, ConversionUtils.ToString(evaluationMaximumQuantityRequestInfo.DiscolsedQuantity.Value));

                // Minimum fill is sent whenever it has a value, including 0.
                if (evaluationMaximumQuantityRequestInfo.MinimumFillQuantity.HasValue)
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderMinimumFillQuantity, ConversionUtils.ToString(evaluationMaximumQuantityRequestInfo.MinimumFillQuantity.Value));

                // AccountIdFormat gets the same seven values that ValidateNewOrder passes to
                // OrderPortfolio, including the empty fifth value.
                httpDataRequest.Parameters.Add(CYVIVELConstants.AccountId, string.Format(CYVIVELConstants.AccountIdFormat, evaluationMaximumQuantityRequestInfo.PortfolioInfo.SecurityAccountBranchCode, evaluationMaximumQuantityRequestInfo.PortfolioInfo.PortfolioId, CYVIVELConstants.PortfolioFundAccountCode, CYVIVELConstants.PortfolioOrderGroup, string.Empty, evaluationMaximumQuantityRequestInfo.PortfolioInfo.CashAccountBranchCode, evaluationMaximumQuantityRequestInfo.PortfolioInfo.CashAccountCode));

                // The price type is read from OrderLimitPriceType; Limit adds the price and Market
                // adds only the type.
                switch (evaluationMaximumQuantityRequestInfo.OrderLimitPriceType)
                {
                    // Limit carries the limit price as a string.
                    case CYVIVELOrderPriceType.Limit:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.OrderPriceType, CYVIVELConstants.OrderPriceTypeValueLimit);
                        httpDataRequest.Parameters.Add(CYVIVELConstants.LimitPrice, ConversionUtils.ToString(evaluationMaximumQuantityRequestInfo.LimitPrice));
                        break;
                    // Market carries no price.
                    case CYVIVELOrderPriceType.Market:
                        httpDataRequest.Parameters.Add(CYVIVELConstants.OrderPriceType, CYVIVELConstants.OrderPriceTypeValueMarket);
                        break;
                }

                // Same market check on the full Symbol as in ValidateNewOrder.
                if (MarketsInfoService.Instance.IsCompanyInNomuParallelMarket(evaluationMaximumQuantityRequestInfo.Symbol))
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderVesitstedAccount, CYVIVELConstants.OrderVesitstedAccountNomuParallelMarketCompanyValue);
                else
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderVesitstedAccount, CYVIVELConstants.OrderVesitstedAccountNomuAndMainMarketCompaniesValue);

                // Order type, application type and customer code follow.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderType, CYVIVELConstants.OrderTypeValue);
                // Application type as on other requests.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Customer code comes from the request info.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, evaluationMaximumQuantityRequestInfo.GBSCustomerCode);

                // Version, client key and client type as in ValidateNewOrder.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Version, CYVIVELConstants.VersionValue);
                // Client key constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
                // Client type constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientType, CYVIVELConstants.ClientTypeValue);

                // A fresh epoch-millisecond timestamp.
                httpDataRequest.Parameters.Add(CYVIVELConstants.TimeStamp, GetOrderRequestTimeStamp());

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled as in the other data queries: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // On server failure the stored key is replaced with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELEvaluatingMaximumQuantityResponse responseObject = ParseResponseToObject<CYVIVELEvaluatingMaximumQuantityResponse>(response);

                // Return response
                return new CYVIVELResponse(true, this.parser.ParseEvaluatingMaximumQuantityResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(GetOrderToModifyInfo)

        /// <summary>
        /// Loads the current editable state of an order before a change. ModifyOrder needs the
        /// original values to decide what to send, and a null from the parser becomes FailToParse.
        /// </summary>
        public CYVIVELResponse GetOrderToModifyInfo(string gbsCustomerCode, string portfolioId, string securityAccountBranchCode, string gbsOrderNumber)
        {
            // Errors here are logged and returned as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Method name for loading the order to modify.
                httpDataRequest.MethodName = this.httpRequests.GetOrderToModifyInfoHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);
                // Version and client key, as in the other order calls.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Version, CYVIVELConstants.VersionValue);
                // Client key constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
                // Identifies the order by its broker order number.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ModifiedOrderGBSOrderNumber, gbsOrderNumber);
                // The format gets five values: branch, portfolio id, default sub-account code and
                // the default market code twice. ModifyOrder builds the same string.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ModifiedOrderSecuritySubAccountIdCombination, string.Format(CYVIVELConstants.OrderModificationSecuritySubAccountIdCombinationFormat, securityAccountBranchCode, portfolioId, CYVIVELConstants.PortfolioHoldingDefaultSecuritySubAccountCode, CYVIVELConstants.OrderModificationDefaultMarketCode, CYVIVELConstants.OrderModificationDefaultMarketCode));
                // EditingStatus is sent empty, as ModifyOrder also does.
                httpDataRequest.Parameters.Add(CYVIVELConstants.EditingStatus, CYVIVELConstants.EmptyValue);

                // Application type and customer code come last.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Customer code argument.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, gbsCustomerCode);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled as in the other data queries: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // On server failure the stored key is replaced with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELOrderToModifyInfoResponse responseObject = ParseResponseToObject<CYVIVELOrderToModifyInfoResponse>(response);

                // Return response
                CYVIVELOrderToModifyInfo modifyOrderInfo = this.parser.ParseOrderToModifyInfoResponse(responseObject);

                // A reply that cannot be mapped returns FailToParse.
                if (modifyOrderInfo == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.FailToParse);

                // Success carries the parsed order info as payload.
                return new CYVIVELResponse(true, modifyOrderInfo, CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(ModifyOrder)

        /// <summary>
        /// Sends only the fields that differ from the original order, plus a list with one edit
        /// code per changed field. For example, limit 10.5 kept and quantity 100 changed to 200
        /// sends just the new quantity and the quantity code.
        /// </summary>
        public CYVIVELResponse ModifyOrder(CYVIVELModifyOrderRequestInfo modifyOrderRequestInfo)
        {
            // The throw in the time-type switch and any null ExpiryDate read through .Value land
            // in the catch and end as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Method name for modifying an order.
                httpDataRequest.MethodName = this.httpRequests.ModifyOrderHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.OrderModificationReferrerValue);

                // Filled in this order: price, quantity, shown quantity, then time type or expiry.
                // It is sent even when empty.
                var editedValuesArray = new List<string>();

                // Check order price type to determine the limit price
                if (modifyOrderRequestInfo.PriceType != modifyOrderRequestInfo.OriginalPriceType)
                {
                    // The price type changed: switching to Market sends a market marker in place
                    // of a price, and switching to Limit sends the new limit price. Both record
                    // the price edit code.
                    if (modifyOrderRequestInfo.PriceType == CYVIVELOrderPriceType.Market)
                        httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationLimitPrice, CYVIVELConstants.OrderModificationLimitPriceMarketValue);
                    else
                        httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationLimitPrice, ConversionUtils.ToString(modifyOrderRequestInfo.LimitPrice));

                    // The price edit code is recorded once, whichever way the type changed.
                    editedValuesArray.Add(CYVIVELConstants.OrderModificationLimitPriceEditedValue);
                }
                else if (modifyOrderRequestInfo.PriceType == CYVIVELOrderPriceType.Limit)
                {
                    // Same type and Limit: the price is sent only when it differs from the
                    // original; with type Market unchanged, nothing about price is sent.
                    if (modifyOrderRequestInfo.LimitPrice != modifyOrderRequestInfo.OriginalLimitPrice)
                    {
                        // New limit price as a string.
                        httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationLimitPrice, ConversionUtils.ToString(modifyOrderRequestInfo.LimitPrice));
                        // Recorded with the same price edit code.
                        editedValuesArray.Add(CYVIVELConstants.OrderModificationLimitPriceEditedValue);
                    }
                }

                // Check new quantity
                if (modifyOrderRequestInfo.Quantity != modifyOrderRequestInfo.OriginalQuantity)
                {
                    // A changed quantity is sent with its edit code.
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationQuantity, ConversionUtils.ToString(modifyOrderRequestInfo.Quantity));
                    // Quantity edit code.
                    editedValuesArray.Add(CYVIVELConstants.OrderModificationQuantityEditedValue);
                }

                // Check new discolsedQuantity if it is changed
                if ((modifyOrderRequestInfo.DiscolsedQuantity != modifyOrderRequestInfo.OriginalDiscolsedQuantity) &&
                    !((modifyOrderRequestInfo.OriginalDiscolsedQuantity == null) && (modifyOrderRequestInfo.DiscolsedQuantity == 0)))
                {
                    // Treats an absent original and a new 0 as equal. Original null with new 0
                    // sends nothing, original null with new 50 sends "50", and original 50 with
                    // new 0 sends "0".
                    httpDataRequest.Parameters.Add(CYVIVELConstants.OrderShowQunatity, ConversionUtils.ToString(modifyOrderRequestInfo.DiscolsedQuantity));
                    // Shown quantity edit code.
                    editedValuesArray.Add(CYVIVELConstants.OrderModificationShowQunatityEditedValue);
                }
                
                // Check new time parameter
                if (modifyOrderRequestInfo.TimeParameterType != modifyOrderRequestInfo.OriginalTimeParameterType)
                {
                    // A changed time type sends its modification code and matching edit code.
                    // GoodTillDate also sends the expiry in OrderModificationExpiryDateFormat and
                    // needs ExpiryDate to have a value.
                    switch (modifyOrderRequestInfo.TimeParameterType)
                    {
                        // Day sends its code and edit code.
                        case CYVIVELTimeParameterType.Day:
                            httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationTimeParameter, CYVIVELConstants.OrderModificationTimeParameterDayValue);
                            editedValuesArray.Add(CYVIVELConstants.OrderModificationTimeParameterDayEditedValue);
                            break;
                        // GoodTillDate sends its code, the formatted expiry date and its edit
                        // code.
                        case CYVIVELTimeParameterType.GoodTillDate:
                            httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationTimeParameter, CYVIVELConstants.OrderModificationTimeParameterGoodTillDateValue);
                            // ExpiryDate.Value throws when no date is set, so a GoodTillDate
                            // change without a date ends as RequestError.
                            httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationExpiryDate, ConversionUtils.ToString(modifyOrderRequestInfo.ExpiryDate.Value, CYVIVELConstants.OrderModificationExpiryDateFormat));
                            editedValuesArray.Add(CYVIVELConstants.OrderModificationTimeParameterGoodTillDateEditedValue);
                            break;
                        // The remaining types send only their code and edit code.
                        case CYVIVELTimeParameterType.FillOrKill:
                            httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationTimeParameter, CYVIVELConstants.OrderModificationTimeParameterFillOrKillValue);
                            editedValuesArray.Add(CYVIVELConstants.OrderModificationTimeParameterFillOrKillEditedValue);
                            break;
                        // Automatic match.
                        case CYVIVELTimeParameterType.AutomaticMatch:
                            httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationTimeParameter, CYVIVELConstants.OrderModificationTimeParameterAutomaticMatchValue);
                            editedValuesArray.Add(CYVIVELConstants.OrderModificationTimeParameterAutomaticMatchEditedValue);
                            break;
                        // Closing auction.
                        case CYVIVELTimeParameterType.ClosingAuction:
                            httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationTimeParameter, CYVIVELConstants.OrderModificationTimeParameterClosingAuctionValue);
                            editedValuesArray.Add(CYVIVELConstants.OrderModificationTimeParameterClosingAuctionEditedValue);
                            break;
                        // Closing session.
                        case CYVIVELTimeParameterType.ClosingSession:
                            httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationTimeParameter, CYVIVELConstants.OrderModificationTimeParameterClosingSessionValue);
                            editedValuesArray.Add(CYVIVELConstants.OrderModificationTimeParameterClosingSessionEditedValue);
                            break;
                        // First opening auction.
                        case CYVIVELTimeParameterType.AxessOpeningAuction1:
                            httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationTimeParameter, CYVIVELConstants.OrderModificationTimeParameterAxessOpeningAuction1Value);
                            editedValuesArray.Add(CYVIVELConstants.OrderModificationTimeParameterAxessOpeningAuction1EditedValue);
                            break;
                        // Second opening auction.
                        case CYVIVELTimeParameterType.AxessOpeningAuction2:
                            httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationTimeParameter, CYVIVELConstants.OrderModificationTimeParameterAxessOpeningAuction2Value);
                            editedValuesArray.Add(CYVIVELConstants.OrderModificationTimeParameterAxessOpeningAuction2EditedValue);
                            break;
                        // A time type without a mapping throws before any request is sent; the
                        // catch logs it and returns RequestError.
                        default:
                            throw new Exception("CYVIVEL modify order - time parameter for modification - '" + modifyOrderRequestInfo.TimeParameterType.ToString() + "' is not implemented");
                    }
                }
                // Check new expiry date
                else if (modifyOrderRequestInfo.TimeParameterType == CYVIVELTimeParameterType.GoodTillDate)
                {
                    // Same type and still GoodTillDate: the expiry is compared first as a
                    // nullable, then by its underlying value. Only a real difference adds the
                    // good-till-date edit code and the formatted new date.
                    if (modifyOrderRequestInfo.ExpiryDate != modifyOrderRequestInfo.OriginalExpiryDate)
                    {
                        // Runs only when the nullable comparison differs; if either side is null,
                        // .Value throws and the method returns RequestError.
                        if (!(modifyOrderRequestInfo.ExpiryDate.Value.Equals(modifyOrderRequestInfo.OriginalExpiryDate.Value)))
                        {
                            // The edit code is the same one used when switching to GoodTillDate.
                            editedValuesArray.Add(CYVIVELConstants.OrderModificationTimeParameterGoodTillDateEditedValue);
                            httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationExpiryDate, ConversionUtils.ToString(modifyOrderRequestInfo.ExpiryDate.Value, CYVIVELConstants.OrderModificationExpiryDateFormat));
                        }
                    }
                }

                // The edit list is added as an object, as the status list is in
                // OrderSearchInquiry.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationEditedValues, editedValuesArray);

                // Identifies the order by its broker order number.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ModifiedOrderGBSOrderNumber, modifyOrderRequestInfo.GBSOrderNumber);

                // Same five-part combination as GetOrderToModifyInfo, built from the request
                // info's branch code and portfolio id.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationSecuritySubAccountIdCombination, string.Format(CYVIVELConstants.OrderModificationSecuritySubAccountIdCombinationFormat, modifyOrderRequestInfo.SecurityAccountBranchCode, modifyOrderRequestInfo.PortfolioId, CYVIVELConstants.PortfolioHoldingDefaultSecuritySubAccountCode, CYVIVELConstants.OrderModificationDefaultMarketCode, CYVIVELConstants.OrderModificationDefaultMarketCode));

                // EditingStatus is sent empty, as in GetOrderToModifyInfo.
                httpDataRequest.Parameters.Add(CYVIVELConstants.EditingStatus, CYVIVELConstants.EmptyValue);

                // Version, client key, application type and customer code come last.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Version, CYVIVELConstants.VersionValue);
                // Client key constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
                // Application type constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Customer code comes from the request info.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, modifyOrderRequestInfo.GBSCustomerCode);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled as in the other data queries: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // On server failure the stored key is replaced with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELOrderModifyResponse responseObject = ParseResponseToObject<CYVIVELOrderModifyResponse>(response);

                // Return response
                CYVIVELOrderModifyInfo modifyOrderInfo = this.parser.ParseOrderModifyResponse(responseObject);

                // A reply that cannot be mapped returns FailToParse.
                if (modifyOrderInfo == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.FailToParse);

                // Success carries the parsed modification info as payload.
                return new CYVIVELResponse(true, modifyOrderInfo, CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(CancelOrderConfirmation)

        /// <summary>
        /// Sends an order cancellation, identified by order number and insertion date, and returns
        /// the parsed confirmation.
        /// </summary>
        public CYVIVELResponse CancelOrderConfirmation(string gbsCustomerCode, CYVIVELPortfolioInfo portfolio, CYVIVELOrderInfo orderInfo)
        {
            // Errors here are logged and returned as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Method name for cancel confirmation.
                httpDataRequest.MethodName = this.httpRequests.CancelOrderConfirmationHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);

                // Order number and insertion date together pick the order, as in GetOrderDetails.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSOrderNumber, orderInfo.GBSOrderNumber);
                // Insertion date in the same format GetOrderDetails uses.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderInsertionDate, ConversionUtils.ToString(orderInfo.InsertionDate, CYVIVELConstants.OrderInsertionDateFormat));
                // A fixed edit value marks the request as a cancellation.
                httpDataRequest.Parameters.Add(CYVIVELConstants.CancelOrderEditVal, CYVIVELConstants.CancelOrderEditValueValue);
                // Sent under the order modification key but built with the two-part portfolio
                // format from the portfolio's branch and the order's PortfolioId.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderModificationSecuritySubAccountIdCombination, string.Format(CYVIVELConstants.OrderPortfolioSecuritySubAccountIdCombinationFormat, portfolio.SecurityAccountBranchCode, orderInfo.PortfolioId));
                // Default sub-account code, as in ConfirmNewOrder.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SecuritySubAccountCode, CYVIVELConstants.PortfolioHoldingDefaultSecuritySubAccountCode);

                // Version, client key, application type and customer code come last.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Version, CYVIVELConstants.VersionValue);
                // Client key constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
                // Application type constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Customer code argument.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, gbsCustomerCode);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled as in the other data queries: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // On server failure the stored key is replaced with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELCancelOrderConfirmationResponse responseObject = ParseResponseToObject<CYVIVELCancelOrderConfirmationResponse>(response);

                // Return response
                return new CYVIVELResponse(true, this.parser.ParseCancelOrderConfirmationResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(KeepAlive)

        /// <summary>
        /// Sends a minimal request for the customer and returns the parsed reply. It refreshes
        /// LastRequestTimeStamp like any other request.
        /// </summary>
        public CYVIVELResponse KeepAlive(string gbsCustomerCode)
        {
            // Errors here are logged and returned as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Method name for keep-alive.
                httpDataRequest.MethodName = this.httpRequests.KeepAliveHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);
                // Only referrer, application type and customer code are sent.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Customer code argument.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, gbsCustomerCode);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;

                // Handled as in the other data queries: null body, then IsSuccess, then parse.
                string response = httpDataRequest.Perform();

                // Check response
                if (response == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // A failed keep-alive also replaces the stored key with the one in ErrorInfo.
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Parse response
                CYVIVELKeepAliveResponse responseObject = ParseResponseToObject<CYVIVELKeepAliveResponse>(response);

                // Return response
                return new CYVIVELResponse(true, this.parser.ParseKeepAliveResponse(responseObject), CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(CashTransferFromPortfolio)

        /// <summary>
        /// Requests a cash transfer out of one portfolio. The reply body is not parsed: success
        /// returns the boolean true, and failure follows the usual ErrorInfo path.
        /// </summary>
        public CYVIVELResponse CashTransferFromPortfolio(string gbsCustomerCode, CYVIVELPortfolioInfo portfolio, double valueToTransfer)
        {
            // Errors here are logged and returned as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Method name for the outgoing transfer.
                httpDataRequest.MethodName = this.httpRequests.CashTransferFromPortfolioHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferFromRandomKey, CYVIVELConstants.FundTransferFromReferrerValue);
                // Fixed language, referrer and cash credit type.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Lang, CYVIVELConstants.LangValue);
                // Referrer constant, in addition to the value above.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);
                // Cash credit type code.
                httpDataRequest.Parameters.Add(CYVIVELConstants.CreditType, CYVIVELConstants.CreditTypeCashCode);

                // Source account fields come straight from the portfolio: branch, id, sub-account
                // code and name.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferFromAccountBranchCode, portfolio.SecurityAccountBranchCode);
                // Portfolio id as the source account id.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferFromAccountID, portfolio.PortfolioId);
                // The portfolio's own sub-account code.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferFromSubAccountCode, portfolio.SecuritySubAccountCode);
                // The portfolio name is sent as given.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferFromAccountName, portfolio.PortfolioName);
                // The amount is formatted by ConversionUtils; no range check is made here, so zero
                // or negative values go to the server as they are.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferFromValue, ConversionUtils.ToString(valueToTransfer));

                // The fee item identity is the cash branch and cash account code joined by
                // PortfolioCashAccountFormat.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferFromTransactionFeesItemIdentity, string.Format(CYVIVELConstants.PortfolioCashAccountFormat, portfolio.CashAccountBranchCode, portfolio.CashAccountCode));
                // Currency of the portfolio's cash account.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferFromAccountCurrency, portfolio.CurrencyCode);
                // Fee type constant for this transfer.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferFromTransactionFeesType, CYVIVELConstants.FundTransferFromTransactionFeesTransferValue);

                // Fund transfer type constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderFundTransferType, CYVIVELConstants.OrderFundTransferTypeValue);

                // Two-part combination from branch and portfolio id, plus the default sub-account
                // code on the next line.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SecuritySubAccountIdCombination, string.Format(CYVIVELConstants.OrderPortfolioSecuritySubAccountIdCombinationFormat, portfolio.SecurityAccountBranchCode, portfolio.PortfolioId));
                // Default sub-account code.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SecuritySubAccountCode, CYVIVELConstants.PortfolioHoldingDefaultSecuritySubAccountCode);
                // Version, client key, application type and customer code come last.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Version, CYVIVELConstants.VersionValue);
                // Client key constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
                // Application type constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Customer code argument.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, gbsCustomerCode);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;
                // Only a null body counts as a transport failure; a non-null body is not inspected
                // further.
                if (httpDataRequest.Perform() == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // Check response
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest after the key was refreshed.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Return response
                return new CYVIVELResponse(true, true, CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(CashTransferBetweenPortfolios)

        /// <summary>
        /// Moves cash from one portfolio to another. Both sides are described field by field, the
        /// currency comes from the source portfolio, and success returns the boolean true without
        /// parsing the body.
        /// </summary>
        public CYVIVELResponse CashTransferBetweenPortfolios(string gbsCustomerCode, CYVIVELPortfolioInfo fromPortfolio, CYVIVELPortfolioInfo toPortfolio, double valueToTransfer)
        {
            // Errors here are logged and returned as RequestError.
            try
            {
                // Create HTTP data request
                CYVIVELHttpDataRequest httpDataRequest = new CYVIVELHttpDataRequest();
                // Method name for the internal transfer.
                httpDataRequest.MethodName = this.httpRequests.CashTransferBetweenPortfoliosHttpRequest;

                // Prepare request parameters
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalRandomKey, CYVIVELConstants.FundTransferInternalReferrerValue);
                // Fixed language, referrer and cash credit type.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Lang, CYVIVELConstants.LangValue);
                // Referrer constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Referrer, CYVIVELConstants.ReferrerValue);
                // Cash credit type code.
                httpDataRequest.Parameters.Add(CYVIVELConstants.CreditType, CYVIVELConstants.CreditTypeCashCode);

                // Source side: cash account identity, branch, id, sub-account code and name.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalFromTransactionFeesItemIdentity, string.Format(CYVIVELConstants.PortfolioCashAccountFormat, fromPortfolio.CashAccountBranchCode, fromPortfolio.CashAccountCode));
                // Source security branch code.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalFromAccountBranchCode, fromPortfolio.SecurityAccountBranchCode);
                // Source portfolio id.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalFromAccountID, fromPortfolio.PortfolioId);
                // Source sub-account code.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalFromSubAccountCode, fromPortfolio.SecuritySubAccountCode);
                // Source portfolio name.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalFromAccountName, fromPortfolio.PortfolioName);

                // Destination side, built the same way from toPortfolio.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalToTransactionFeesItemIdentity, string.Format(CYVIVELConstants.PortfolioCashAccountFormat, toPortfolio.CashAccountBranchCode, toPortfolio.CashAccountCode));
                // Destination security branch code.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalToAccountBranchCode, toPortfolio.SecurityAccountBranchCode);
                // Destination portfolio id.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalToAccountID, toPortfolio.PortfolioId);
                // Destination sub-account code.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalToSubAccountCode, toPortfolio.SecuritySubAccountCode);
                // Destination portfolio name.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalToAccountName, toPortfolio.PortfolioName);

                // The amount is formatted by ConversionUtils with no range check here.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalValue, ConversionUtils.ToString(valueToTransfer));
                // Only the source portfolio's currency is sent; the destination's currency is not.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalAccountCurrency, fromPortfolio.CurrencyCode);

                // Fee type and transfer type constants.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalTransactionFeesType, CYVIVELConstants.FundTransferInternalTransactionFeesTransferValue);
                // Fund transfer type constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.OrderFundTransferType, CYVIVELConstants.OrderFundTransferTypeValue);

                // Built with PortfolioCashAccountFormat from the source portfolio's security
                // branch and id.
                httpDataRequest.Parameters.Add(CYVIVELConstants.FundTransferInternalSecuritySubAccountIdCombination, string.Format(CYVIVELConstants.PortfolioCashAccountFormat, fromPortfolio.SecurityAccountBranchCode, fromPortfolio.PortfolioId));
                // Default sub-account code.
                httpDataRequest.Parameters.Add(CYVIVELConstants.SecuritySubAccountCode, CYVIVELConstants.PortfolioHoldingDefaultSecuritySubAccountCode);

                // Version, client key, application type and customer code come last.
                httpDataRequest.Parameters.Add(CYVIVELConstants.Version, CYVIVELConstants.VersionValue);
                // Client key constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ClientKey, CYVIVELConstants.ClientKeyValue);
                // Application type constant.
                httpDataRequest.Parameters.Add(CYVIVELConstants.ApplicationType, CYVIVELConstants.ApplicationTypeValue);
                // Customer code argument.
                httpDataRequest.Parameters.Add(CYVIVELConstants.GBSCustomerCode, gbsCustomerCode);

                // Perform request
                LastRequestTimeStamp = DateTime.Now;
                // Only a null body counts as a transport failure; a non-null body is not inspected
                // further.
                if (httpDataRequest.Perform() == null)
                    return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);

                // Check response
                if (httpDataRequest.IsSuccess == false)
                {
                    // Update encryption key
                    this.EncryptionKey = httpDataRequest.ErrorInfo.EncryptionKeyInfo;

                    // Returns ErrorInfo with InvalidRequest after the key was refreshed.
                    return new CYVIVELResponse(false, httpDataRequest.ErrorInfo, CYVIVELErrorCode.InvalidRequest);
                }

                // Return response
                return new CYVIVELResponse(true, true, CYVIVELErrorCode.NONE);
            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #region Method(RegisterFentaFenUser)

        /// <summary>
        /// Registers the user name with the broker through BrokersController instead of an HTTP
        /// request built here, so LastRequestTimeStamp and EncryptionKey are not touched. The
        /// broker's response object is the payload on both success and failure.
        /// </summary>
        public CYVIVELResponse RegisterFentaFenUser(string username)
        {
            // An exception from the registration is logged and returns RequestError with no
            // payload.
            try
            {
                // Register user at the broker
                BrokerRegisterUserResponse registerResponse = BrokersController.RegisterUser(CYVIVELService.Instance, username, CYVIVELService.Instance.IsTILAExpired);

                // Any failure is reported as UsernameRegisteredInAnotherService, whatever the
                // broker's reason.
                if (registerResponse.IsSuccess)
                {
                    // Only a successful registration stores the user name in the shared
                    // subscriptions service.
                    CurrentSubscriptionsService.Instance.ALNORACaptialUser = username;

                    // IsSuccess is passed through, so the flag in the returned response matches
                    // the broker's result.
                    return new CYVIVELResponse(registerResponse.IsSuccess, registerResponse, CYVIVELErrorCode.NONE);
                }
                else
                    return new CYVIVELResponse(registerResponse.IsSuccess, registerResponse, CYVIVELErrorCode.UsernameRegisteredInAnotherService);

            }
            catch (Exception ex)
            {
                // Logs the exception; the method then returns RequestError with no payload.
                ServerLogger.Instance.LogError(ex);
            }

            // If any problem occurred
            return new CYVIVELResponse(false, null, CYVIVELErrorCode.RequestError);
        }

        #endregion

        #endregion

    }

    #endregion

}
