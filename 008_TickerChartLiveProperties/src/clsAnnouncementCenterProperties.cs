/*
 * Holds the serializable settings of one announcement-center tab: window id, title, linked
 * watchlist, link color, size, category and source filter. Each setting is a plain field-backed
 * property. The constructor gives defaults: strings start empty rather than null, there is no link
 * color, the size is 350 wide by 637 high, the category is Market and the source filter is "All".
 */
using TickerChartDocking.Docking;
using System.Drawing;

namespace TickerChartLive_Properties
{
    [System.Serializable()]
    public class clsAnnouncementCenterProperties : clsTabProperties
    {
		string _WindowGUID;
		/// <summary>
		/// Overrides the base WindowGUID with its own backing field.
		/// </summary>
		public override string  WindowGUID
		{
			get { return _WindowGUID; }
			set { _WindowGUID = value; }
		}
		
		string _Title;
		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}


		string _WatchlistID;
		public string WatchlistID
		{
			get { return _WatchlistID; }
			set { _WatchlistID = value; }
		}

		AutoLinkColor _AutoLink;
		public AutoLinkColor AutoLink
		{
			get { return _AutoLink; }
			set { _AutoLink = value; }
		}

        Size _ScreenSize;
        public Size ScreenSize
        {
            get { return _ScreenSize; }
            set { _ScreenSize = value; }
        }

        AnnouncementsCategory _AnnouncementsCategory;
        public AnnouncementsCategory AnnouncementsCategory
        {
            get { return _AnnouncementsCategory; }
            set { _AnnouncementsCategory = value; }
        }

        string _FilterAnnouncementsSource;
        public string FilterAnnouncementsSource
        {
            get { return _FilterAnnouncementsSource; }
            set { _FilterAnnouncementsSource = value; }
        }

        public clsAnnouncementCenterProperties()
		{
			WindowGUID = string.Empty;
            Title = string.Empty;
            WatchlistID = string.Empty;
			AutoLink = AutoLinkColor.None;
            // Size takes width then height, so the default window is 350 by 637.
            ScreenSize = new Size(350, 637);
            AnnouncementsCategory = AnnouncementsCategory.Market;
            FilterAnnouncementsSource = "All"; //default for the drop down options is all
        }
    }
}
