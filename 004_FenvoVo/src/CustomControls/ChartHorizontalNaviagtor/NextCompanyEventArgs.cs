/*
 * Argument object for NextCompanyRequested, in which the handler writes the symbol of the company
 * to move to.
 */
using Common;
using System;

namespace FenvoVo.CustomControls.ChartHorizontalNaviagtor
{
    public class NextCompanyEventArgs : EventArgs
    {
        private string _symbol;

        public string CompanySymbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        public NextCompanyEventArgs()
        {

        }
    }
}
