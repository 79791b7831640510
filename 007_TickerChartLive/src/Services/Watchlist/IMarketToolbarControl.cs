/*
 * Contract for a market-selection toolbar drop-down that is filled with menu items and separators
 * and raises market-selected and after-fill notifications.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FenvoVo.Menu.FlatMenu;
using FenvoVo.Menu.Toolbar;

namespace TickerChartLive.Services.Watchlist
{
   public interface IMarketToolbarControl
   {
      RightToLeft RightToLeft { get; set; }
      Form ParentForm { get; set; }

      HashSet<string> MarketsToIgnore { get; set; }
      void CloseDropDown();
      void ClearMenuItems();
      FlatMenuStripSeparator AddSeparator();
      void AddMenuItem(FlatToolbarSubItem item);

      void FireMarketSelected(string marketAbrv);
      /// <summary>
      /// Has the EventHandler signature, so it can be attached directly to an event.
      /// </summary>
      void FireAfterFillMarkets(object sender, EventArgs e);
   }
}
