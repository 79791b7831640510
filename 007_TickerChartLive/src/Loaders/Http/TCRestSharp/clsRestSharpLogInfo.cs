/*
 * Captures a RestSharp request as loggable text. RestSharpLogInfo groups a duration with request
 * and response records, and RequestLogInfo's constructor snapshots the final URI, method,
 * resource, numbered parameters and the cookies matching that URI. The snapshot is taken once, so
 * later changes to the request do not show in it.
 */
using System;
using System.Net;
using System.Collections.Generic;

using RestSharp;

namespace TickerChartLive.Loaders.Http.TCRestSharp
{
    public class RestSharpLogInfo
    {
        /// <summary>
        /// Elapsed time in whole milliseconds, set by the caller.
        /// </summary>
        private int m_DurationInMillis;
        private RequestLogInfo m_Request;
        private ResponseLogInfo m_Response;

        public int DurationInMillis
        {
            get { return this.m_DurationInMillis; }
            set { this.m_DurationInMillis = value; }
        }

        public RequestLogInfo Request
        {
            get { return this.m_Request; }
            set { this.m_Request = value; }
        }

        public ResponseLogInfo Response
        {
            get { return this.m_Response; }
            set { this.m_Response = value; }
        }
    }

    public class RequestLogInfo
    {
        /// <summary>
        /// The client is needed as well as the request because BuildUri combines the client's base
        /// URL with the request's resource and parameters.
        /// </summary>
        public RequestLogInfo(RestClient client, RestRequest request)
        {
            this.Uri = client.BuildUri(request);
            this.Method = request.Method.ToString();
            this.Resources = request.Resource;

            this.Parameters = new List<string>();
            int i = 0;
            if (request.Parameters != null)
            {
                foreach (var parameter in request.Parameters)
                {
                    this.Parameters.Add(string.Format("{0}) name : {1}, value: {2}, Type : {3}", ++i, parameter.Name, parameter.Value, parameter.Type));
                }
            }

            this.Cookies = new List<string>();
            int iCookieCount = 0;
            if (client.CookieContainer != null)
            {
                // Lists only the cookies the container matches to the built URI, with their own
                // numbering starting at 1.
                var cookieCollection = client.CookieContainer.GetCookies(client.BuildUri(request));
                if (cookieCollection != null)
                {
                    foreach (Cookie obj_cookie in cookieCollection)
                    {
                        this.Cookies.Add(string.Format("{0}) name : {1}, value: {2}, Domain: {3}", ++iCookieCount, obj_cookie.Name, obj_cookie.Value, obj_cookie.Domain));
                    }
                }
            }
        }
        
        private Uri m_Uri;
        private string m_Method;
        private string m_Resources;
        private List<string> m_Parameters;
        private List<string> m_Cookies;

        public Uri Uri
        {
            get { return this.m_Uri; }
            set { this.m_Uri = value; }
        }

        public string Method
        {
            get { return this.m_Method; }
            set { this.m_Method = value; }
        }

        public string Resources
        {
            get { return this.m_Resources; }
            set { this.m_Resources = value; }
        }

        public List<string> Parameters
        {
            get { return this.m_Parameters; }
            set { this.m_Parameters = value; }
        }

        public List<string> Cookies
        {
            get { return this.m_Cookies; }
            set { this.m_Cookies = value; }
        }
    }
}
