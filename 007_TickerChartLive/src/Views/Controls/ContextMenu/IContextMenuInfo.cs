/*
 * Lets a context menu ask its host for the company symbol and price, the selected symbols, the
 * watchlist, the grid and the link color, and lets it switch watchlists.
 */
using System.Collections.Generic;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartDocking.Docking;

namespace TickerChartLive.Views.Controls.ContextMenu
{
   public interface IContextMenuInfo
   {
      AutoLinkColor GetAutoLinkColor();
      string GetCompanySymbol();
      string GetCompanyPrice();
      string GetWatchListID();
      CustomGrid GetGrid();
      List<string> GetSelectedSymbols();
      void SelectWatchlist(string watchlistID);
   }
}
