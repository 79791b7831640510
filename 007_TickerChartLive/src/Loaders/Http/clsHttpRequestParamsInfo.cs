/*
 * A key/value pair passed to HttpURL.AppendExtraQueryStringParameters; both parts must be non-null
 * by the time HttpURL.ToString escapes them.
 */
namespace TickerChartLive.Loaders.Http
{
    public class clsHttpRequestParamsInfo
    {
        private string m_ParamKey;
        private string m_ParamValue;

        public string ParamKey
        {
            get { return this.m_ParamKey; }
            set { m_ParamKey = value; }
        }

        public string ParamValue
        {
            get { return this.m_ParamValue; }
            set { this.m_ParamValue = value; }
        }

        public clsHttpRequestParamsInfo(string paramKey, string paramValue)
        {
            this.ParamKey = paramKey;
            this.ParamValue = paramValue;
        }
    }
}
