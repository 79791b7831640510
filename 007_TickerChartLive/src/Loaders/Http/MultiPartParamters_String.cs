/*
 * A multipart part whose content is a plain string value, paired with the inherited Name.
 */
namespace TickerChartLive.Loaders.Http
{
    public class MultiPartParamters_String : MultiPartParamterInfo
    {
        private string m_Value;

        public string Value
        {
            get { return this.m_Value; }
            set { this.m_Value = value; }
        }
    }
}
