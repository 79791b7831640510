/*
 * Client side of account creation and password recovery over HTTP. Each public method builds a
 * fresh DataRequest that needs no valid token, binds one TickerChartAccountHttpRequest method,
 * adds named parameters and performs it. It then maps the JToken result into a
 * TickerChartAccountRespone, checking session expiry first, then a missing result, then a rejected
 * result, then success with a typed payload. One OTP token is kept per instance and shared by both
 * flows. A send-OTP call must therefore succeed on the same instance before the verify, AddUser or
 * ChangePassword calls that send it.
 */
namespace TickerChartLive.Loaders.TickerChartAccount
{
    public class TickerChartAccountLoader
    {
        /// <summary>
        /// The single HTTP helper whose methods every request here binds. It is created with the
        /// loader and never replaced.
        /// </summary>
        private TickerChartAccountHttpRequest httpRequest = new TickerChartAccountHttpRequest();

        /// <summary>
        /// Token from the most recent successful send-OTP reply. It starts empty and is replaced
        /// only in ReturnSendOTPResultResponse. Resends, both verify calls, AddUser and
        /// ChangePassword send it.
        /// </summary>
        private string otpToken = string.Empty;

        /// <summary>
        /// Asks the server whether a user name exists. Success needs both a non-null result and
        /// IsSuccess, and the payload is then a CheckIfExistResponse. Any other non-expired outcome
        /// gives ERROR_FailureResponse with no payload.
        /// </summary>
        public TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone IsUserNameIsAlreadyExist(string userName)
        {
            TickerChartLive.Loaders.Base.DataRequest request = new TickerChartLive.Loaders.Base.DataRequest();
            request.NeedAValidToken = false;
            request.MethodName = new TickerChartLive.Loaders.Base.BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(this.httpRequest.CheckIfUserNameExist);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(-1982731255 ^ -1982913725), userName);
            Newtonsoft.Json.Linq.JToken result = request.Perform();
            // Session expiry is checked before the result, so an expired session yields false,
            // true, null and ERROR_SessionExpired even if a body came back.
            return (!request.IsSessionExpired)
                ? (((result != null && request.IsSuccess))
                    ? new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(true, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.CheckIfExistResponse>(result
                        .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_Success)
                    : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_FailureResponse))
                : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, true, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_SessionExpired);
        }

        /// <summary>
        /// Same flow as the user-name check but binds CheckIfEmailExist. The value passed in is
        /// sent as the single parameter, and the payload is again a CheckIfExistResponse.
        /// </summary>
        public TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone IsEmailIsAlreadyExist(string userName)
        {
            TickerChartLive.Loaders.Base.DataRequest request = new TickerChartLive.Loaders.Base.DataRequest();
            request.NeedAValidToken = false;
            request.MethodName = new TickerChartLive.Loaders.Base.BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(this.httpRequest.CheckIfEmailExist);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(-553394129 ^ -552288433), userName);
            Newtonsoft.Json.Linq.JToken result = request.Perform();
            return (!request.IsSessionExpired)
                ? (((result != null && request.IsSuccess))
                    ? new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(true, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.CheckIfExistResponse>(result
                        .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_Success)
                    : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_FailureResponse))
                : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, true, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_SessionExpired);
        }

        /// <summary>
        /// Same flow for a mobile number via CheckIfMobileExist, with identical result mapping and
        /// a CheckIfExistResponse payload.
        /// </summary>
        public TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone IsMobileAlreadyExist(string userName)
        {
            TickerChartLive.Loaders.Base.DataRequest request = new TickerChartLive.Loaders.Base.DataRequest();
            request.NeedAValidToken = false;
            request.MethodName = new TickerChartLive.Loaders.Base.BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(this.httpRequest.CheckIfMobileExist);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(2086189940 ^ 2085610936), userName);
            Newtonsoft.Json.Linq.JToken result = request.Perform();
            return (!request.IsSessionExpired)
                ? (((result != null && request.IsSuccess))
                    ? new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(true, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.CheckIfExistResponse>(result
                        .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_Success)
                    : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_FailureResponse))
                : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, true, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_SessionExpired);
        }

        /// <summary>
        /// Requests an OTP for a new account. A first request sends an empty token, and a resend
        /// sends the token kept from the previous successful send. On success the reply goes
        /// through ReturnSendOTPResultResponse, which also stores the new token.
        /// </summary>
        public TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone CreateAccountSendOTP(bool isResend, string mobile, string mobileHash, string timeStamp)
        {
            TickerChartLive.Loaders.Base.DataRequest request = new TickerChartLive.Loaders.Base.DataRequest();
            request.NeedAValidToken = false;
            request.MethodName = new TickerChartLive.Loaders.Base.BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(this.httpRequest.CreateAccountSendOTP);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(-(-1494326397)) ^ 1493395145), isResend ? this.otpToken : "");
            // The hash is lower-cased before sending, so the caller must pass a non-null hash
            // because ToLower is called on it. The mobile number itself is sent as given.
            request.Parameters.Add(bv.ajj.tE1kD1vbB(791952941 ^ 791334135), mobileHash.ToLower());
            request.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(-2113494886 + 1348156814) ^ -763417390), timeStamp);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(955612057 ^ 954344789), mobile);
            // The language string is lower-cased here, unlike the GUID request, which sends it
            // unchanged.
            request.Parameters.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23182024), Common.GlobalFlags.ApplicationLanguageString.ToLower());
            Newtonsoft.Json.Linq.JToken result = request.Perform();
            // There are four outcomes: expired session; null result, giving ERROR_FailureResponse;
            // a result not judged successful, deserialized as TickerChartAccountInvalidResponse
            // with ERROR_InvalidResponse and isSuccess false; or success. Only success touches
            // otpToken, so a rejected resend keeps the earlier token.
            return (!request.IsSessionExpired)
                ? ((result != null) ? ((!request.IsSuccess) ? new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountInvalidResponse>(result
                              .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_InvalidResponse)
                              : this.ReturnSendOTPResultResponse(result
                              .ToString())) : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, null, TickerChartLive_Properties.CreateAccountErrorCode
                              .ERROR_FailureResponse))
                : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, true, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_SessionExpired);
        }

        /// <summary>
        /// Checks the given code together with the token kept from the last successful send. Before
        /// any such send, that token is empty. A successful reply is parsed into VerifyOTPResponse,
        /// and the mapping otherwise matches the send call.
        /// </summary>
        public TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone CreateAccountVerifyOTP(string code)
        {
            TickerChartLive.Loaders.Base.DataRequest request = new TickerChartLive.Loaders.Base.DataRequest();
            request.NeedAValidToken = false;
            request.MethodName = new TickerChartLive.Loaders.Base.BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(this.httpRequest.CreateAccountVerfiyOTP);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -681806889), this.otpToken);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955774453), code);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(-(-326180897)) ^ 325344171), Common.GlobalFlags.ApplicationLanguageString.ToLower());
            Newtonsoft.Json.Linq.JToken result = request.Perform();
            // isSuccess true reflects request.IsSuccess only. The server's own success field sits
            // inside the VerifyOTPResponse payload and is not consulted here.
            return (!request.IsSessionExpired)
                ? ((result != null) ? ((!request.IsSuccess) ? new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountInvalidResponse>(result
                              .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_InvalidResponse)
                    : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(true, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.VerifyOTPResponse>(result
                        .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_Success)) : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, null, TickerChartLive_Properties.CreateAccountErrorCode
                        .ERROR_FailureResponse))
                : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, true, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_SessionExpired);
        }

        /// <summary>
        /// Creates the account from the six profile fields plus the stored OTP token, so it depends
        /// on an earlier successful send on this instance. Success carries an AddUserResponse.
        /// </summary>
        public TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone AddUser(string userName, string password, string email, string fullName, string country, string mobile)
        {
            TickerChartLive.Loaders.Base.DataRequest request = new TickerChartLive.Loaders.Base.DataRequest();
            request.NeedAValidToken = false;
            request.MethodName = new TickerChartLive.Loaders.Base.BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(this.httpRequest.AddUser);
            // Only the token is sent here, not the OTP code. Without a prior successful send it
            // goes out empty.
            request.Parameters.Add(bv.ajj.tE1kD1vbB(834744009 ^ 835966077), this.otpToken);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 977623269), userName);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(784771252 ^ 785931150), password);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(896650702 ^ 895914670), email);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(896650702 ^ 896482986), fullName);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(-1391946383 ^ -1391041015), country);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(164329923 ^ 165422863), mobile);
            Newtonsoft.Json.Linq.JToken result = request.Perform();
            // Uses the same four-way mapping as the verify calls, with AddUserResponse as the
            // success payload.
            return (!request.IsSessionExpired)
                ? ((result != null) ? ((!request.IsSuccess) ? new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountInvalidResponse>(result
                              .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_InvalidResponse)
                    : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(true, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.AddUserResponse>(result
                        .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_Success)) : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, null, TickerChartLive_Properties.CreateAccountErrorCode
                        .ERROR_FailureResponse))
                : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, true, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_SessionExpired);
        }

        /// <summary>
        /// Password recovery counterpart of CreateAccountSendOTP, with the same parameters,
        /// lower-casing and result mapping, but binding ForgetPasswordSendOTP. It writes the same
        /// otpToken field, so a successful send here replaces any token held from account creation.
        /// </summary>
        public TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone ForgetPasswordSendOTP(bool isResend, string mobile, string mobileHash, string timeStamp)
        {
            TickerChartLive.Loaders.Base.DataRequest request = new TickerChartLive.Loaders.Base.DataRequest();
            request.NeedAValidToken = false;
            request.MethodName = new TickerChartLive.Loaders.Base.BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(this.httpRequest.ForgetPasswordSendOTP);
            // Empty on a first request; the previously stored token on a resend.
            request.Parameters.Add(bv.ajj.tE1kD1vbB(-1127559149 ^ -1111617199 ^ 23477238), isResend ? this.otpToken : "");
            request.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1289335521), mobileHash.ToLower());
            request.Parameters.Add(bv.ajj.tE1kD1vbB(1390301532 ^ 1388356518), timeStamp);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(-542864607 >> 3 ^ -68956248), mobile);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738295813), Common.GlobalFlags.ApplicationLanguageString.ToLower());
            Newtonsoft.Json.Linq.JToken result = request.Perform();
            // Success goes through ReturnSendOTPResultResponse, which overwrites otpToken with the
            // new reply's token. Rejected or missing results leave the token unchanged.
            return (!request.IsSessionExpired)
                ? ((result != null) ? ((!request.IsSuccess) ? new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountInvalidResponse>(result
                              .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_InvalidResponse)
                              : this.ReturnSendOTPResultResponse(result
                              .ToString())) : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, null, TickerChartLive_Properties.CreateAccountErrorCode
                              .ERROR_FailureResponse))
                : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, true, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_SessionExpired);
        }

        /// <summary>
        /// Verifies a recovery code with the stored token. Results map exactly as in
        /// CreateAccountVerifyOTP, with VerifyOTPResponse as the payload.
        /// </summary>
        public TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone ForgetPasswordVerifyOTP(string code)
        {
            TickerChartLive.Loaders.Base.DataRequest request = new TickerChartLive.Loaders.Base.DataRequest();
            request.NeedAValidToken = false;
            request.MethodName = new TickerChartLive.Loaders.Base.BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(this.httpRequest.ForgetPasswordVerfiyOTP);
            // The token from the last successful send on this instance, whichever flow it came
            // from.
            request.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(546448557 + -294591704) ^ 252837217), this.otpToken);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(unchecked(-1882896407 + -1672498266) ^ 738855073), code);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(1065419940 << 5 ^ -264900854), Common.GlobalFlags.ApplicationLanguageString.ToLower());
            Newtonsoft.Json.Linq.JToken result = request.Perform();
            return (!request.IsSessionExpired)
                ? ((result != null) ? ((!request.IsSuccess) ? new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountInvalidResponse>(result
                              .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_InvalidResponse)
                    : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(true, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.VerifyOTPResponse>(result
                        .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_Success)) : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, null, TickerChartLive_Properties.CreateAccountErrorCode
                        .ERROR_FailureResponse))
                : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, true, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_SessionExpired);
        }

        /// <summary>
        /// Sends the new password with the stored OTP token, so it relies on an earlier successful
        /// send on this instance.
        /// </summary>
        public TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone ChangePassword(string newPassword)
        {
            TickerChartLive.Loaders.Base.DataRequest request = new TickerChartLive.Loaders.Base.DataRequest();
            request.NeedAValidToken = false;
            request.MethodName = new TickerChartLive.Loaders.Base.BaseDataRequest<Newtonsoft.Json.Linq.JToken>.DelegateMethodName(this.httpRequest.ChangePassword);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(-1522168350 ^ -1520730520), newPassword);
            request.Parameters.Add(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1816331276), this.otpToken);
            Newtonsoft.Json.Linq.JToken result = request.Perform();
            // A non-expired request not judged successful gives ERROR_FailureResponse with no
            // payload. Success deserializes the result into ChangePasswordResponse.
            return (!request.IsSessionExpired)
                ? ((!request.IsSuccess) ? new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, false, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_FailureResponse)
                    : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(true, false, Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.ChangePasswordResponse>(result
                        .ToString()), TickerChartLive_Properties.CreateAccountErrorCode.ERROR_Success))
                : new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(false, true, null, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_SessionExpired);
        }

        /// <summary>
        /// Shared by both send-OTP methods. It deserializes the reply into SendOTPResponse, stores
        /// its token for the later calls, and returns the reply as a successful payload with
        /// ERROR_Success.
        /// </summary>
        private TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone ReturnSendOTPResultResponse(string json)
        {
            TickerChartLive.Loaders.TickerChartAccount.Response.SendOTPResponse sendOTPResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<TickerChartLive.Loaders.TickerChartAccount.Response.SendOTPResponse>(json);
            // Overwritten on every successful send, including resends, so later calls use the
            // newest token. A reply without a token field sets it to null.
            this.otpToken = sendOTPResponse.Token;
            // Callers receive the whole SendOTPResponse, so TrailsCount and ResendTimeout reach
            // them through the payload.
            return new TickerChartLive.Loaders.TickerChartAccount.Response.TickerChartAccountRespone(true, false, sendOTPResponse, TickerChartLive_Properties.CreateAccountErrorCode.ERROR_Success);
        }
    }
}
