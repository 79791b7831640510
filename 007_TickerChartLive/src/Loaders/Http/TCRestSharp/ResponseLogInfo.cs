/*
 * Captures one RestSharp exchange for logging. The status code, final URI, body and error message
 * are copied straight from the response. Headers and cookies are flattened into numbered one-line
 * strings. Cookies are read from the client's cookie container for the request's full URI, so the
 * constructor needs the same client and request that produced the response.
 */
using System;
using System.Net;
using System.Collections.Generic;
using RestSharp;

namespace TickerChartLive.Loaders.Http.TCRestSharp
{
    public class ResponseLogInfo
    {
        HttpStatusCode _StatusCode;
        Uri _Uri;
        string _Content;
        string _ErrorMessage;
        List<string> _Headers;
        List<string> _Cookies;

        public HttpStatusCode StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; }
        }

        public Uri Uri
        {
            get { return _Uri; }
            set { _Uri = value; }
        }

        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set { _ErrorMessage = value; }
        }

        public List<string> Headers
        {
            get { return _Headers; }
            set { _Headers = value; }
        }

        public List<string> Cookies
        {
            get { return _Cookies; }
            set { _Cookies = value; }
        }

        /// <summary>
        /// Response members are read without a null check, so response must not be null.
        /// </summary>
        public ResponseLogInfo(RestClient client, RestRequest request, RestResponse response)
        {
            StatusCode = response.StatusCode;
            Uri = response.ResponseUri;
            Content = response.Content;
            ErrorMessage = response.ErrorMessage;

            int i = 0;

            Headers = new List<string>();
            if (response.Headers != null)
            {
                foreach (HeaderParameter pHeader in response.Headers)
                {
                    // The pre-increment ++i makes numbering start at 1, and the doubled braces
                    // print as literal braces. For example, a second header named Date becomes
                    // "Header#2{name='Date',  value ='…' }".
                    Headers.Add(string.Format("Header#{0}{{name='{1}',  value ='{2}' }}", ++i, pHeader.Name, pHeader.Value));
                }
            }

            int j = 0;
            Cookies = new List<string>();
            // These cookies come from the client's container, not from the response. The list
            // therefore holds every cookie the container would send to this URI, including ones
            // stored by earlier calls.
            if (client.CookieContainer != null)
            {
                // BuildUri resolves the request against the client's base URL, giving an absolute
                // URI for the container to match by domain and path.
                var cookies = client.CookieContainer.GetCookies(client.BuildUri(request));
                if (cookies != null)
                {
                    foreach (Cookie pCookie in cookies)
                    {
                        Cookies.Add(string.Format("Cookie#{0}{{name='{1}', value='{2}', domain='{3}' }}", ++j, pCookie.Name, pCookie.Value, pCookie.Domain));
                    }
                }
            }
        }
    }
}
