/*
 * Holds per-user settings for the CYVIVEL connection as a serializable set of fields behind
 * pass-through properties. The constructor sets only one default, showing the floating buy/sell
 * toolbar, and every other member keeps its type default of false or null.
 */
using System;
using System.Xml.Serialization;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Serializable class to hold CYVIVEL (under saudi exchange) needed info
    /// </summary>
    [Serializable]
    public class clsApplicationProperties_CYVIVELInfo
    {
        private bool _ShowBuySellFloatingToolbar;
        /// <summary>
        /// False until set, so a new instance does not connect with the broker.
        /// </summary>
        private bool _ConnectWithBroker;
        private string _LastUsedAccountName;
        private string _SelectedPortfolioForBuy;

        /// <summary>
        /// Left false here, whereas the paper trading settings turn the same flag on in their
        /// constructor.
        /// </summary>
        private bool _ShowAddSmartOrderDialogAfterAddingAlert;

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
        public bool ShowAddSmartOrderDialogAfterAddingAlert
        {
            get { return _ShowAddSmartOrderDialogAfterAddingAlert; }
            set { _ShowAddSmartOrderDialogAfterAddingAlert = value; }
        }




        /// <summary>
        /// XmlSerializer needs a public parameterless constructor like this one to create the
        /// object before filling it from saved values.
        /// </summary>
        public clsApplicationProperties_CYVIVELInfo()
        {
            ShowBuySellFloatingToolbar = true;
        }
    }
}
