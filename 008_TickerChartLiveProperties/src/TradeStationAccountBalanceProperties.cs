/*
 * Holds the serializable settings of an account balance tab: window identifier, auto-link color,
 * title and the account name it shows.
 */
using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class TradeStationAccountBalanceProperties : clsTabProperties
    {
        string windowGuid;
        public override string WindowGUID
        {
            get { return windowGuid; }
            set { windowGuid = value; }
        }
        AutoLinkColor autoLink;
        public AutoLinkColor AutoLink
        {
            get { return autoLink; }
            set { autoLink = value; }
        }
        public string Title { get; set; }
        public string AccountName { get; set; }
        public TradeStationAccountBalanceProperties()
        {
            windowGuid = "";
            // A new tab starts linked to Gray, and SetThemeColors runs only after all fields are
            // set.
            autoLink = AutoLinkColor.Gray;
            Title = "";
            AccountName = "";
            SetThemeColors();
        }
    }
}
