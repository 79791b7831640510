/*
 * Builds the context menu for market announcements once, from the constructor: first the
 * company-name and open-in-screen items, then the base class's company options items when the flag
 * is true. An Opening handler adjusts item visibility each time the menu is about to show.
 */
using System.ComponentModel;
using TickerChartLive.Services.Markets;
using TickerChartLive.Views.Controls.ContextMenu;

namespace TickerChartLive.Views.Controls.Announcement.ContextMenu
{
    public class MarketAnnouncementContextMenuControl : AnnouncementContextMenuControl
    {
        public MarketAnnouncementContextMenuControl(bool addCompanyOptionsItems)
        {
            BuildContextMenu(addCompanyOptionsItems);
        }

        private void BuildContextMenu(bool addCompanyOptionsItems)
        {
            _contextMenu = new ContextMenuSymbolControl(175, this);
            // The handler is attached before any items are added; it only runs when the menu
            // opens, after building is done.
            _contextMenu.Opening += AnnouncementContextMenuOpening;

            _contextMenu.AddItem_CompanyNameItem();
            _contextMenu.AddItem_OpenInScreenItem();
            if (addCompanyOptionsItems)
            {
                AddCompanyOptionsItems();
            }
        }

        private void AnnouncementContextMenuOpening(object sender, CancelEventArgs e)
        {
            // The item is null-checked because it may not exist; it is hidden whenever the
            // announcement's symbol is an index.
            if (_ViewCompanyAnnouncementsItem != null)
                _ViewCompanyAnnouncementsItem.Visible = !MarketsInfoService.Instance.IsIndex(AnnouncementInfo.Symbol);
            // The separator follows whether the item exists, not whether it is visible, so for an
            // index symbol the separator still shows while the item is hidden.
            _contextMenu.ContextMenuSymbol_OpenScreen_Separator.Visible = _ViewCompanyAnnouncementsItem != null;
        }
    }
}
