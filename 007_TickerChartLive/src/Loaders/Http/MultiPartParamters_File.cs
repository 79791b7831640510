/*
 * A multipart part that refers to a file by path and gives its content type; only the path and
 * type are held here, and the file is not opened.
 */
namespace TickerChartLive.Loaders.Http
{
    public class MultiPartParamters_File : MultiPartParamterInfo
    {
        private string m_FilePath;
        private string m_ContentType;
        public string FilePath
        {
            get { return this.m_FilePath; }
            set { this.m_FilePath = value; }
        }

        public string ContentType
        {
            get { return this.m_ContentType; }
            set { this.m_ContentType = value; }
        }
    }
}
