/*
 * Splits a URL string into a base part and an ordered set of decoded query parameters, lets
 * callers add or replace parameters, and rebuilds an escaped URL string. The constructor trims the
 * input and parses it once into the two fields. The append methods change the parameter set and
 * ToString reads both fields. Parameter order is insertion order: parsed pairs come first in URL
 * order, then appended ones.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Web;

namespace TickerChartLive.Loaders.Http
{
    public class HttpURL
    {
        /// <summary>
        /// Everything before the first '?', kept raw and possibly percent-encoded.
        /// </summary>
        private string m_BaseURL; // base url with no query string
        /// <summary>
        /// Decoded key to decoded value, in insertion order; never null after construction.
        /// </summary>
        private OrderedDictionary m_QueryString; // name/value pairs

        public HttpURL(string fullURL)
        {
            // initialise member variables
            m_BaseURL = "";
            m_QueryString = new OrderedDictionary();
            // A null URL leaves an empty base and no parameters.
            if (fullURL == null)
            {
                return;
            }
            fullURL = fullURL.Trim();

            m_BaseURL = GetBaseURL(fullURL);
            m_QueryString = GetQueryString(fullURL);
        }

        private string GetBaseURL(string fullURL)
        {
            string sBaseURL = "";
            int pos = fullURL.IndexOf('?');
            if (pos == -1)
            {
                sBaseURL = fullURL;
            }
            else
            {
                sBaseURL = fullURL.Substring(0, pos);
            }
            return sBaseURL;
        }

        private OrderedDictionary GetQueryString(string fullURL)
        {
            OrderedDictionary odQueryString = new OrderedDictionary();

            string qsPairs = "";
            int pos = fullURL.IndexOf('?');
            if (pos != -1)
            {
                qsPairs = fullURL.Substring(pos + 1);
            }
            // A trailing '?' leaves nothing to parse, so the result is an empty dictionary.
            qsPairs = qsPairs.Trim();

            if (!String.IsNullOrEmpty(qsPairs))
            {
                // "&" holds no regex metacharacters, so this is a plain split; "a=1&&b=2" yields
                // an empty middle piece, which the key check below drops.
                string[] pairs = Regex.Split(qsPairs, "&");
                for (int i = 0; i < pairs.Length; ++i)
                {
                    // "a=b=c" is split at the first '=' only, so a gets the value "b=c"; a
                    // pair with no key is dropped. A repeated key keeps its first position and takes the last value.
                    string[] keyValue = pairs[i].Split(new char[] { '=' }, 2);
                    if (!String.IsNullOrEmpty(keyValue[0]))
                    {
                        if (keyValue.Length == 2)
                        {
                            // Keys are decoded before they are stored, so "a%20b" and "a+b" land
                            // on the same key "a b".
                            odQueryString[HttpUtility.UrlDecode(keyValue[0])] = HttpUtility.UrlDecode(keyValue[1]);
                        }
                        else
                        {
                            // A bare name such as "flag" is kept with an empty value and is
                            // written back as "flag=".
                            odQueryString[HttpUtility.UrlDecode(keyValue[0])] = String.Empty;
                        }
                    }
                }
            }
            return odQueryString;
        }

        public void AppendExtraQueryStringParameters(clsHttpRequestParamsInfo urlParameter)
        {
            List<clsHttpRequestParamsInfo> lstUrlParameters = new List<clsHttpRequestParamsInfo>();
            lstUrlParameters.Add(urlParameter);

            this.AppendExtraQueryStringParameters(lstUrlParameters);
        }

        public void AppendExtraQueryStringParameters(List<clsHttpRequestParamsInfo> lstUrlParameters)
        {
            foreach (clsHttpRequestParamsInfo urlParameter in lstUrlParameters)
            {
                // Keys are matched as given, with no decoding and case-sensitively; an existing
                // key keeps its position and takes the new value, while a new key goes to the end.
                if (this.m_QueryString.Contains(urlParameter.ParamKey))
                {
                    this.m_QueryString[urlParameter.ParamKey] = urlParameter.ParamValue;
                }
                else
                {
                    this.m_QueryString.Add(urlParameter.ParamKey, urlParameter.ParamValue);
                }
            }
        }

        /// <summary>
        /// Always includes '?', even when there are no parameters. Keys and values are held decoded
        /// and escaped here, so a "%20" or "+" read from the URL goes out as "%20". The base is
        /// decoded first and then re-escaped.
        /// </summary>
        public override string ToString()
        {
            List<string> lstParametersUrl = new List<string>();

            System.Collections.ICollection keys = this.m_QueryString.Keys;
            System.Collections.ICollection values = this.m_QueryString.Values;

            string[] ParamKey = new string[this.m_QueryString.Count];
            string[] ParamValue = new string[this.m_QueryString.Count];

            // Keys and Values enumerate in the same insertion order, so index i of both arrays is
            // one pair.
            keys.CopyTo(ParamKey, 0);
            values.CopyTo(ParamValue, 0);

            for (int i = 0; i < ParamKey.Length; i++)
            {
                lstParametersUrl.Add(string.Format("{0}={1}", Uri.EscapeDataString(ParamKey[i]), Uri.EscapeDataString(ParamValue[i])));
            }

            string parametersUrl = lstParametersUrl.Count > 0 ? string.Join("&", lstParametersUrl.ToArray()) : "";

            return string.Format("{0}?{1}", Uri.EscapeUriString(HttpUtility.UrlDecode(this.m_BaseURL)), parametersUrl);
        }
    }
}
