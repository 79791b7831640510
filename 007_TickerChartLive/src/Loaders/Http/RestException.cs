/*
 * Wraps a failed RestSharp response as an exception, so the HTTP layer can throw it and its text
 * carries the status code and the response's own error.
 */
using System;

namespace TickerChartLive.Loaders.Http
{
    public class RestException : Exception
    {
        public RestSharp.RestResponse Response { get; set; }

        /// <summary>
        /// The parameterless base constructor leaves Message at its default text, so the response
        /// is the only detail carried.
        /// </summary>
        public RestException(RestSharp.RestResponse response)
            : base()
        {
            this.Response = response;
        }

        public override string ToString()
        {
            string text = base.ToString();
            if (this.Response != null)
            {
                text = text + "    StatusCode: " + Response.StatusCode.ToString();
                if (this.Response.ErrorException != null)
                {
                    text = text + "    Message: " + this.Response.ErrorException.ToString();
                }
            }
            return text;
        }
    }
}
