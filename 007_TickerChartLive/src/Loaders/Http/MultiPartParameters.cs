/*
 * Holds a multipart boundary and an initially empty list of named parts. The list reference is
 * fixed after construction, but callers add parts to its contents.
 */
using System.Collections.Generic;

namespace TickerChartLive.Loaders.Http
{
    public class MultiPartParameters
    {
        private string m_Boundary;
        private List<MultiPartParamterInfo> m_LstParamter;

        public string Boundary
        {
            get { return this.m_Boundary; }
            private set { m_Boundary = value; }
        }

        public List<MultiPartParamterInfo> LstParamter
        {
            get { return this.m_LstParamter; }
            private set { m_LstParamter = value; }
        }

        public MultiPartParameters()
        {
            // The boundary is "--" plus the current tick count in lowercase hex, so two instances
            // created at the same tick value share one boundary.
            this.Boundary = string.Concat("--", System.DateTime.Now.Ticks.ToString("x"));
            this.LstParamter = new List<MultiPartParamterInfo>();
        }
    }
}
