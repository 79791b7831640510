/*
 * A multipart part carrying an in-memory System.Drawing.Image together with the name and content
 * type it is sent under. The class only keeps the Image reference and never disposes it.
 */
using System.Drawing;

namespace TickerChartLive.Loaders.Http
{
    public class MultiPartParamters_Image : MultiPartParamterInfo
    {
        private Image m_Img;
        private string m_ImageName;
        private string m_ContentType;

        public Image Img
        {
            get { return this.m_Img; }
            set { this.m_Img = value; }
        }

        public string ImageName
        {
            get { return this.m_ImageName; }
            set { this.m_ImageName = value; }
        }

        public string ContentType
        {
            get { return this.m_ContentType; }
            set { this.m_ContentType = value; }
        }
    }
}
