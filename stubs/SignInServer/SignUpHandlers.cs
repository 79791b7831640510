// A part of the sign-in stand-in: the login dialog's sign-up and forgot-password paths
// (TickerChartAccountHttpRequest): whether a user name, e-mail or mobile is taken, a one-time
// code sent to a mobile and checked, the new account, the new password. A code is "sent" by
// writing it to the server's log; new accounts and passwords go into the data folder's
// users.txt and Contacts.txt, which the login reads.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SignInServer
{
    public static class SignUpHandlers
    {
        class Code
        {
            public string Mobile, User, Value;
            public int TriesLeft = 3;
            public bool Verified;
        }

        /// <summary>The codes sent, by the token the sender got.</summary>
        static readonly ConcurrentDictionary<string, Code> Codes = new ConcurrentDictionary<string, Code>();
        static readonly Random Random = new Random();

        static string Digits(string mobile)
        {
            return new string((mobile ?? "").Where(char.IsDigit).ToArray()).TrimStart('0');
        }

        static string Exists(bool exists)
        {
            return new JObject { ["success"] = true, ["exists"] = exists }.ToString();
        }

        static string Fail(string message)
        {
            return new JObject { ["success"] = false, ["message"] = message }.ToString();
        }

        /// <summary>GET ?username=: whether Data/users.txt has the name.</summary>
        [Path("/CheckUserName")]
        public static string CheckUserName(Request request)
        {
            return Exists(NameTaken(request.Http.QueryString["username"] ?? ""));
        }

        static bool NameTaken(string name)
        {
            return Program.DataLines("users.txt").Any(line => line.StartsWith(name + ":", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>GET ?email=: whether Data/Contacts.txt has the e-mail.</summary>
        [Path("/CheckEmail")]
        public static string CheckEmail(Request request)
        {
            string email = request.Http.QueryString["email"] ?? "";
            return Exists(Program.DataLines("Contacts.txt").Any(line => string.Equals(line.Split(':').Last(), email, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>GET ?mobile=: whether Data/Contacts.txt has the mobile (its digits).</summary>
        [Path("/CheckMobile")]
        public static string CheckMobile(Request request)
        {
            return Exists(UserOfMobile(request.Http.QueryString["mobile"]) != null);
        }

        static string UserOfMobile(string mobile)
        {
            string digits = Digits(mobile);
            string[] line = Program.DataLines("Contacts.txt").Select(l => l.Split(':')).FirstOrDefault(l => l.Length > 1 && digits != "" && Digits(l[1]) == digits);
            return line == null ? null : line[0];
        }

        /// <summary>
        /// POST: a new code for the mobile (JSON "mobile", else the query's), which for the new
        /// account must be free and for a new password must be a user's. The code goes to the
        /// server's log; the answer is the token that names it ("token"), the tries the code
        /// allows ("count") and the seconds before it may be sent again ("resend_timeout"). A
        /// resend (the Authorization header holding the earlier token) replaces the earlier code.
        /// </summary>
        static string SendCode(Request request, bool forNewAccount)
        {
            JObject body = request.Body.Trim().StartsWith("{") ? JObject.Parse(request.Body) : new JObject();
            string mobile = (string)body["mobile"] ?? request.Http.QueryString["mobile"] ?? "";
            string user = UserOfMobile(mobile);
            if (Digits(mobile).Length < 6)
                return Fail("The mobile number is not valid.");
            if (forNewAccount ? user != null : user == null)
                return Fail(forNewAccount ? "The mobile number is already used." : "No account has this mobile number.");
            Code earlier;
            Codes.TryRemove(request.Http.Headers["Authorization"] ?? "", out earlier);
            var code = new Code { Mobile = mobile, User = user, Value = Random.Next(1000, 10000).ToString() };
            string token = Guid.NewGuid().ToString("N");
            Codes[token] = code;
            Console.WriteLine("Code for " + mobile + ": " + code.Value);
            return new JObject { ["success"] = true, ["token"] = token, ["count"] = code.TriesLeft, ["resend_timeout"] = 60 }.ToString();
        }

        /// <summary>
        /// POST JSON "otp", the Authorization header the token of its code: right, or wrong with
        /// the tries left; after the last wrong try the code is gone.
        /// </summary>
        static string CheckCode(Request request)
        {
            Code code;
            string token = request.Http.Headers["Authorization"] ?? "";
            if (!Codes.TryGetValue(token, out code))
                return Fail("The code has expired; send a new one.");
            if ((string)JObject.Parse(request.Body)["otp"] == code.Value)
            {
                code.Verified = true;
                return "{\"success\":true}";
            }
            if (--code.TriesLeft <= 0)
                Codes.TryRemove(token, out code);
            return Fail("The code is wrong.");
        }

        static Code Verified(Request request)
        {
            Code code;
            return Codes.TryRemove(request.Http.Headers["Authorization"] ?? "", out code) && code.Verified ? code : null;
        }

        [Path("/CreateAccountSendCode")]
        public static string CreateAccountSendCode(Request request)
        {
            return SendCode(request, true);
        }

        [Path("/CreateAccountCheckCode")]
        public static string CreateAccountCheckCode(Request request)
        {
            return CheckCode(request);
        }

        /// <summary>
        /// POST JSON username, password, fullname, country_code, email, gender, mobile, the
        /// Authorization header the token of a checked code for that mobile: the new account
        /// (users.txt, Contacts.txt). A name or e-mail in use, or no password, is refused.
        /// </summary>
        [Path("/CreateAccountAddUser")]
        public static string CreateAccountAddUser(Request request)
        {
            JObject body = JObject.Parse(request.Body);
            string name = ((string)body["username"] ?? "").Trim(), password = (string)body["password"] ?? "", email = (string)body["email"] ?? "";
            if (name == "" || name.Contains(":") || password == "")
                return Fail("A new account needs a user name and a password.");
            if (NameTaken(name))
                return Fail("The user name is already used.");
            Code code = Verified(request);
            if (code == null || Digits(code.Mobile) != Digits((string)body["mobile"]))
                return Fail("The mobile number is not verified.");
            lock (Random)
            {
                File.AppendAllText(Path.Combine(Program.DataFolder, "users.txt"), "\n" + name + ":" + password + "\n");
                File.AppendAllText(Path.Combine(Program.DataFolder, "Contacts.txt"), "\n" + name + ":" + code.Mobile + ":" + email + "\n");
            }
            return "{\"success\":true}";
        }

        [Path("/ForgetPasswordSendCode")]
        public static string ForgetPasswordSendCode(Request request)
        {
            return SendCode(request, false);
        }

        [Path("/ForgetPasswordCheckCode")]
        public static string ForgetPasswordCheckCode(Request request)
        {
            return CheckCode(request);
        }

        /// <summary>
        /// POST JSON "password", the Authorization header the token of a checked code: the new
        /// password of the mobile's user (users.txt). An empty password is refused.
        /// </summary>
        [Path("/ForgetPasswordChangePassword")]
        public static string ForgetPasswordChangePassword(Request request)
        {
            string password = (string)JObject.Parse(request.Body)["password"] ?? "";
            if (password == "")
                return Fail("The new password is empty.");
            Code code = Verified(request);
            if (code == null)
                return Fail("The mobile number is not verified.");
            lock (Random)
            {
                string path = Path.Combine(Program.DataFolder, "users.txt");
                File.WriteAllLines(path, File.ReadAllLines(path).Select(line => line.StartsWith(code.User + ":", StringComparison.Ordinal) ? code.User + ":" + password : line));
            }
            return "{\"success\":true}";
        }
    }
}
