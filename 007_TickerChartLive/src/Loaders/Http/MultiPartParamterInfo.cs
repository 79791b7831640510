/*
 * Base type for a named multipart part; the File, Image and String subclasses add the part's
 * content.
 */
namespace TickerChartLive.Loaders.Http
{
    public class MultiPartParamterInfo
    {
        private string m_Name;

        public string Name
        {
            get { return this.m_Name; } 
            set { this.m_Name = value; }
        }
    }
}
