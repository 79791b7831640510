/*
 * Argument object for WatchlistCompaniesRequested. The handler fills WatchlistCompanies with the
 * drop-down's symbols and CompanySymbol with the one to select, and a null or empty list leaves
 * the drop-down empty.
 */
using Common;
using System;
using System.Collections.Generic;

namespace FenvoVo.CustomControls.ChartHorizontalNaviagtor
{
    public class WatchlistCompaniesRequestedEventArgs : EventArgs
    {
        private List<string> watchlistSymbols;
        private string symbol;

        public List<string> WatchlistCompanies
        {
            get { return watchlistSymbols; }
            set { watchlistSymbols = value; }
        }

        public string CompanySymbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public WatchlistCompaniesRequestedEventArgs()
        {

        }
    }
}
