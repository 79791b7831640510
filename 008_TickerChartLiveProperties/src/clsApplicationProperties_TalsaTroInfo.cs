/*
 * Carries TalsaTro account settings with the same fields as the CYVIVEL settings apart from the
 * smart-order dialog flag. Like those settings, its constructor turns on only the floating
 * buy/sell toolbar.
 */
using System;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Serializable class to hold TalsaTro (under saudi exchange) needed info
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_TalsaTroInfo 
    {
        /// <summary>
        /// Unlike the CYVIVEL info, this class has no smart-order dialog flag.
        /// </summary>
        private bool _ShowBuySellFloatingToolbar;
        /// <summary>
        /// Stays false, since only the toolbar flag is set in the constructor.
        /// </summary>
        private bool _ConnectWithBroker;
        /// <summary>
        /// The account name and the selected portfolio stay null until set, because the constructor
        /// does not touch them.
        /// </summary>
        private string _LastUsedAccountName;
        private string _SelectedPortfolioForBuy;

        public bool ShowBuySellFloatingToolbar
        {
            get { return _ShowBuySellFloatingToolbar; }
            set { _ShowBuySellFloatingToolbar = value; }
        }

        public bool ConnectWithBroker
        {
            get { return _ConnectWithBroker; }
            set { _ConnectWithBroker = value; }
        }
        public string LastUsedAccountName
        {
            get { return _LastUsedAccountName; }
            set { _LastUsedAccountName = value; }
        }
        public string SelectedPortfolioForBuy
        {
            get { return _SelectedPortfolioForBuy; }
            set { _SelectedPortfolioForBuy = value; }
        }

      

        public clsApplicationProperties_TalsaTroInfo()
        {
            ShowBuySellFloatingToolbar = true;
        }
    }
}
