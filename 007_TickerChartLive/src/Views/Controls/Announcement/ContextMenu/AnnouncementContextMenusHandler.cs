/*
 * Builds one market menu and one website menu and reuses them for every opening.
 * AnnouncementContextMenu_Opening picks the menu by the exact runtime type of the clicked control,
 * stores the announcement on it and shows it. Both menus raise their item clicks back here with
 * themselves as sender. The handlers read the announcement from that sender to open the company
 * announcements screen or the announcement's link.
 */
using System;
using System.Windows.Forms;
using TickerChartLive.Services.Announcements;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.CompanyAnnouncements;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Controls.Announcement.ContextMenu
{
    public class AnnouncementContextMenusHandler
    {
        private MarketAnnouncementContextMenuControl _marketAnnouncementControl;
        private TorrotraAnnouncementContextMenuControl _torrotraAnnouncementControl;
        private bool _addCompanyOptionsItems;

        /// <summary>
        /// Passing false builds both menus without the announcements-history item.
        /// </summary>
        public AnnouncementContextMenusHandler(bool addCompanyOptionsItems = true)
        {
            _addCompanyOptionsItems = addCompanyOptionsItems;
            BuildContextMenus();
        }

        private void BuildContextMenus()
        {
            _marketAnnouncementControl = new MarketAnnouncementContextMenuControl(_addCompanyOptionsItems);
            // Only the website menu is wired for the link click, because only that menu adds the
            // item.
            _marketAnnouncementControl.ViewCompanyAnnouncementsOnClick += ViewCompanyAnnouncements_Click;

            _torrotraAnnouncementControl = new TorrotraAnnouncementContextMenuControl(_addCompanyOptionsItems);
            _torrotraAnnouncementControl.ViewCompanyAnnouncementsOnClick += ViewCompanyAnnouncements_Click;
            _torrotraAnnouncementControl.ViewAnnouncementInTorrotraWebsiteOnClick += ViewAnnouncementInTorrotraWebsite_Click;
        }

        public void AnnouncementContextMenu_Opening(Control control, AnnouncementInfo announcementInfo, System.Drawing.Point point)
        {
            // The type must match exactly, so subclasses of the Torrotra preview control get the
            // market menu.
            if(control.GetType() == typeof(PreviewTorrotraAnnouncementControl))
            {
                // The info must be set before Show, because the menu's Opening handler reads
                // AnnouncementInfo.Symbol.
                _torrotraAnnouncementControl.AnnouncementInfo = announcementInfo;
                _torrotraAnnouncementControl.ShowContextMenu(control, point);
            }
            else
            {
                _marketAnnouncementControl.AnnouncementInfo = announcementInfo;
                _marketAnnouncementControl.ShowContextMenu(control, point);
            }
        }

        /// <summary>
        /// Does nothing for category All or when the symbol is an index; otherwise it opens a
        /// docked company announcements screen for the symbol.
        /// </summary>
        private void ViewCompanyAnnouncements_Click(object sender, EventArgs e)
        {
            var announcementInfo = GetAnnouncementInfoFromSender(sender);
            if (announcementInfo.AnnouncementsCategory == AnnouncementsCategory.All)
                return;
            if (!MarketsInfoService.Instance.IsIndex(announcementInfo.Symbol))
                DockableScreensService.Instance.OpenDockableWindow(new CompanyAnnouncementsScreenParams(announcementInfo.Symbol));
        }

        private void ViewAnnouncementInTorrotraWebsite_Click(object sender, EventArgs e)
        {
            var announcementInfo = GetAnnouncementInfoFromSender(sender);
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(announcementInfo.ContentLink);
        }

        /// <summary>
        /// Both menu controls raise their events with themselves as sender, so the cast holds for
        /// the handlers wired above.
        /// </summary>
        private AnnouncementInfo GetAnnouncementInfoFromSender(object sender)
        { return ((AnnouncementContextMenuControl)sender).AnnouncementInfo; }
    }
}
