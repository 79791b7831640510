using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class TalsaTroAccountBalanceProperties : clsTabProperties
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
        public string PortfolioId { get; set; }
        /// <summary>
        /// Holds the serializable settings of an account balance tab: window identifier, auto-link
        /// color, title and portfolio ID.
        /// </summary>
        public TalsaTroAccountBalanceProperties()
        {
            windowGuid = "";
            // A new tab starts linked to Gray, and SetThemeColors runs only after all fields are
            // set.
            autoLink = AutoLinkColor.Gray;
            Title = "";
            PortfolioId = "";
            SetThemeColors();
        }
    }
}
