/*
 * Signs a user in with the OAuth 2 authorization-code flow, using the system browser and a
 * loopback HTTP redirect. Start opens an HttpListener on the first free port from a fixed list,
 * adds a random state to the authorization address, opens it in the browser and waits for one
 * request on the redirect path. That callback checks the reply for an error, the state and a code.
 * Off the listener thread, it then writes a completion page and stops the listener while the code
 * is posted to the token endpoint. Completed reports the token fields or an error message, and the
 * protected virtual steps let a subclass change how addresses are built, replies are parsed and
 * tokens are fetched.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using System.Windows.Forms;

namespace TickerChartLive.Loaders.Http
{
    public class OAuth2HttpRequest
    {
        /// <summary>
        /// Backing delegate for Completed; the raising code reads this field directly rather than
        /// going through the event.
        /// </summary>
        private EventHandler<CompletedEventArgs> _Completed;

        public event EventHandler<CompletedEventArgs> Completed
        {
            // Lock-free subscribe: combine the handler with the current list and swap it in only
            // if no other thread changed the field in between; otherwise retry with the newer
            // list.
            add
            {
                var combine2 = _Completed;
                EventHandler<CompletedEventArgs> combine;
                do
                {
                    combine = combine2;
                    var combined = (EventHandler<CompletedEventArgs>)Delegate.Combine(combine, value);
                    combine2 = System.Threading.Interlocked.CompareExchange(ref _Completed, combined, combine);
                } while (combine2 != combine);
            }
            remove
            {
                var combine2 = _Completed;
                EventHandler<CompletedEventArgs> combine;
                do
                {
                    combine = combine2;
                    var combined = (EventHandler<CompletedEventArgs>)Delegate.Remove(combine, value);
                    combine2 = System.Threading.Interlocked.CompareExchange(ref _Completed, combined, combine);
                } while (combine2 != combine);
            }
        }

        private bool m_isCancelled;
        /// <summary>
        /// Read only before the success event; setting it suppresses that event, but the failure
        /// events in GetAuthorizationCode and in the token catch are still raised.
        /// </summary>
        public bool IsCancelled
        {
            get { return m_isCancelled; }
            set { m_isCancelled = value; }
        }

        /// <summary>
        /// Set only by the five-argument constructor; the parameterless one leaves these and the
        /// two URLs null.
        /// </summary>
        private string m_clientId;
        private string m_clientSecret;
        private string m_scope;

        private string m_authorizationUrl;
        private string m_tokenUrl;

        /// <summary>
        /// Created fresh by each Start and compared with the state echoed back on the redirect, so
        /// a reply that does not answer this request is refused.
        /// </summary>
        private string m_state;

        public OAuth2HttpRequest() { }

        public OAuth2HttpRequest(
            string clientId,
            string clientSecret,
            string scope,
            string authorizationUrl,
            string tokenUrl
            )
        {
            m_clientId = clientId;
            m_clientSecret = clientSecret;
            m_scope = scope;
            m_authorizationUrl = authorizationUrl;
            m_tokenUrl = tokenUrl;
        }

        /// <summary>
        /// Returns right after launching the browser; the result arrives later through Completed on
        /// another thread. On an error the failure event is raised, including when the token request
        /// fails or its response fails to parse.
        /// </summary>
        public void Start()
        {
            string redirectUrl;
            // The listener has to be running before the browser opens, so the provider's redirect
            // finds an open port.
            var http = StartInternalHttpListener(out redirectUrl);

            OAuth2HttpRequest.LogState("HttpListener Started.");

            // Assigned before the callback is registered; GetAuthorizationCode rejects any reply
            // while this is empty.
            m_state = CreateState();
            var authorizationRequestUrl = GetAuthorizationUrl(m_authorizationUrl, m_clientId, redirectUrl, m_scope);
            // The default address always contains '?', so "&state=..." is appended; an override
            // that returns none gets "?state=..." instead.
            authorizationRequestUrl += (authorizationRequestUrl.Contains("?") ? "&" : "?") + "state=" + Uri.EscapeDataString(m_state);

            // The user's browser opens the address. Where the runtime opens no address itself
            // (Mono on Linux throws "Cannot find the specified file"), the desktop's opener does.
            try
            {
                Process.Start(authorizationRequestUrl);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                Process.Start("xdg-open", "\"" + authorizationRequestUrl + "\"");
            }

            // Only one context is requested, so the first request to the redirect prefix is the
            // only one handled.
            http.BeginGetContext((ar) =>
            {
                OAuth2HttpRequest.LogState("_localHttpListener.EndGetContext");
                var context = http.EndGetContext(ar);
                // Null after GetAuthorizationCode has already raised a failure; for a valid code
                // it has already queued the page write and the listener stop.
                var authorizationCode = GetAuthorizationCode(http, context);

                // BeginInvoke on the delegate runs the token exchange on a thread-pool thread, and
                // nothing waits for it.
                new MethodInvoker(() =>
                {
                    Dictionary<string, string> tokenInfo = null;

                    // A missing code means the failure was already raised, so no token request is
                    // made and the success check below stays false.
                    if (!String.IsNullOrEmpty(authorizationCode))
                    {
                        try
                        {
                            tokenInfo = GetTokenInfo(m_tokenUrl, m_clientId, m_clientSecret, redirectUrl, authorizationCode);
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the token request or the JSON parse ends here as
                            // one failure event carrying its message.
                            OAuth2HttpRequest.LogState(ex.Message);

                            if (_Completed != null)
                            {
                                _Completed(this, new CompletedEventArgs(false, null, ex.Message));
                            }

                            return;
                        }
                    }

                    // Success needs a parsed dictionary and no cancellation; a JSON body of "null"
                    // deserializes to null and raises nothing.
                    if (!this.IsCancelled && tokenInfo != null && _Completed != null)
                    {
                        _Completed(this, new CompletedEventArgs(true, tokenInfo, null));
                    }

                }).BeginInvoke(null, null);

            }, null);
        }

        protected virtual string GetAuthorizationUrl(
            string authorizationUrl,
            string clientId,
            string redirectUrl,
            string scope)
        {
            var uri = string.Format("{0}?response_type=code&scope={1}&redirect_uri={2}&client_id={3}",
                      authorizationUrl,
                      scope,
                      Uri.EscapeDataString(redirectUrl),
                      clientId);

            return uri;
        }

        protected virtual NameValueCollection ParseAuthCodeResponse(HttpListenerContext context)
        {
            // The default reads the redirect's query string; a subclass may take the values from
            // elsewhere.
            return context.Request.QueryString;
        }

        protected virtual string GetAuthorizationCode(HttpListener http, HttpListenerContext context)
        {
            OAuth2HttpRequest.LogState("Auth Code를 찾는 중입니다...");

            // Set by the catch, so the finally queues the completion page only for a valid code.
            bool isFailed = false;
            try
            {
                var bodies = ParseAuthCodeResponse(context);
                // Checks run in this order: error, state, code present, code non-empty. Each
                // failure raises Completed with its message and throws into the catch below, which
                // returns null. Example: "?error=access_denied" gives "OAuth authorization error:
                // access_denied.".
                if (bodies.Get("error") != null)
                {
                    var error = string.Format("OAuth authorization error: {0}.",
                                     context.Request.QueryString.Get("error"));
                    OAuth2HttpRequest.LogState(error);

                    if (_Completed != null)
                    {
                        _Completed(this, new CompletedEventArgs(false, null, error));
                    }

                    throw new Exception(error);
                }

                // Ordinal comparison; a reply without state gives null and fails the match.
                if (string.IsNullOrEmpty(m_state) || !string.Equals(bodies.Get("state"), m_state, StringComparison.Ordinal))
                {
                    var error = "OAuth authorization response state does not match the request.";
                    OAuth2HttpRequest.LogState(error);

                    if (_Completed != null)
                    {
                        _Completed(this, new CompletedEventArgs(false, null, error));
                    }

                    throw new Exception(error);
                }

                // Also covers a reply with neither error nor code; the whole query string goes
                // into the message.
                if (bodies.Get("code") == null)
                {
                    var error = "Malformed authorization response. " + context.Request.QueryString;
                    OAuth2HttpRequest.LogState(error);

                    if (_Completed != null)
                    {
                        _Completed(this, new CompletedEventArgs(false, null, error));
                    }

                    throw new Exception(error);
                }

                string authorizationCode = bodies.Get("code");
                // A present but empty "code=" passes the null check above and is caught here.
                if (string.IsNullOrEmpty(authorizationCode))
                {
                    var error = "authCodes에서 값을 찾을 수 없습니님.";
                    OAuth2HttpRequest.LogState(error);

                    if (_Completed != null)
                    {
                        _Completed(this, new CompletedEventArgs(false, null, error));
                    }

                    throw new Exception(error);
                }

                return authorizationCode;
            }
            catch (Exception)
            {
                isFailed = true;
                return null;
            }
            finally
            {
                if (!isFailed)
                {
                    // Queued on a pool thread, so the browser gets its page while the caller goes
                    // on to the token exchange.
                    new MethodInvoker(() =>
                    {
                        OAuth2HttpRequest.WriteAsync(http, context);

                    }).BeginInvoke(null, null);
                }
            }
        }

        /// <summary>
        /// Posts the code exchange as a form body and expects a flat JSON object; nested values
        /// would make the string dictionary fail to deserialize. The code and client secret are
        /// escaped.
        /// </summary>
        protected virtual Dictionary<string, string> GetTokenInfo(
            string tokenUrl,
            string clientId,
            string clientSecret,
            string redirectUrl,
            string code)
        {
            OAuth2HttpRequest.LogState("토큰 Url 정보로 요청 객체 만드는 중");

            // The placeholder indexes reorder the arguments, so the fields go out as client_id,
            // grant_type, redirect_uri, code and client_secret; redirect_uri repeats the address
            // sent for authorization, as the code grant requires.
            var body = string.Format("client_id={2}&grant_type=authorization_code&redirect_uri={1}&code={0}&client_secret={3}",
                Uri.EscapeDataString(code),
                Uri.EscapeDataString(redirectUrl),
                clientId,
                Uri.EscapeDataString(clientSecret));

            var request = new HttpDataRequest();

            request.BaseURL = tokenUrl;
            request.RequestMethod = RequestMethod.POST;
            request.IgnoreExtraFields = true;
            request.PostData = body;
            request.Accept = "application/json";

            // Errors from Send and from the deserializer propagate; Start reports them as a
            // failure.
            var response = request.Send();

            var jc = JsonConvert.DeserializeObject<Dictionary<string, string>>(response);
            return jc;
        }

        private static void WriteAsync(HttpListener http, HttpListenerContext context)
        {
            OAuth2HttpRequest.LogState("WriteAsync");

            string template = Properties.Resources.authentication_succeeded;
            string titleEnglish = Properties.Resources.authentication_completed_title;
            string messageEnglish = "Authentication completed. You may close this window and return to the application.";
            string titleArabic = Properties.Resources.authentication_completed_title;
            string messageArabic = "تمت المصادقة بنجاح. يمكنك إغلاق هذه النافذة والعودة إلى التطبيق.";

            var response = context.Response;

            // IsArabic picks the direction, language, title and message for the four placeholders;
            // both titles come from the same resource.
            string responseString = template.Replace("[STYLE]", Common.GlobalFlags.IsArabic ? "rtl" : "ltr");
            responseString = responseString.Replace("[LANG]", Common.GlobalFlags.IsArabic ? "ar" : "en");
            responseString = responseString.Replace("[TITLE]", Common.GlobalFlags.IsArabic ? titleArabic : titleEnglish);
            responseString = responseString.Replace("[MESSAGE]", Common.GlobalFlags.IsArabic ? messageArabic : messageEnglish);

            // The length is set from the UTF-8 bytes, not the characters, because the Arabic text
            // takes two bytes per letter.
            var buffer = Encoding.UTF8.GetBytes(responseString);

            response.ContentLength64 = buffer.Length;

            var responseOutput = response.OutputStream;
            responseOutput.Write(buffer, 0, buffer.Length);
            // Closing the output stream sends the reply, and only then does Stop release the
            // listener and its port.
            responseOutput.Close();

            OAuth2HttpRequest.LogState("_localHttpListener.Stop");
            http.Stop();

            OAuth2HttpRequest.LogState("authenticationInfo");
        }

        private HttpListener StartInternalHttpListener(out string redirectUrl)
        {
            var ports = new int[]{
                31606, 32569, 33496, 34459, 35385,
                36317, 37244, 38170, 39170, 40096,
                41096, 23014, 23903, 24424, 25498,
                25918, 26439, 27144, 27811, 28346 };

            // Ports are tried in list order; if Start throws because a port is taken or the prefix
            // can't be registered, the next port is tried.
            foreach (var port in ports)
            {
                try
                {
                    // HttpListener prefixes must end in '/'; this same address is later sent as
                    // redirect_uri.
                    redirectUrl = string.Format("http://localhost:{0}/authenticate/", port);
                    OAuth2HttpRequest.LogState("redirectUrl: " + redirectUrl);

                    OAuth2HttpRequest.LogState("HttpListener 만드는 중");
                    var http = new HttpListener();
                    http.Prefixes.Add(redirectUrl);

                    http.Start();

                    OAuth2HttpRequest.LogState("hittpListener를 만들었습니다 : 성공");
                    return http;
                }
                catch (Exception)
                {

                }
            }

            // Reached only after every port in the list has failed; Start lets this propagate
            // before any browser opens.
            throw new Exception("연결할 수 있는 서버가 없습니다");
        }

        private static string CreateState()
        {
            // 32 cryptographically random bytes become 64 uppercase hex characters once
            // BitConverter's dashes are removed.
            var bytes = new byte[32];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return BitConverter.ToString(bytes).Replace("-", "");
        }

        protected static void LogState(string message)
        {
            // All logging here goes to the local log of the shared logger instance.
            Common.ServerLogger.ServerLogger.Instance.LogInfoLocally(message);
        }
    }

    /// <summary>
    /// Result of one sign-in, fixed at construction. Success carries TokenInfo and a null
    /// ErrorMessage, and each failure raised in this file carries no token and a message.
    /// </summary>
    public class CompletedEventArgs : System.EventArgs
    {
        private bool m_IsSuccessed;
        private Dictionary<string, string> m_TokenInfo;
        private string m_ErrorMessage;

        public bool IsSuccessed
        {
            get { return m_IsSuccessed; }
            private set { m_IsSuccessed = value; }
        }

        public Dictionary<string, string> TokenInfo
        {
            get { return m_TokenInfo; }
            private set { m_TokenInfo = value; }
        }
        
        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
            private set { m_ErrorMessage = value; }
        }

        public CompletedEventArgs(bool isSuccessed, Dictionary<string, string> tokenInfo, string errorMessage)
        {
            this.IsSuccessed = isSuccessed;
            this.TokenInfo = tokenInfo;
            this.ErrorMessage = errorMessage;
        }
    }
}
