/*
 * Contract for a watchlist drop-down toolbar with the same menu-building members as the market
 * toolbar, plus a subscriber callback for toolbar updates.
 */
using System;
using System.Windows.Forms;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;

namespace TickerChartLive.Services.Watchlist
{
   public interface IWatchlistToolBarControlSubscriber
   {
      void WatchlistToolBarControlUpdated();
   }

   public interface IWatchlistToolbarControl
   {
      RightToLeft RightToLeft { get; set; }
      Form ParentForm { get; set; }
      void CloseDropDown();
      void ClearMenuItems();
      FlatMenuStripSeparator AddSeparator();
      void AddMenuItem(FlatToolbarSubItem item);
      bool ShowGlobalWatchlist { get; set; }
      void FireWatchlistSelected(string watchlistId);
      /// <summary>
      /// Has the EventHandler signature, so it can be attached directly to an event.
      /// </summary>
      void FireAfterFillWatchlists(object sender, EventArgs e);
   }
}
