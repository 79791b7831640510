/*
 * Wraps the account HTTP endpoints: username, email and mobile availability checks, the
 * create-account OTP send and verify steps, adding a user, the forgot-password OTP send and verify
 * steps, and changing a password. Each public method builds a new HttpDataRequest, takes its URL
 * from the AppConfiguration singleton, and copies values from the caller's args dictionary into
 * query parameters, a JSON body, or both. The request is sent synchronously and the reply text is
 * parsed by ToJson. The class keeps no state between calls and does not enforce any order among
 * the steps.
 */
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Loaders.TickerChartAccount
{
    public class TickerChartAccountHttpRequest
    {
        /// <summary>
        /// Sends only the username as a request parameter. RequestMethod and
        /// NeedApplicationToBeConnected keep the defaults of HttpDataRequest. Indexing args throws
        /// KeyNotFoundException if the "username" key is absent.
        /// </summary>
        public JToken CheckIfUserNameExist(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_CheckUserNameIsAlreadyUsed;

            request.ContentType = RequestContentType.JSON;
            request.Params.Add(new clsHttpRequestParamsInfo("username", ConversionUtils.ToString(args["username"])));

            // Send blocks until the reply text arrives, and the reply is handed straight to
            // ToJson.
            string data = request.Send();

            JToken result = ToJson(data);

            return result;
        }

        /// <summary>
        /// Mirrors CheckIfUserNameExist, but points at the email link and sends the "email"
        /// parameter.
        /// </summary>
        public JToken CheckIfEmailExist(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_CheckEmailIsAlreadyUsed;

            request.ContentType = RequestContentType.JSON;
            request.Params.Add(new clsHttpRequestParamsInfo("email", ConversionUtils.ToString(args["email"])));

            string data = request.Send();

            JToken result = ToJson(data);

            return result;
        }

        public JToken CheckIfMobileExist(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_CheckMobileIsAlreadyUsed;

            request.ContentType = RequestContentType.JSON;
            // Of the three availability checks, only this one turns NeedApplicationToBeConnected
            // off.
            request.NeedApplicationToBeConnected = false;
            request.Params.Add(new clsHttpRequestParamsInfo("mobile", ConversionUtils.ToString(args["mobile"])));

            string data = request.Send();

            JToken result = ToJson(data);

            return result;
        }

        /// <summary>
        /// Splits its inputs between the query parameters and the body. The username and both
        /// verified flags go in the parameters, and only the mobile number goes in the JSON body.
        /// Every key read here must exist in args, including "uid".
        /// </summary>
        public JToken CreateAccountSendOTP(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_CreateAccount_SendOTP;
            request.RequestMethod = RequestMethod.POST;
            request.ContentType = RequestContentType.JSON;
            // The caller's uid is passed unchanged as the Authorization value of the request.
            request.Authorization = ConversionUtils.ToString(args["uid"]);
            request.Params.Add(new clsHttpRequestParamsInfo("username", ConversionUtils.ToString(args["username"])));
            request.Params.Add(new clsHttpRequestParamsInfo("email_otp_verified", ConversionUtils.ToString(args["email_otp_verified"])));
            request.Params.Add(new clsHttpRequestParamsInfo("mobile_otp_verified", ConversionUtils.ToString(args["mobile_otp_verified"])));
            var postData = new Dictionary<string, object>
            {
                { "mobile", ConversionUtils.ToString(args["mobile"]) }
            };

            request.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            string data = request.Send();

            JToken result = ToJson(data);

            return result;
        }

        /// <summary>
        /// Sends the username as a parameter and the OTP code in the body, under the same uid
        /// authorization used by CreateAccountSendOTP.
        /// </summary>
        public JToken CreateAccountVerfiyOTP(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_CreateAccount_VerfiyOTP;
            request.RequestMethod = RequestMethod.POST;
            request.ContentType = RequestContentType.JSON;
            request.Authorization = ConversionUtils.ToString(args["uid"]);
            request.Params.Add(new clsHttpRequestParamsInfo("username", ConversionUtils.ToString(args["username"])));
            var postData = new Dictionary<string, object>
            {
                { "otp", ConversionUtils.ToString(args["otp"]) }
            };

            request.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            string data = request.Send();

            JToken result = ToJson(data);

            return result;
        }

        /// <summary>
        /// Sends every user field in the JSON body and adds no query parameters.
        /// ConversionUtils.ToString turns each of the six values into a string before
        /// serialization, so the body holds only string values.
        /// </summary>
        public JToken AddUser(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_CreateAccount_AddUser;
            request.RequestMethod = RequestMethod.POST;
            request.ContentType = RequestContentType.JSON;
            request.Authorization = ConversionUtils.ToString(args["uid"]);
            var postData = new Dictionary<string, object>
            {
                { "username", ConversionUtils.ToString(args["username"]) },
                { "fullname", ConversionUtils.ToString(args["fullname"]) },
                { "country_code", ConversionUtils.ToString(args["country_code"]) },
                { "email", ConversionUtils.ToString(args["email"]) },
                { "gender", ConversionUtils.ToString(args["gender"]) },
                { "mobile", ConversionUtils.ToString(args["mobile"]) }
            };

            request.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            string data = request.Send();

            JToken result = ToJson(data);

            return result;
        }

        /// <summary>
        /// Puts mobile, email and username all in the parameters, so all three keys must be present
        /// in args even when the caller only has one of them. The email_otp_verified flag is the
        /// only value in the body.
        /// </summary>
        public JToken ForgetPasswordSendOTP(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_ForgetPassword_SendOTP;
            request.RequestMethod = RequestMethod.POST;
            request.ContentType = RequestContentType.JSON;
            request.Authorization = ConversionUtils.ToString(args["uid"]);
            // The forgot-password steps and ChangePassword all turn NeedApplicationToBeConnected
            // off.
            request.NeedApplicationToBeConnected = false;
            request.Params.Add(new clsHttpRequestParamsInfo("mobile", ConversionUtils.ToString(args["mobile"])));
            request.Params.Add(new clsHttpRequestParamsInfo("email", ConversionUtils.ToString(args["email"])));
            request.Params.Add(new clsHttpRequestParamsInfo("username", ConversionUtils.ToString(args["username"])));
            var postData = new Dictionary<string, object>
            {
                { "email_otp_verified", ConversionUtils.ToString(args["email_otp_verified"]) }
            };

            request.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            string data = request.Send();

            JToken result = ToJson(data);

            return result;
        }

        /// <summary>
        /// Has the same shape as CreateAccountVerfiyOTP, but uses the forgot-password verify link
        /// and also turns NeedApplicationToBeConnected off.
        /// </summary>
        public JToken ForgetPasswordVerfiyOTP(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_ForgetPassword_VerifyOTP;
            request.RequestMethod = RequestMethod.POST;
            request.ContentType = RequestContentType.JSON;
            request.Authorization = ConversionUtils.ToString(args["uid"]);
            request.NeedApplicationToBeConnected = false;
            request.Params.Add(new clsHttpRequestParamsInfo("username", ConversionUtils.ToString(args["username"])));
            var postData = new Dictionary<string, object>
            {
                { "otp", ConversionUtils.ToString(args["otp"]) }
            };

            request.PostData = JsonConvert.SerializeObject(postData, new JsonSerializerSettings() { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });

            string data = request.Send();

            JToken result = ToJson(data);

            return result;
        }

        /// <summary>
        /// Unlike the other POST methods, this one leaves ContentType at the request's default. It
        /// also serializes a string-to-string dictionary with default settings, so non-ASCII
        /// characters in the password are written unescaped.
        /// </summary>
        public JToken ChangePassword(Dictionary<string, object> args)
        {
            HttpDataRequest request = new HttpDataRequest();
            request.RequestMethod = RequestMethod.POST;
            request.BaseURL = AppConfiguration.GetInstance.Links.Link_ForgetPassword_ChangePassword;
            request.Authorization = ConversionUtils.ToString(args["uid"]);
            request.NeedApplicationToBeConnected = false;
            Dictionary<string, string> body = new Dictionary<string, string>
            {
                { "password", ConversionUtils.ToString(args["password"]) }
            };

            // The body is a single object holding one "password" member.
            request.PostData = JsonConvert.SerializeObject(body);

            string data = request.Send();

            JToken result = ToJson(data);

            return result;
        }

        /// <summary>
        /// Returns null when the reply is null or empty, so callers must check for null before
        /// reading the token. Any other text goes to JToken.Parse. Parse throws on malformed JSON
        /// and on whitespace-only text, because IsNullOrEmpty lets whitespace through.
        /// </summary>
        private JToken ToJson(string data)
        {
            JToken result = null;
            if (!string.IsNullOrEmpty(data))
            {
                result = JToken.Parse(data);
            }

            return result;
        }

    }
}
