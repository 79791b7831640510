/*
 * Builds the context menu for Torrotra announcements from the constructor. It adds the
 * company-name and open-in-screen items, then, when the flag is true, the company options items
 * followed by a separator, and last the website item. The Opening handler recomputes visibility
 * from the announcement's symbol each time the menu opens.
 */
using System.ComponentModel;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Controls.ContextMenu;

namespace TickerChartLive.Views.Controls.Announcement.ContextMenu
{
    /// <summary>
    /// Menu for Torrotra announcements; it always ends with the item that opens the announcement on
    /// the Torrotra site.
    /// </summary>
    public class TorrotraAnnouncementContextMenuControl : AnnouncementContextMenuControl
    {
        public TorrotraAnnouncementContextMenuControl(bool addCompanyOptionsItems)
        {
            BuildContextMenu(addCompanyOptionsItems);
        }

        private void BuildContextMenu(bool addCompanyOptionsItems)
        {
            _contextMenu = new ContextMenuSymbolControl(175, this);
            _contextMenu.Opening += AnnouncementContextMenuOpening;

            _contextMenu.AddItem_CompanyNameItem();
            _contextMenu.AddItem_OpenInScreenItem();
            if (addCompanyOptionsItems)
            {
                AddCompanyOptionsItems();
                // This separator is added only together with the company options, and the Opening
                // handler touches it only inside its check for the company-announcements item.
                AddViewCompanyAnnouncementSeperatorItem();
            }
            
            // This call sits outside the flag check, so it is added for both constructor
            // arguments.
            ViewAnnouncementInTorrotraWebsiteItem();
        }

        protected void AnnouncementContextMenuOpening(object sender, CancelEventArgs e)
        {
            if (_ViewCompanyAnnouncementsItem != null)
            {
                // The item and its separator are hidden together for an index symbol and shown
                // together otherwise.
                _ViewCompanyAnnouncementsItem.Visible = !MarketsInfoService.Instance.IsIndex(AnnouncementInfo.Symbol);
                _ViewCompanyAnnouncementsSeparatorItem.Visible = !MarketsInfoService.Instance.IsIndex(AnnouncementInfo.Symbol);
            }
        }
    }
}
