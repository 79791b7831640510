/*
 * Holds application-wide LorriLix trading preferences: whether the buy/sell floating toolbar
 * shows, whether to connect with the broker, the last used account name and the portfolio chosen
 * for buying.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;


namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsApplicationProperties_LorriLixInfo
    {

        private bool _ShowBuySellFloatingToolbar;
        public bool ShowBuySellFloatingToolbar
        {
            get { return _ShowBuySellFloatingToolbar; }
            set { _ShowBuySellFloatingToolbar = value; }
        }

        private bool _ConnectWithBroker;
        public bool ConnectWithBroker
        {
            get { return _ConnectWithBroker; }
            set { _ConnectWithBroker = value; }
        }

        private string _LastUsedAccountName;
        public string LastUsedAccountName
        {
            get { return _LastUsedAccountName; }
            set { _LastUsedAccountName = value; }
        }

        private string _SelectedPortfolioForBuy;
        public string SelectedPortfolioForBuy
        {
            get { return _SelectedPortfolioForBuy; }
            set { _SelectedPortfolioForBuy = value; }
        }

        public clsApplicationProperties_LorriLixInfo()
        {
            // Only this property is set, so ConnectWithBroker stays false and both string
            // properties stay null until assigned; code reading LastUsedAccountName or
            // SelectedPortfolioForBuy must handle null.
            ShowBuySellFloatingToolbar = true;
        }
    }
}
