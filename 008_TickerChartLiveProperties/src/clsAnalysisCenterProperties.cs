/*
 * Stores the settings of an analysis center window: its identity, link colour, size, watchlist,
 * selected analyst and sort order. Every property is a plain field-backed get/set, and the class
 * overrides no theme method.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;


using System.Drawing;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsAnalysisCenterProperties : clsTabProperties
    {
        private string _WindowGUID;
        public override string WindowGUID
        {
            get { return _WindowGUID; }
            set { _WindowGUID = value; }
        }
        private AutoLinkColor _AutoLink;
        public AutoLinkColor AutoLink
        {
            get { return _AutoLink; }
            set { _AutoLink = value; }
        }
        
        private System.Drawing.Size _ScreenSize;
        public System.Drawing.Size ScreenSize
        {
            get { return _ScreenSize; }
            set { _ScreenSize = value; }
        }

        private string _WatchlistID;
        public string WatchlistID
        {
            get { return _WatchlistID; }
            set { _WatchlistID = value; }
        }

        private string _AnalystId;
        public string AnalystId
        {
            get { return _AnalystId; }
            set { _AnalystId = value; }
        }

        private AnalysisOrderBy _OrderBy;
        public AnalysisOrderBy OrderBy
        {
            get { return _OrderBy; }
            set { _OrderBy = value; }
        }

        /// <summary>
        /// Defaults leave the window unlinked at 1020 by 750, with no watchlist, the analyst set to
        /// the AllAnalyst value from LorriLix, and results ordered by date.
        /// </summary>
        public clsAnalysisCenterProperties()
        {
            WindowGUID = "";
            AutoLink = TickerChartDocking.Docking.AutoLinkColor.NoLink;
            ScreenSize = new Size(1020, 750);
            WatchlistID = "";
            AnalystId = TickerChartLib.LorriLix.AllAnalyst;
            OrderBy = AnalysisOrderBy.Date;
        }
    }
}
