/*
 * Holds the saved settings of an index analysis window: window identity, link colour, title, size,
 * source watchlist, which comparisons to run, and the columns summary. The constructor sets the
 * defaults and creates the ColumnsSummaryProperties object. Only then does it call SetThemeColors,
 * which applies the base class's theme colours and then passes theming on to that summary object.
 */
using System;
using System.Drawing;
using TickerChartDocking.Docking;
using ObtaRia;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsIndexAnalysisProperties : clsTabProperties, IThemeProperties
    {
        private string mWindowGUID;

        public override string WindowGUID
        {
            get { return mWindowGUID; }
            set { mWindowGUID = value; }
        }

        // automatic link
        private AutoLinkColor mAutoLink;

        public AutoLinkColor AutoLink
        {
            get { return mAutoLink; }
            set { mAutoLink = value; }
        }

        private string mTitle;

        public string Title
        {
            get { return mTitle; }
            set { mTitle = value; }
        }

        private Size mScreenSize;

        public Size ScreenSize
        {
            get { return mScreenSize; }
            set { mScreenSize = value; }
        }

        private string mWatchlistID;

        public string WatchlistID
        {
            get { return mWatchlistID; }
            set { mWatchlistID = value; }
        }

        private bool mColumnsAutoFill;

        public bool ColumnsAutoFill
        {
            get { return mColumnsAutoFill; }
            set { mColumnsAutoFill = value; }
        }
        /// <summary>
        /// Follows XmlSerializer's ShouldSerialize pattern: ColumnsAutoFill is written only when
        /// the base class's GetNeedSerializeDefaultProperties returns true.
        /// </summary>
        public bool ShouldSerializeColumnsAutoFill()
        {
            return GetNeedSerializeDefaultProperties();
        }

        private bool mAnalizeGeneralIndex_Vs_Companies;

        public bool AnalizeGeneralIndex_Vs_Companies
        {
            get { return mAnalizeGeneralIndex_Vs_Companies; }
            set { mAnalizeGeneralIndex_Vs_Companies = value; }
        }

        private bool mAnalizeSectorIndex_Vs_Companies;

        public bool AnalizeSectorIndex_Vs_Companies
        {
            get { return mAnalizeSectorIndex_Vs_Companies; }
            set { mAnalizeSectorIndex_Vs_Companies = value; }
        }

        private string mSectorID;

        public string SectorID
        {
            get { return mSectorID; }
            set { mSectorID = value; }
        }

        // تحليل إتجاة سوق الأسم[] و قطاعاتها
        private bool mAnalizeGeneralIndex_Vs_Sectors;

        public bool AnalizeGeneralIndex_Vs_Sectors
        {
            get { return mAnalizeGeneralIndex_Vs_Sectors; }
            set { mAnalizeGeneralIndex_Vs_Sectors = value; }
        }

        private clsColumnsSummaryProperties mColumnsSummaryProperties;

        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get { return mColumnsSummaryProperties; }
            set { mColumnsSummaryProperties = value; }
        }

        private bool mShowColumnsSummary;

        public bool ShowColumnsSummary
        {
            get { return mShowColumnsSummary; }
            set { mShowColumnsSummary = value; }
        }

        /// <summary>
        /// Dereferences ColumnsSummaryProperties, so it needs that object set. The constructor
        /// creates it before calling this; setting it to null afterwards would make a later call
        /// throw.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ColumnsSummaryProperties.SetThemeColors();
        }

        public clsIndexAnalysisProperties()
        {
            WindowGUID = "";
            AutoLink = AutoLinkColor.White;
            Title = "";
            WatchlistID = "{A59FC6FE-E274-4c2b-92EF-D4BFC4DF2891}"; // GUID
            ColumnsAutoFill = true;
            // Of the three comparison flags only the general index versus companies comparison
            // starts on; SectorID starts empty.
            AnalizeGeneralIndex_Vs_Companies = true;
            AnalizeSectorIndex_Vs_Companies = false;
            SectorID = "";
            AnalizeGeneralIndex_Vs_Sectors = false;

            // No summary cells are added here, unlike the liquidity settings, and
            // ShowColumnsSummary hides the summary by default.
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = false;
            // Default window size is 710 wide by 500 high.
            ScreenSize = new System.Drawing.Size(710, 500);

            SetThemeColors();
        }
    }
}
