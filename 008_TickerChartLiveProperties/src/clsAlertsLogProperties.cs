/*
 * Holds the saved settings of an alerts log window: its identity, link colour, title, default
 * size, watchlist and sector selection, grid layout text, alert filter choices and a nested column
 * summary block. Every property is a plain field-backed get/set, so the object can be serialized
 * as it stands and restored into a window later. The constructor fills in defaults and then calls
 * SetThemeColors, which applies the base theme and then passes it down to the nested summary
 * settings.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;


using System.Drawing;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsAlertsLogProperties : clsTabProperties, IThemeProperties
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
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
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

        private string _SectorID;
        public string SectorID
        {
            get { return _SectorID; }
            set { _SectorID = value; }
        }

        private string _IGridLayout;
        public string IGridLayout
        {
            get { return _IGridLayout; }
            set { _IGridLayout = value; }
        }

        #region Filter Parameters

        /// <summary>
        /// FilterAlertType and Filter_FilterAlertID both start as the all-alerts item from
        /// Filtering, so a new window shows every alert until a filter is picked.
        /// </summary>
        private string _FilterAlertType;
        public string FilterAlertType
        {
            get { return _FilterAlertType; }
            set { _FilterAlertType = value; }
        }

        private int _FilterHistory;
        public int FilterHistory
        {
            get { return _FilterHistory; }
            set { _FilterHistory = value; }
        }

        private string _Filter_FilterAlertID;
        public string Filter_FilterAlertID
        {
            get { return _Filter_FilterAlertID; }
            set { _Filter_FilterAlertID = value; }
        }

        #endregion

        private clsColumnsSummaryProperties _ColumnsSummaryProperties;
        public clsColumnsSummaryProperties ColumnsSummaryProperties
        {
            get { return _ColumnsSummaryProperties; }
            set { _ColumnsSummaryProperties = value; }
        }

        private bool _ShowColumnsSummary;
        public bool ShowColumnsSummary
        {
            get { return _ShowColumnsSummary; }
            set { _ShowColumnsSummary = value; }
        }

        /// <summary>
        /// Every field is assigned before SetThemeColors runs because that override dereferences
        /// ColumnsSummaryProperties; moving the call above its assignment would throw a
        /// NullReferenceException.
        /// </summary>
        public clsAlertsLogProperties()
        {
            WindowGUID = "";
            AutoLink = TickerChartDocking.Docking.AutoLinkColor.Green;
            Title = "";
            // A new window opens at 773 wide by 380 high unless a saved ScreenSize replaces it.
            ScreenSize = new Size(773, 380);
            WatchlistID = "";                        
            SectorID = Filtering.strFilteringListItem_Sector;
            IGridLayout = "";
            FilterAlertType = Filtering.strFilteringListItem_AllAlerts;
            FilterHistory = 1;
            Filter_FilterAlertID = Filtering.strFilteringListItem_AllAlerts;
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
            ShowColumnsSummary = true;

            this.SetThemeColors();
        }

        #region IThemeProperties Members

        /// <summary>
        /// Applies the base tab's theme colours first and then lets the nested summary settings
        /// apply their own, so ColumnsSummaryProperties must be non-null whenever this is called.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();

            this.ColumnsSummaryProperties.SetThemeColors();
        }
        #endregion
    }
}
